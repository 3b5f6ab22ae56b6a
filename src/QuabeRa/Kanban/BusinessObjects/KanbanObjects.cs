/*
 * Persisted kanban records that refer to each other by ids held as plain values, not XPO
 * references, so every link is resolved by comparing those values with an Oid. A board keeps its
 * category list in Content, and cards and document items hang off boards.
 */
using DevExpress.Xpo;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.ModuleBase.Interfaces;

namespace QuabeRa.Kanban.BusinessObjects;

public class KanbanBoard : ModuleObject { public KanbanBoard(Session session) : base(session) { } }

public class MainKanbanBoard : KanbanBoard, IMainObject
{
    public MainKanbanBoard(Session session) : base(session) { }

    public string Category { get; set; }
}

/// <summary>A card of board BoardId, in the column of its category.</summary>
public class KanbanCard : ModuleObject
{
    public KanbanCard(Session session) : base(session) { }

    /// <summary>
    /// KanbanCardService compares this with the board's Oid, so a card appears only on that board.
    /// </summary>
    public int BoardId { get; set; }

    public string Category { get; set; }

    public string Url { get; set; }
}

/// <summary>Document DocumentId on card CardId.</summary>
public class KanbanCardDocumentItem : ModuleObject
{
    public KanbanCardDocumentItem(Session session) : base(session) { }

    public int CardId { get; set; }

    public string DocumentId { get; set; }

    public ContentTypeEnum ContentType { get; set; }
}
