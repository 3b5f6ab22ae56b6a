/*
 * Lets a main kanban board be edited in the shared name dialog, with two extra multiline fields
 * for description and categories. Fill copies the board's values into the boxes and Apply writes
 * them back, each after the base class has handled the name.
 */
using System.Windows.Forms;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Xtreme.Common.Controls;

namespace KanbanXtreme.UI.Controls;

public class MainProjectDialog : NameEditDialog
{
    readonly MainKanbanBoard board;
    readonly TextBox description;
    readonly TextBox categories;

    public MainProjectDialog(MainKanbanBoard board)
    {
        this.board = board;
        Entity = board;
        Text = "Board";
        description = AddField("Description", true);
        categories = AddField("Categories", true);
    }

    protected override void Fill()
    {
        base.Fill();
        description.Text = board.Description;
        // Categories are kept one per line in Content; a null Content shows as one empty line.
        categories.Lines = (board.Content ?? "").Split('\n');
    }

    protected override void Apply()
    {
        base.Apply();
        board.Description = description.Text;
        board.Content = string.Join("\n", categories.Lines);
    }
}
