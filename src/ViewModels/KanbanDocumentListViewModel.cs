/*
 * Document list for Kanban card attachments. Opening passes the selected card item's document id
 * to the document view model. Editing changes the name and description of both the stored module
 * object and its card item through a dialog, saves and commits each, then publishes a
 * DocumentChangedEvent.
 */
using QuabeRa.Core.Interfaces;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Diagram.Documents.Controls;
using QuabeRa.Xtreme.Common.ViewModels;
using QuabeRa.Utils.Events;
using QuabeRa.ModuleBase.Interfaces;
using System.Windows.Forms;
using QuabeRa.Kanban.BusinessObjects;

namespace KanbanXtreme.UI.ViewModels
{
    public class KanbanDocumentListViewModel : DocumentListViewModel
    {
        #region Constructor

        public KanbanDocumentListViewModel()
        {
        }
        #endregion

        #region Methods

        public override void OpenDocument()
        {
            // Needs a selected KanbanCardDocumentItem, because the cast and the DocumentId access
            // run without a null check.
            DocumentViewModel.OpenDocument(((KanbanCardDocumentItem)SelectedItem).DocumentId, ReadOnly);
        }

        public override void EditDocument()
        {
            if (SelectedItem is null)
                return;

            KanbanCardDocumentItem item = (KanbanCardDocumentItem)SelectedItem;
            EditDocument(item.ContentType, item.DocumentId);
        }

        /// <summary>
        /// Nothing changes when the module service finds no object for this content type and id, or
        /// when the dialog does not return OK.
        /// </summary>
        protected override void EditDocument(ContentTypeEnum contentType, string id)
        {
            // Get object
            IModuleViewModelObject obj = moduleService.GetModuleObject(contentType, id);
            if (obj != null)
            {
                DocumentNameDialog dialog = new DocumentNameDialog();
                dialog.DocumentName = obj.Name;
                dialog.DocumentDescription = obj.Description;
                if (((IShowDialog)MainViewModel).DialogService.ShowDialog(dialog) == DialogResult.OK)
                {
                    obj.Name = dialog.DocumentName;
                    obj.Description = dialog.DocumentDescription;

                    // The dialog values go to both the module object and the list item, so the
                    // stored document and its card entry hold the same text.
                    KanbanCardDocumentItem item = SelectedItem as KanbanCardDocumentItem;
                    item.Name = dialog.DocumentName;
                    item.Description = dialog.DocumentDescription;

                    // Each object is saved and committed on its own session, the module object
                    // first and the card item second, and the change event is sent only after both
                    // commits.
                    obj.Session.Save(obj);
                    obj.Session.CommitTransaction();

                    item.Save();
                    item.Session.CommitTransaction();

                    //Update the documents
                    EventPublisher.SendEvent(new DocumentChangedEvent(item));
                }
            }
        }

        #endregion
    }
}
