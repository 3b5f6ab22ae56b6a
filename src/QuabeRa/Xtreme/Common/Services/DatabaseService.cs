/*
 * Base for services that prepare the database at startup. Run calls the subclass's version update
 * and then opens the configured database. It creates a SystemObject with a 30-day trial starting
 * today if none exists, and finally calls the subclass's database check. The protected helpers
 * serve those subclasses when they move data from an old database into the new one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Xpo;
using QuabeRa.Core.Configuration;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.BusinessObjects;
using QuabeRa.Xtreme.Common.BusinessObjects;

namespace QuabeRa.Xtreme.Common.Services;

public abstract class DatabaseService
{
    protected readonly SoftwareConfiguration config;

    protected DatabaseService(SoftwareConfiguration config, VersionConfiguration version) => this.config = config;

    public void Run()
    {
        PerformVersionUpdate();
        DefaultConnectionManager.Instance.Open(config.DatabasePath, true, config.Profile);
        var session = DefaultConnectionManager.Instance.GetSession();
        if (session.FindObject<SystemObject>(null) == null)
        {
            new SystemObject(session) { TrialPeriod = 30, LastDate = DateTime.Today }.Save();
            session.CommitChanges();
        }
        CheckDatabaseUpdate();
    }

    public abstract void PerformVersionUpdate();

    protected abstract void CheckDatabaseUpdate();

    protected void UpdateBrand()
    {
        // Expects a SystemObject to exist, as Run ensures; if there is none, system is null and
        // the next line throws.
        var system = DefaultConnectionManager.Instance.GetSession().FindObject<SystemObject>(null);
        system.Brand = Application.ProductName;
        system.Save();
        system.Session.CommitChanges();
    }

    /// <summary>
    /// Only resets the file's attributes, which clears flags such as read-only.
    /// </summary>
    protected void UpdateOldDatabase(string path) => File.SetAttributes(path, FileAttributes.Normal);

    protected void UpdateSearchItems(Session oldSession, Session newSession)
    {
        // Copies just the Url of each item, and nothing is committed here, so the caller must
        // commit newSession.
        foreach (var item in new XPCollection<SearchItem>(oldSession))
            new SearchItem(newSession) { Url = item.Url }.Save();
    }

    static void Update(ModuleObject from, ModuleObject to)
    {
        to.Name = from.Name;
        to.Description = from.Description;
        to.Content = from.Content;
    }

    /// <summary>Each copies an old object's fields into the new one.</summary>
    protected static readonly Action<ModuleObject, ModuleObject> UpdateKanban = Update, UpdateDocument = Update, UpdatePdf = Update,
        UpdateSpreadsheet = Update, UpdateMindmap = Update, UpdateGraphic = Update, UpdateDiagram = Update, UpdateVideo = Update;
}
