/*
 * Persisted Word-type and video documents built on ModuleObject, with the Word one also usable as
 * a merge object. A stored URL entry is listed and added by the research form.
 */
using DevExpress.Xpo;
using QuabeRa.Data;
using QuabeRa.Word.Interfaces;

namespace QuabeRa.Diagram.Documents.BusinessObjects;

public class ModuleDocumentObject : ModuleObject, IMergeObject { public ModuleDocumentObject(Session session) : base(session) { } }

public class VideoObject : ModuleObject { public VideoObject(Session session) : base(session) { } }

public class SearchItem : XPObject
{
    public SearchItem(Session session) : base(session) { }

    public string Url { get; set; }
}
