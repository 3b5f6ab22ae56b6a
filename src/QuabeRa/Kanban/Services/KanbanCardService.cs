/*
 * Queries the current board's cards, and those cards' document items, from the board's session,
 * filtering in memory by the stored ids. The board is read from the view model on every call, so
 * the service follows board changes.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Kanban.ViewModels;

namespace QuabeRa.Kanban.Services;

public class KanbanCardService
{
    readonly KanbanBoardDocumentViewModel viewModel;

    public KanbanCardService(KanbanBoardDocumentViewModel viewModel) => this.viewModel = viewModel;

    KanbanBoard board => viewModel.Project;

    public IEnumerable<KanbanCard> Cards => new XPCollection<KanbanCard>(board.Session).Where(c => c.BoardId == board.Oid);

    public IEnumerable<KanbanCardDocumentItem> GetDocuments(KanbanCard card) => new XPCollection<KanbanCardDocumentItem>(board.Session).Where(d => d.CardId == card.Oid);

    /// <summary>
    /// Gathers the documents of every card on the board, then keeps those of one content type.
    /// </summary>
    public IEnumerable<KanbanCardDocumentItem> GetDocuments(ContentTypeEnum contentType) => Cards.SelectMany(GetDocuments).Where(d => d.ContentType == contentType);
}
