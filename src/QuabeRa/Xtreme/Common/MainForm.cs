/*
 * The main window runs the licence check during construction and becomes read-only when the check
 * fails. In that case it uses the viewer caption, leaves out the Board menu and adds Register.
 * Menu items are grouped under top-level menus created on first use. Opening a file switches the
 * shared connection to that database and reloads the view model. Creating a viewer installation
 * copies the install detail's files into a chosen folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Data;
using QuabeRa.Data.Interfaces;
using QuabeRa.Installation.Interfaces;
using QuabeRa.Utils;
using QuabeRa.Xtreme.Common.Helper;
using QuabeRa.Xtreme.Common.Interfaces;

namespace QuabeRa.Xtreme.Common;

public abstract class MainForm : ViewerForm
{
    readonly SoftwareCheckup checkup = TypeRepository.Create<SoftwareCheckup>();
    readonly MenuStrip menu = new MenuStrip();
    /// <summary>
    /// Flipped on each View, Library click, and the new value is passed to ShowLibrary, so clicks
    /// alternate between true and false.
    /// </summary>
    bool library;

    protected MainForm() : this(null) { }

    protected MainForm(string id) : base(id)
    {
        // Field initialisers run before the base constructor, so the checkup already exists here.
        // Check both decides the mode and updates the stored trial state.
        ReadOnly = !checkup.Check();
        Text = ReadOnly ? GetViewerCaption() : GetSoftwareCaption();
        AddCommand("&File", "&Open...", Open);
        AddCommand("&File", "Create &viewer installation...", CreateViewerInstallation);
        AddCommand("&View", "&Library", () => ShowLibrary(library = !library));
        if (!ReadOnly)
        {
            AddCommand("&Board", "&Edit...", () => ViewModel.Detail.Edit());
            AddCommand("&Board", "&Merge documents", () => ((IDocumentMergeModuleViewModel)ViewModel.Detail).ShowMergeDocuments());
            AddCommand("&Board", "&Research", () => ((IResearch)ViewModel.Detail).ShowResearch());
        }
        AddCommand("&Help", "&Help", ShowHelp);
        AddCommand("&Help", "Check for &updates", () => Report(checkup.CheckForUpdates));
        if (ReadOnly)
            AddCommand("&Help", "&Register...", Register);
        // KeyPreview lets the form see F1 before the focused control does.
        KeyPreview = true;
        KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.F1)
                ShowHelp();
        };
        Controls.Add(menu);
        MainMenuStrip = menu;
    }

    protected abstract string GetSoftwareCaption();

    protected abstract string GetViewerCaption();

    protected abstract string GetFileNameFilter();

    protected abstract void ShowHelp();

    protected void ShowHelp(string url)
    {
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            Process.Start("xdg-open", url);
        else
            Process.Start(url);
    }

    void AddCommand(string menuName, string text, Action command)
    {
        // Reuses a top-level menu whose text matches exactly, ampersand included, or adds a new
        // one. Menus appear in the order they are first used.
        var top = menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == menuName) ?? (ToolStripMenuItem)menu.Items.Add(menuName);
        top.DropDownItems.Add(text, null, (s, e) => command());
    }

    void Report(Func<string> command)
    {
        try
        {
            // Shows the command's result, or the exception message if it throws, so a failing
            // update check or registration ends in a message box.
            MessageBox.Show(this, command(), Text);
        }
        catch (Exception e)
        {
            MessageBox.Show(this, e.Message, Text);
        }
    }

    void Open()
    {
        using (var dialog = new OpenFileDialog { Filter = GetFileNameFilter() })
            if (dialog.ShowDialog(this) == DialogResult.OK)
                Open(dialog.FileName);
    }

    public void Open(string path)
    {
        // Opens an existing database without creating folders. The shared session is replaced, and
        // the old one is disposed.
        DefaultConnectionManager.Instance.Open(path, false, null);
        ViewModel.Load(null);
    }

    void CreateViewerInstallation()
    {
        using (var dialog = new FolderBrowserDialog())
            if (dialog.ShowDialog(this) == DialogResult.OK)
                CreateViewerInstallation(dialog.SelectedPath);
    }

    public void CreateViewerInstallation(string folder)
    {
        foreach (var file in TypeRepository.Create<IInstallDetail>(TypeRepository.Create<ISoftwareConfiguration>()).Files)
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
    }

    void Register()
    {
        var email = Interaction.InputBox("E-mail", "Register", "");
        // An empty result, which is also what a cancelled input box returns, skips registration.
        if (email != "")
            Report(() =>
            {
                checkup.Register(email);
                return "Registered: restart the program to edit.";
            });
    }
}
