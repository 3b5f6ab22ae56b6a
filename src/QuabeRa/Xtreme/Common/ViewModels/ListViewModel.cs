/*
 * Lists every persisted T from the default session and passes the Oid of a chosen item, as a
 * string, to the parent main view model.
 */
using System.Collections;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Data;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.ModuleBase.ViewModels;

namespace QuabeRa.Xtreme.Common.ViewModels;

public abstract class ListViewModel<T> : IModuleListViewModel, ISupportParentViewModel
{
    public object ParentViewModel { get; set; }

    public IList Items => new XPCollection<T>(DefaultConnectionManager.Instance.GetSession());

    /// <summary>
    /// ParentViewModel must be a MainViewModelBase and item an XPObject, or the casts throw.
    /// </summary>
    public void Select(object item) => ((MainViewModelBase)ParentViewModel).ShowMainObject(((XPObject)item).Oid.ToString());

    public abstract void SaveAs();

    public abstract void Print();
}
