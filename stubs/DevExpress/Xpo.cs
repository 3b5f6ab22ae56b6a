// Stand-in for DevExpress XPO (not served here): a session stores its objects in an XML file,
// a table per class and a column per simple property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo;

public class Session : IDisposable
{
    readonly List<XPObject> objects = new List<XPObject>();

    public Session(string path, bool create)
    {
        Connection = new FileStream(path, create ? FileMode.OpenOrCreate : FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
        if (Connection.Length == 0)
            return;
        var data = new DataSet();
        data.ReadXml(Connection);
        foreach (DataTable table in data.Tables)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(table.TableName)).First(t => t != null);
            foreach (DataRow row in table.Rows)
            {
                var obj = (XPObject)Activator.CreateInstance(type, this);
                foreach (var field in Fields(type).Where(f => table.Columns.Contains(f.Name) && !row.IsNull(f.Name)))
                    field.SetValue(obj, TypeDescriptor.GetConverter(field.PropertyType).ConvertFromInvariantString((string)row[field.Name]));
                objects.Add(obj);
            }
        }
    }

    public FileStream Connection { get; }

    internal IEnumerable<XPObject> Objects => objects;

    static IEnumerable<PropertyInfo> Fields(Type type) => type.GetProperties().Where(p => p.CanWrite && TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string)));

    /// <summary>
    /// The criteria argument is ignored in this stub, which returns the first object of type T held
    /// in memory, whereas XPO filters by the criteria.
    /// </summary>
    public T FindObject<T>(CriteriaOperator criteria) => objects.OfType<T>().FirstOrDefault();

    public void Save(object obj)
    {
        var persistent = (XPObject)obj;
        if (persistent.Oid == 0)
            persistent.Oid = objects.Select(o => o.Oid).DefaultIfEmpty().Max() + 1;
        if (!objects.Contains(persistent))
            objects.Add(persistent);
    }

    public void CommitChanges()
    {
        var data = new DataSet("Database");
        foreach (var group in objects.GroupBy(o => o.GetType()))
        {
            var table = data.Tables.Add(group.Key.FullName);
            var fields = Fields(group.Key).ToList();
            fields.ForEach(f => table.Columns.Add(f.Name));
            foreach (var obj in group)
                table.Rows.Add(fields.Select(f => f.GetValue(obj) == null ? null : TypeDescriptor.GetConverter(f.PropertyType).ConvertToInvariantString(f.GetValue(obj))).ToArray());
        }
        Connection.SetLength(0);
        data.WriteXml(Connection);
        Connection.Flush();
    }

    public void CommitTransaction() => CommitChanges();

    public void Dispose() => Connection.Dispose();
}

public class XPCollection<T> : List<T>
{
    /// <summary>
    /// Copies the objects the session already holds, including saved but uncommitted ones, whereas
    /// XPO's collection loads from the data store.
    /// </summary>
    public XPCollection(Session session) : base(session.Objects.OfType<T>()) { }
}

public class XPObject
{
    public XPObject(Session session) => Session = session;

    public int Oid { get; set; }

    public Session Session { get; }

    public void Save() => Session.Save(this);
}
