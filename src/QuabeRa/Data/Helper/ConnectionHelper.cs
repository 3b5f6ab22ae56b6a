/*
 * Opens an XPO session on a path. When a new database is requested, it first creates the folder
 * that will hold the file.
 */
using System.IO;
using DevExpress.Xpo;

namespace QuabeRa.Data.Helper;

public static class ConnectionHelper
{
    public static Session GetSession(string path, bool create, string profile)
    {
        if (create)
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        return new Session(path, create);
    }
}
