/*
 * Shows the list view model's items by name in a list box and passes each selection change back to
 * the view model's Select.
 */
using System.Linq;
using System.Windows.Forms;
using QuabeRa.ModuleBase.Interfaces;

namespace KanbanXtreme.UI.Modules;

public class KanbanListModule : ListBox, IModuleList
{
    public KanbanListModule(IModuleListViewModel viewModel)
    {
        DisplayMember = "Name";
        Items.AddRange(viewModel.Items.Cast<object>().ToArray());
        SelectedIndexChanged += (s, e) => viewModel.Select(SelectedItem);
    }
}
