/*
 * Merges the board, document, module, research, UI-update and merge view-model contracts into one
 * interface for the main Kanban view model, adding only a webpage control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Kanban.Interfaces;
using QuabeRa.ModuleBase.Interfaces;
using Common = QuabeRa.Xtreme.Common;

namespace KanbanXtreme.UI.Interfaces
{
    public interface IKanbanMainViewModel : IKanbanBoardDocumentViewModel, IKanbanBoardViewModel,IModuleDetailViewModel, IModuleViewModel, INotifyPropertyChanged, IUpdateUI, IDocumentModuleViewModel, IResearch, Common.Interfaces.IDocumentMergeModuleViewModel
    { 
    
        Control WebpageControl { get; }
    }
}
