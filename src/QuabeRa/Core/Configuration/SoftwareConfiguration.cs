/*
 * Derives storage locations from a subclass's profile name: a per-user local application data
 * folder, and a database file beneath it.
 */
using System;
using System.IO;

namespace QuabeRa.Core.Configuration;

public abstract class SoftwareConfiguration
{
    public abstract string Profile { get; }

    public string StorageDirectory() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Profile);

    /// <summary>
    /// For profile KanbanXtreme this is
    /// &lt;LocalAppData&gt;/KanbanXtreme/Database/KanbanXtreme.kanx.
    /// </summary>
    public string DatabasePath => Path.Combine(StorageDirectory(), "Database", Profile + ".kanx");
}

public abstract class VersionConfiguration
{
}
