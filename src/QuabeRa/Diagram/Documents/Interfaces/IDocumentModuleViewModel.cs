/*
 * Contract for view models that open a document by id, list the documents of one content type, and
 * fetch one document by id and type.
 */
using System.Collections;
using DevExpress.Xpo;
using QuabeRa.Diagram.Documents.Enums;

namespace QuabeRa.Diagram.Documents.Interfaces;

public interface IDocumentModuleViewModel
{
    void OpenDocument(string id, bool readOnly);

    IEnumerable Documents(ContentTypeEnum contentType);

    object GetDocument(string id, ContentTypeEnum contentType, Session session);
}
