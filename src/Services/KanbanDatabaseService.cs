/*
 * Migrates data from a legacy database file into the configured current database, as this
 * product's DatabaseService. PerformVersionUpdate runs only when the legacy file exists and the
 * new database does not. It opens a session on each file, copies each listed legacy object type
 * into its new counterpart in the new session, and commits once. It then closes both sessions and
 * tries to delete the legacy file. CheckDatabaseUpdate separately calls the inherited UpdateBrand
 * when a particular executable is missing from the startup folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraSplashScreen;
using QuabeRa.Core.Configuration;
using QuabeRa.Data.Helper;
using QuabeRa.Diagram.Core.BusinessObjects;
using QuabeRa.Diagram.Documents.BusinessObjects;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Modules.Diagram.BusinessObjects;
using QuabeRa.Modules.Document.BusinessObjects;
using QuabeRa.Modules.Kanban.BusinessObjects;
using QuabeRa.Modules.Mindmap.BusinessObjects;
using QuabeRa.Modules.Pdf.BusinessObjects;
using QuabeRa.Modules.Picture.BusinessObjects;
using QuabeRa.Modules.Spreadsheet.BusinessObjects;
using QuabeRa.Modules.Video.BusinessObjects;
using QuabeRa.Pdf.BusinessObjects;
using QuabeRa.Spreadsheet.BusinessObjects;
using QuabeRa.Xtreme.Common.BusinessObjects;
using QuabeRa.Xtreme.Common.Services;

namespace KanbanXtreme.UI.Services
{
    public class KanbanDatabaseService: DatabaseService
    {
        public KanbanDatabaseService(SoftwareConfiguration config, VersionConfiguration version) : base(config, version)
        {
        }

        /// <summary>
        /// The decision rests only on the file system: if KanbanXtreme.exe is not beside the
        /// running application, UpdateBrand is called; otherwise nothing happens.
        /// </summary>
        protected override void CheckDatabaseUpdate()
        {
            var path = Path.Combine(Application.StartupPath, "KanbanXtreme.exe");
            if (!File.Exists(path))
            {
                UpdateBrand();
            }
        }

        public override void PerformVersionUpdate()
        {
            var oldPath = Path.Combine(this.config.StorageDirectory(), "kanbanxtreme.kanx");
            // Together these conditions stop a rerun: once the new database exists, migration is
            // skipped even if the legacy file is still present.
            if (File.Exists(oldPath) && !File.Exists(this.config.DatabasePath))
            {
                // The message is sent only when a splash form is already visible; migration
                // proceeds either way.
                var splashscreen = SplashScreenManager.Default;
                if (splashscreen != null && splashscreen.IsSplashFormVisible)
                {
                    splashscreen.SendCommand(SplashScreenFormBase.SplashScreenCommand.ShowMessage, "Please wait while software is updated.");
                }
                UpdateOldDatabase(oldPath);

                var oldSession = ConnectionHelper.GetSession(oldPath, false, this.config.Profile);
                var newSession = ConnectionHelper.GetSession(this.config.DatabasePath, true, this.config.Profile);

                // Main boards are migrated first, into MainKanbanBoard; the later OldKanbanBoard
                // loop skips them by exact type.
                foreach (OldMainKanbanObject oldMainKanban in new XPCollection<OldMainKanbanObject>(oldSession))
                {
                    var kanban = new MainKanbanBoard(newSession);
                    UpdateKanban(oldMainKanban, kanban);
                    // These are assigned after UpdateKanban, so the old main board's category,
                    // name and description are the values saved.
                    kanban.Category = oldMainKanban.Category;
                    kanban.Name = oldMainKanban.Name;
                    kanban.Description = oldMainKanban.Description;
                    kanban.Save();
                }

                foreach (OldDocumentObject oldDocument in new XPCollection<OldDocumentObject>(oldSession))
                {
                    var document = new ModuleDocumentObject(newSession);
                    UpdateDocument(oldDocument, document);
                    document.Save();
                }

                foreach (OldPdfObject oldPdf in new XPCollection<OldPdfObject>(oldSession))
                {
                    var pdf = new PdfObject(newSession);
                    UpdatePdf(oldPdf, pdf);
                    pdf.Save();
                }

                foreach (OldSpreadsheetObject oldSpreadsheet in new XPCollection<OldSpreadsheetObject>(oldSession))
                {
                    var spreadsheet = new SpreadsheetObject(newSession);
                    UpdateSpreadsheet(oldSpreadsheet, spreadsheet);
                    spreadsheet.Save();
                }

                foreach (OldMindmapObject oldMindmap in new XPCollection<OldMindmapObject>(oldSession))
                {
                    var mindmap = new MindmapObject(newSession);
                    UpdateMindmap(oldMindmap, mindmap);
                    mindmap.Save();
                }

                foreach (OldPictureGraphicObject oldPicture in new XPCollection<OldPictureGraphicObject>(oldSession))
                {
                    var picture = new DiagramGraphicObject(newSession);
                    UpdateGraphic(oldPicture, picture);
                    picture.Save();
                }

                // A collection of OldDiagramObject also returns derived picture objects; the
                // exact-type check skips those already copied as DiagramGraphicObject above, so
                // they are not migrated twice.
                foreach (OldDiagramObject oldDiagram in new XPCollection<OldDiagramObject>(oldSession))
                {
                    if (oldDiagram.GetType() != typeof(OldPictureGraphicObject))
                    {
                        var diagram = new DiagramObject(newSession);
                        UpdateDiagram(oldDiagram, diagram);
                        diagram.Save();
                    }
                }

                foreach (OldKanbanBoard oldKanban in new XPCollection<OldKanbanBoard>(oldSession))
                {
                    // Same exclusion as above: exact OldMainKanbanObject instances were already
                    // copied into MainKanbanBoard.
                    if (oldKanban.GetType() != typeof(OldMainKanbanObject))
                    {
                        var kanban = new KanbanBoard(newSession);
                        UpdateKanban(oldKanban, kanban);
                        kanban.Save();
                    }
                }

                foreach (OldVideoObject oldVideo in new XPCollection<OldVideoObject>(oldSession))
                {
                    var video = new VideoObject(newSession);
                    UpdateVideo(oldVideo, video);
                    video.Save();
                }

                UpdateSearchItems(oldSession, newSession);

                // Null criteria returns the first SystemObject found, so at most one is carried
                // over.
                var systemObject = oldSession.FindObject<SystemObject>(null);
                if (systemObject != null)
                {
                    var newSystemObject = new SystemObject(newSession) { Attempts = systemObject.Attempts, Email = systemObject.Email, LastDate = systemObject.LastDate };
                    // The Oid is copied so the record keeps its old key, along with attempts,
                    // email, last date and trial period.
                    newSystemObject.Oid = systemObject.Oid;
                    newSystemObject.TrialPeriod = systemObject.TrialPeriod;
                    newSystemObject.Save();
                }

                // Commits the new session once, after every migrated object has been saved into
                // it.
                newSession.CommitChanges();

                // Both connections are closed and both sessions disposed before the delete, so
                // nothing opened by this method still uses the legacy file.
                oldSession.Connection.Close();
                oldSession.Dispose();
                newSession.Connection.Close();
                newSession.Dispose();
                // A failed delete is ignored. The legacy file then remains, but the new database
                // now exists, so the check above keeps this migration from running again.
                try
                {
                    File.Delete(oldPath);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
