/*
 * Extends the common Xtreme installation detail so its file list also includes this application's
 * executable and UI assembly, both taken from the DLL folder.
 */
using System.IO;
using QuabeRa.Data.Interfaces;
using QuabeRa.Installation.Interfaces;
using QuabeRa.Xtreme.Common.Builder;
using Kanban = QuabeRa.Kanban;
using ModuleBase = QuabeRa.ModuleBase;
using Utils = QuabeRa.Utils;
using Common = QuabeRa.Xtreme.Common;

namespace KanbanXtreme.UI.Builder
{
    public class ViewerInstallationDetail : XtremeInstallationDetail
    {

        public ViewerInstallationDetail(ISoftwareConfiguration config) : base(config)
        {
            // Runs the file additions directly after the base constructor.
            AddFiles();
        }

        protected override void AddFiles()
        {
            // Base files are added first, then the two files below.
            base.AddFiles();
            AddFile(Path.Combine(DllPath, ExeName));
            AddFile(Path.Combine(DllPath, "KanbanXtreme.UI.dll"));

        }
    }
}
