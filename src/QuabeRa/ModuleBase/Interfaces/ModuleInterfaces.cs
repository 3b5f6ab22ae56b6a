/*
 * Contracts that link the main form, its module list and its detail module with their view models.
 * MainViewModelBase creates the implementations through the type repository under these interface
 * types and passes the resulting controls to the form.
 */
using System.Collections;
using System.Windows.Forms;
using QuabeRa.ModuleBase.ViewModels;

namespace QuabeRa.ModuleBase.Interfaces;

public interface IMainForm
{
    string Id { get; }

    bool ReadOnly { get; }

    MainViewModelBase ViewModel { get; set; }

    void ShowModules(Control list, Control detail);

    void ShowModule(Control module);
}

public interface ISupportTransitions
{
    void StartTransition();

    void EndTransition();
}

public interface IMainObject
{
    string Name { get; set; }

    /// <summary>
    /// Created and named after the product when the database holds none.
    /// </summary>
    void Save();
}

public interface IDefaultModule { }

public interface IDefaultModuleViewModel : IModuleDetailViewModel, IModuleViewModel { }

public interface IModuleList { }

public interface IModuleListViewModel
{
    IList Items { get; }

    void Select(object item);
}

public interface IModuleDetailViewModel
{
    void Edit();
}

public interface IModuleViewModel
{
    bool ReadOnly { get; set; }

    void Load(string id);
}

public interface IMainViewModel
{
    void ShowModule(Control module);
}
