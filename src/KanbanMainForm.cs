/*
 * Main window of the Kanban program. It gives the shared main form its software and viewer
 * captions, a file filter limited to .kanx files and a help location, and both constructors call
 * ShowLibrary(false).
 */
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Xtreme.Common;

namespace KanbanXtreme.UI
{
    public class KanbanMainForm : MainForm, IMainForm, ISupportTransitions
    {
        #region Constructor

        public KanbanMainForm()
        {
            ShowLibrary(false);
        }

        public KanbanMainForm(string id) : base(id)
        {
            ShowLibrary(false);
        }

        #endregion

        protected override string GetSoftwareCaption()
        {
            return "KanbanXtreme";
        }

        protected override string GetViewerCaption()
        {
            return "KanbanXtreme Viewer";
        }

        protected override string GetFileNameFilter()
        {
            // The filter is display text and pattern separated by a pipe, so file dialogs offer a
            // single entry that matches only .kanx files.
            return "Kanban Files (*.kanx)|*.kanx";
        }

        protected override void ShowHelp()
        {
            ShowHelp("http://help.example/docs/xtreme/");
        }
    }
}
