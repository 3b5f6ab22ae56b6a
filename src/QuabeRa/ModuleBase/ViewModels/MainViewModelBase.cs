/*
 * Drives the main form. The constructor attaches itself to the form and loads the id the form was
 * started with. Load makes sure the database has a main object, creates the detail and list view
 * models with this object as their parent, and hands their controls to the form. ShowMainObject
 * reloads only the detail, wrapped in a transition when the form supports one.
 */
using System.Windows.Forms;
using DevExpress.Mvvm;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.ModuleBase.ViewModels;

public class MainViewModelBase : IMainViewModel, IShowDialog
{
    readonly IMainForm form;

    public MainViewModelBase(IMainForm form)
    {
        this.form = form;
        DialogService = new DialogService((IWin32Window)form);
        form.ViewModel = this;
        Load(form.Id);
    }

    public DialogService DialogService { get; }

    public IDefaultModuleViewModel Detail { get; private set; }

    public void Load(string id)
    {
        var session = DefaultConnectionManager.Instance.GetSession();
        // A main object is created and committed only when none is stored, so later loads find the
        // existing one.
        if (session.FindObject<IMainObject>(null) == null)
        {
            var main = TypeRepository.Create<IMainObject>(session);
            main.Name = Application.ProductName;
            main.Save();
            session.CommitChanges();
        }
        Detail = TypeRepository.Create<IDefaultModuleViewModel>();
        ((ISupportParentViewModel)Detail).ParentViewModel = this;
        Detail.ReadOnly = form.ReadOnly;
        Detail.Load(id);
        var list = TypeRepository.Create<IModuleListViewModel>();
        ((ISupportParentViewModel)list).ParentViewModel = this;
        form.ShowModules((Control)TypeRepository.Create<IModuleList>(list), (Control)TypeRepository.Create<IDefaultModule>(Detail));
    }

    public void ShowMainObject(string id)
    {
        var transitions = form as ISupportTransitions;
        transitions?.StartTransition();
        Detail.Load(id);
        transitions?.EndTransition();
    }

    public void ShowModule(Control module) => form.ShowModule(module);
}
