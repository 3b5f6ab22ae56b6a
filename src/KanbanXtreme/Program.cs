using System;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using KanbanXtreme.UI.Builder;
using KanbanXtreme.UI.Services;
using KanbanXtreme.UI.ViewModels;
using QuabeRa.Core.Configuration;
using QuabeRa.Data.Interfaces;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Utils;

namespace KanbanXtreme;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
#if VIEWER
        RepositoryBuilder.ViewerBuild();
#else
        RepositoryBuilder.MainBuild();
#endif
        SplashScreenManager.ShowForm(Application.ProductName);
        new KanbanDatabaseService((SoftwareConfiguration)TypeRepository.Create<ISoftwareConfiguration>(),
            (VersionConfiguration)TypeRepository.Create<IVersionConfiguration>()).Run();
        var form = TypeRepository.Create<IMainForm>(args);
        new MainViewModel(form);
        SplashScreenManager.CloseForm();
        Application.Run((Form)form);
    }
}
