/*
 * Declares persisted classes in older module namespaces; apart from the main kanban object's
 * Category, none adds anything to ModuleObject. XPO identifies stored records by class name, so
 * these classes let records typed with these namespaces be mapped and loaded.
 */
using DevExpress.Xpo;
using QuabeRa.Data;

namespace QuabeRa.Modules.Diagram.BusinessObjects
{
    public class OldDiagramObject : ModuleObject { public OldDiagramObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Picture.BusinessObjects
{
    /// <summary>
    /// Derives from the old diagram class, so a query for OldDiagramObject also returns these
    /// records.
    /// </summary>
    public class OldPictureGraphicObject : Diagram.BusinessObjects.OldDiagramObject { public OldPictureGraphicObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Document.BusinessObjects
{
    public class OldDocumentObject : ModuleObject { public OldDocumentObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Kanban.BusinessObjects
{
    public class OldKanbanBoard : ModuleObject { public OldKanbanBoard(Session session) : base(session) { } }

    /// <summary>
    /// Has the same shape as MainKanbanBoard: an old board with an extra Category.
    /// </summary>
    public class OldMainKanbanObject : OldKanbanBoard
    {
        public OldMainKanbanObject(Session session) : base(session) { }

        public string Category { get; set; }
    }
}

namespace QuabeRa.Modules.Mindmap.BusinessObjects
{
    public class OldMindmapObject : ModuleObject { public OldMindmapObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Pdf.BusinessObjects
{
    public class OldPdfObject : ModuleObject { public OldPdfObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Spreadsheet.BusinessObjects
{
    public class OldSpreadsheetObject : ModuleObject { public OldSpreadsheetObject(Session session) : base(session) { } }
}

namespace QuabeRa.Modules.Video.BusinessObjects
{
    public class OldVideoObject : ModuleObject { public OldVideoObject(Session session) : base(session) { } }
}
