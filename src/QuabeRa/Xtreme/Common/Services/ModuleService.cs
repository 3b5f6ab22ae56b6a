/*
 * Looks up a module object by content type and id, in the given session or, when none is given, in
 * the default one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.Enums;

namespace QuabeRa.Xtreme.Common.Services;

public class ModuleService
{
    public static readonly Dictionary<ContentTypeEnum, Type> Classes = new Dictionary<ContentTypeEnum, Type>();

    public IModuleViewModelObject GetModuleObject(ContentTypeEnum contentType, string id, Session session = null)
    {
        // Only the exact registered type matches; an unregistered content type throws as soon as
        // the collection holds any object.
        return new XPCollection<ModuleObject>(session ?? DefaultConnectionManager.Instance.GetSession())
            .FirstOrDefault(o => o.GetType() == Classes[contentType] && o.Oid.ToString() == id);
    }
}
