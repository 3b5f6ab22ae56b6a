/*
 * Collects the Word documents attached to cards as sources for document merging. Each Word-type
 * card item is loaded through one session taken before the loop, and items whose document comes
 * back null are skipped.
 */
using System.Collections.Generic;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Word.Interfaces;
using QuabeRa.Xtreme.Common.ViewModels;

namespace KanbanXtreme.UI.ViewModels
{
    public class KanbanMergeListViewModel : DocumentMergeListViewModel
    {

        #region Constructor

        public KanbanMergeListViewModel() : base() { }

        public KanbanMergeListViewModel(IDocumentModuleViewModel documentViewModel) : base(documentViewModel) { }

        #endregion

        protected override IList<IMergeObject> GetDocuments()
        {
            List<IMergeObject> list = new List<IMergeObject>();
            var documentItems = DocumentViewModel.Documents(ContentTypeEnum.Word);

            // Get the word documents from card
            var session = DefaultConnectionManager.Instance.GetSession();
            // The foreach casts every entry to KanbanCardDocumentItem, so Documents must return
            // only that type here.
            foreach (KanbanCardDocumentItem item in documentItems)
            {
                var wordDoc = DocumentViewModel.GetDocument(item.DocumentId, ContentTypeEnum.Word, session);
                if (wordDoc != null)
                {
                    list.Add((IMergeObject)wordDoc);
                }
            }

            return list;
        }
    }
}
