/*
 * Registers concrete types against the interfaces they serve in TypeRepository, in two variants.
 * MainBuild wires the full main form and a software checkup. ViewerBuild wires only the viewer
 * form. Both variants then run the shared Common registrations, so they differ only in what is
 * registered before Common.
 */
using KanbanXtreme.UI.Modules;
using QuabeRa.Utils;
using Common = QuabeRa.Xtreme.Common;
using Core = QuabeRa.Core;
using Kanban = QuabeRa.Kanban;
using KanbanUI = KanbanXtreme.UI;
using ModuleBase = QuabeRa.ModuleBase;
using Data = QuabeRa.Data;
using QuabeRa.Installation.Interfaces;

namespace KanbanXtreme.UI.Builder
{
    public class RepositoryBuilder
    {
        public static void MainBuild()
        {
            TypeRepository.Register<ModuleBase.Interfaces.IMainForm>(typeof(KanbanMainForm));
            // Only the main build registers a software checkup type.
            TypeRepository.Register<Common.Helper.SoftwareCheckup>(typeof(Helper.KanbanSoftwareCheckup));
            Common();
        }

        public static void ViewerBuild()
        {
            TypeRepository.Register<ModuleBase.Interfaces.IMainForm>(typeof(KanbanViewerForm));
            Common();
        }

        /// <summary>
        /// Both entry points reach this method, so the main build also registers
        /// ViewerInstallationDetail as its IInstallDetail.
        /// </summary>
        private static void Common()
        {
            TypeRepository.Register<ModuleBase.Interfaces.IMainObject>(typeof(Kanban.BusinessObjects.MainKanbanBoard));
            TypeRepository.Register<ModuleBase.Interfaces.IDefaultModuleViewModel>(typeof(KanbanUI.ViewModels.MainModuleViewModel));
            TypeRepository.Register<ModuleBase.Interfaces.IDefaultModule>(typeof(KanbanUI.Modules.KanbanXtremeModule));
            TypeRepository.Register<ModuleBase.Interfaces.IModuleList>(typeof(KanbanListModule));
            TypeRepository.Register<ModuleBase.Interfaces.IModuleListViewModel>(typeof(KanbanUI.ViewModels.KanbanListViewModel));
            TypeRepository.Register<Common.Interfaces.IDocumentListViewModel>(typeof(KanbanUI.ViewModels.KanbanDocumentListViewModel));
            TypeRepository.Register<Data.Interfaces.IVersionConfiguration>(typeof(Common.Configuration.KXtremeVersionConfiguration));
            TypeRepository.Register<Data.Interfaces.ISoftwareConfiguration>(typeof(Common.Configuration.KXtremeConfiguration));
            TypeRepository.Register<IInstallDetail>(typeof(ViewerInstallationDetail));
            // Called last, after every module-specific type above has been registered.
            Common::Builder.RepositoryBuilder.MapClasses();
        }
    }
}
