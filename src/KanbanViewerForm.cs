/*
 * Viewer window built on ViewerForm that adds only explicit ISupportTransitions members.
 */
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Xtreme.Common;

namespace KanbanXtreme.UI
{
    public class KanbanViewerForm : ViewerForm, IMainForm, ISupportTransitions
    {
        #region Constructor
        public KanbanViewerForm()
        {

        }

        public KanbanViewerForm(string id) : base(id)
        {
        }

        #endregion

        #region ISupportTransitions Members

        /// <summary>
        /// These explicit implementations pass the interface calls on to the form's own
        /// StartTransition and EndTransition.
        /// </summary>
        void ISupportTransitions.StartTransition()
        {
            StartTransition();
        }

        void ISupportTransitions.EndTransition()
        {
            EndTransition();
        }

        #endregion
    }
}
