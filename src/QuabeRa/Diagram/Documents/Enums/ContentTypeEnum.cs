/*
 * The kinds of document content; RepositoryBuilder maps each one to a persisted class.
 */
namespace QuabeRa.Diagram.Documents.Enums;

public enum ContentTypeEnum
{
    Word,
    Pdf,
    Spreadsheet,
    Mindmap,
    Diagram,
    Graphic,
    Video
}
