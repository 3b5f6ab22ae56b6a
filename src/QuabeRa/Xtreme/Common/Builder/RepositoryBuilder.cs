/*
 * Registers the persisted class for each of the seven ContentTypeEnum values in
 * ModuleService.Classes, the table ModuleService keys by content type. Word maps to
 * ModuleDocumentObject and Graphic to DiagramGraphicObject; every other value maps to the class
 * that shares its name.
 */
using QuabeRa.Diagram.Core.BusinessObjects;
using QuabeRa.Diagram.Documents.BusinessObjects;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Pdf.BusinessObjects;
using QuabeRa.Spreadsheet.BusinessObjects;
using QuabeRa.Xtreme.Common.Services;

namespace QuabeRa.Xtreme.Common.Builder;

public static class RepositoryBuilder
{
    public static void MapClasses()
    {
        ModuleService.Classes[ContentTypeEnum.Word] = typeof(ModuleDocumentObject);
        ModuleService.Classes[ContentTypeEnum.Pdf] = typeof(PdfObject);
        ModuleService.Classes[ContentTypeEnum.Spreadsheet] = typeof(SpreadsheetObject);
        ModuleService.Classes[ContentTypeEnum.Mindmap] = typeof(MindmapObject);
        ModuleService.Classes[ContentTypeEnum.Diagram] = typeof(DiagramObject);
        ModuleService.Classes[ContentTypeEnum.Graphic] = typeof(DiagramGraphicObject);
        ModuleService.Classes[ContentTypeEnum.Video] = typeof(VideoObject);
    }
}
