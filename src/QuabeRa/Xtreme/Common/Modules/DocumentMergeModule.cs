/*
 * Lists a view model's merge documents by name and, when the button is clicked, asks for a file
 * and has the view model merge the documents into it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QuabeRa.Xtreme.Common.ViewModels;

namespace QuabeRa.Xtreme.Common.Modules;

public class DocumentMergeModule : UserControl
{
    readonly ListBox documents = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };

    public DocumentMergeModule(DocumentMergeListViewModel viewModel)
    {
        ViewModel = viewModel;
        Text = "Merge documents";
        Dock = DockStyle.Fill;
        var merge = new Button { Text = "Merge...", Dock = DockStyle.Bottom };
        merge.Click += (s, e) =>
        {
            using (var dialog = new SaveFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ViewModel.Merge(dialog.FileName);
            }
        };
        // The list is added before the button because docking runs from the last added control:
        // the button takes the bottom edge first and the list fills what is left.
        Controls.Add(documents);
        Controls.Add(merge);
    }

    public DocumentMergeListViewModel ViewModel { get; }

    protected override void OnLoad(EventArgs e)
    {
        documents.Items.AddRange(ViewModel.Documents.ToArray());
        base.OnLoad(e);
    }
}
