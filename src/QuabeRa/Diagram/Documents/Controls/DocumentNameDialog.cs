/*
 * A name dialog with an added multiline description box. Both texts are exposed as properties,
 * which read and write the boxes directly and do not go through Entity.
 */
using System.Windows.Forms;
using QuabeRa.Xtreme.Common.Controls;

namespace QuabeRa.Diagram.Documents.Controls;

public class DocumentNameDialog : NameEditDialog
{
    readonly TextBox description;

    public DocumentNameDialog()
    {
        description = AddField("Description", true);
    }

    public string DocumentName { get => NameBox.Text; set => NameBox.Text = value; }

    public string DocumentDescription { get => description.Text; set => description.Text = value; }
}
