/*
 * Persisted licensing state read by SoftwareCheckup: the registered e-mail, the count of failed
 * registrations, the remaining trial days and the date of the last check.
 */
using System;
using DevExpress.Xpo;

namespace QuabeRa.Xtreme.Common.BusinessObjects;

public class SystemObject : XPObject
{
    public SystemObject(Session session) : base(session) { }

    public int Attempts { get; set; }

    public string Email { get; set; }

    public DateTime LastDate { get; set; }

    public int TrialPeriod { get; set; }

    public string Brand { get; set; }
}
