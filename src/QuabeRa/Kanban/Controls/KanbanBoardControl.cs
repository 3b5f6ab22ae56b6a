/*
 * Builds the board as one equal-width column per category, each listing the cards whose Category
 * matches exactly. Categories come from the board's Content, one per line. Selecting a card in any
 * column sets the view model's SelectedCard.
 */
using System.Linq;
using System.Windows.Forms;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Kanban.Services;
using QuabeRa.Kanban.ViewModels;

namespace QuabeRa.Kanban.Controls;

public class KanbanBoardControl : TableLayoutPanel
{
    readonly KanbanBoardDocumentViewModel viewModel;
    readonly KanbanCardService cardService;

    public KanbanBoardControl(KanbanBoardDocumentViewModel viewModel, KanbanCardService cardService)
    {
        this.viewModel = viewModel;
        this.cardService = cardService;
        Dock = DockStyle.Fill;
        CheckForEmptyCategories();
    }

    public void CheckForEmptyCategories()
    {
        var board = viewModel.Project;
        // Each line is trimmed and blank lines are dropped, so the lines " To do", "" and "Done"
        // give two columns, "To do" and "Done". A card's Category must equal the trimmed name, or
        // the card shows in no column.
        var categories = (board.Content ?? "").Split('\n').Select(c => c.Trim()).Where(c => c != "").ToArray();
        if (categories.Length == 0)
            categories = new[] { "To do", "In progress", "Done" };
        // The cleaned or default list is written back to Content but not saved here.
        board.Content = string.Join("\n", categories);
        Controls.Clear();
        ColumnStyles.Clear();
        ColumnCount = categories.Length;
        foreach (var category in categories)
        {
            // With three categories, each column takes 33.3 percent.
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / categories.Length));
            var cards = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
            cards.Items.AddRange(cardService.Cards.Where(c => c.Category == category).ToArray());
            // When a column's selection is cleared, the previous card stays selected instead of
            // becoming null.
            cards.SelectedIndexChanged += (s, e) => viewModel.SelectedCard = (KanbanCard)cards.SelectedItem ?? viewModel.SelectedCard;
            var column = new GroupBox { Text = category, Dock = DockStyle.Fill };
            column.Controls.Add(cards);
            Controls.Add(column);
        }
    }
}
