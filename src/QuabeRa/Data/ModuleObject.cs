using DevExpress.Xpo;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Data;

/// <summary>Content: a document's text, or a board's categories one per line.</summary>
public class ModuleObject : XPObject, IModuleViewModelObject
{
    public ModuleObject(Session session) : base(session) { }

    public string Name { get; set; }

    public string Description { get; set; }

    public string Content { get; set; }
}
