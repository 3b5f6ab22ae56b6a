/*
 * Top-level view model that hands the given main form to MainViewModelBase and adds no behaviour
 * of its own.
 */
using System.Windows.Forms;
using DevExpress.Xpo;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.ModuleBase.ViewModels;
using QuabeRa.Xtreme.Common.ViewModels;

namespace KanbanXtreme.UI.ViewModels
{
    public class MainViewModel : MainViewModelBase
    {
        #region Constructor 
        public MainViewModel(IMainForm mainModule) : base(mainModule)
        {
        }

        #endregion

    }
}
