/*
 * Lists main Kanban boards, with SaveAs and Print overridden empty so both commands do nothing.
 */
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Xtreme.Common.ViewModels;

namespace KanbanXtreme.UI.ViewModels
{
    public class KanbanListViewModel : ListViewModel<MainKanbanBoard>
    {
        public KanbanListViewModel()
        {
        }

        public override void SaveAs() { }

        public override void Print() { }
    }
}
