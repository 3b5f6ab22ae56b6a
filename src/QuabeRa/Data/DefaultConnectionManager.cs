/*
 * Holds one process-wide XPO session, which is null until Open is first called. Open disposes the
 * previous session before replacing it.
 */
using DevExpress.Xpo;
using QuabeRa.Data.Helper;

namespace QuabeRa.Data;

public class DefaultConnectionManager
{
    Session session;

    public static DefaultConnectionManager Instance { get; } = new DefaultConnectionManager();

    public Session GetSession() => session;

    public void Open(string path, bool create, string profile)
    {
        session?.Dispose();
        session = ConnectionHelper.GetSession(path, create, profile);
    }
}
