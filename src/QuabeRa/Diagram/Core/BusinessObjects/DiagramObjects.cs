/*
 * Declares persisted document classes for diagrams, graphics, mind maps, PDFs and spreadsheets
 * across several namespaces. None adds anything to ModuleObject, so the class alone tells the
 * content type apart; RepositoryBuilder maps content-type values to these classes.
 */
using DevExpress.Xpo;
using QuabeRa.Data;

namespace QuabeRa.Diagram.Core.BusinessObjects
{
    public class DiagramObject : ModuleObject { public DiagramObject(Session session) : base(session) { } }

    public class DiagramGraphicObject : ModuleObject { public DiagramGraphicObject(Session session) : base(session) { } }

    public class MindmapObject : ModuleObject { public MindmapObject(Session session) : base(session) { } }
}

namespace QuabeRa.Pdf.BusinessObjects
{
    public class PdfObject : ModuleObject { public PdfObject(Session session) : base(session) { } }
}

namespace QuabeRa.Spreadsheet.BusinessObjects
{
    public class SpreadsheetObject : ModuleObject { public SpreadsheetObject(Session session) : base(session) { } }
}
