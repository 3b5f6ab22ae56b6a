/*
 * Collects file paths for a viewer installation from the running program's base folder. Subclasses
 * add their files by overriding AddFiles and calling AddFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuabeRa.Data.Interfaces;
using QuabeRa.Installation.Interfaces;

namespace QuabeRa.Xtreme.Common.Builder;

public class XtremeInstallationDetail : IInstallDetail
{
    readonly ISoftwareConfiguration config;

    public XtremeInstallationDetail(ISoftwareConfiguration config) => this.config = config;

    public List<string> Files { get; } = new List<string>();

    protected string DllPath => AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// For profile KanbanXtreme this gives KanbanXtremeViewer.exe.
    /// </summary>
    protected string ExeName => config.Profile + "Viewer.exe";

    protected void AddFile(string path) => Files.Add(path);

    protected virtual void AddFiles() => AddFile(Path.Combine(DllPath, "DevExpress.dll"));
}
