/*
 * Decides whether the program may edit, using the stored SystemObject. A registered e-mail that
 * the subclass's GetVersion accepts grants access; otherwise the trial days shrink by the days
 * since the last check.
 */
using System;
using QuabeRa.Data;
using QuabeRa.Xtreme.Common.BusinessObjects;

namespace QuabeRa.Xtreme.Common.Helper;

public abstract class SoftwareCheckup
{
    protected abstract string GetVersion(string email);

    protected abstract string GetUpdate(string email);

    static SystemObject System => DefaultConnectionManager.Instance.GetSession().FindObject<SystemObject>(null);

    public bool Check()
    {
        var system = System;
        if (system.Email != null)
        {
            try
            {
                GetVersion(system.Email);
                return true;
            }
            catch (Exception)
            {
            }
        }
        // Example: 30 days left and a last check three days ago gives 27. A clock set back gives a
        // negative gap, which is clamped to zero, and the total never drops below zero.
        system.TrialPeriod = Math.Max(0, system.TrialPeriod - Math.Max(0, (DateTime.Today - system.LastDate.Date).Days));
        system.LastDate = DateTime.Today;
        Save(system);
        return system.TrialPeriod > 0;
    }

    public void Register(string email)
    {
        var system = System;
        try
        {
            GetVersion(email);
            system.Email = email;
        }
        catch (Exception)
        {
            system.Attempts++;
            throw;
        }
        finally
        {
            // Saves in both outcomes, so a failed attempt's count is stored before the exception
            // is rethrown.
            Save(system);
        }
    }

    public string CheckForUpdates() => GetUpdate(System.Email);

    static void Save(SystemObject system)
    {
        system.Save();
        system.Session.CommitChanges();
    }
}
