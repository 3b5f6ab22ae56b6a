/*
 * Contract for persisted objects with a name, a description and an XPO session.
 */
using DevExpress.Xpo;

namespace QuabeRa.Core.Interfaces;

public interface IModuleViewModelObject
{
    string Name { get; set; }

    string Description { get; set; }

    Session Session { get; }
}
