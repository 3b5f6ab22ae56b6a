/*
 * xUnit tests that drive the whole application in-process. Each test gets its own temporary data
 * folder, may seed the database through a session, and then calls Start to build the type
 * repository, run the database service and show the main form. Tests work the WinForms controls by
 * their position and check results by reading the database with a fresh session. Dialogs block
 * while open, so they are answered by a timer that Answer starts beforehand. Parallelization is
 * off because the tests share Application.OpenForms and process-wide environment variables.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using KanbanXtreme.UI.Builder;
using KanbanXtreme.UI.Controls;
using KanbanXtreme.UI.Services;
using KanbanXtreme.UI.ViewModels;
using QuabeRa.Core.Configuration;
using QuabeRa.Data.Interfaces;
using QuabeRa.Diagram.Core.BusinessObjects;
using QuabeRa.Diagram.Documents.BusinessObjects;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Modules.Diagram.BusinessObjects;
using QuabeRa.Modules.Kanban.BusinessObjects;
using QuabeRa.Modules.Picture.BusinessObjects;
using QuabeRa.Utils;
using QuabeRa.Xtreme.Common;
using QuabeRa.Xtreme.Common.BusinessObjects;
using QuabeRa.Xtreme.Common.Controls;
using QuabeRa.Xtreme.Common.Modules;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KanbanXtreme.Tests;

public class KanbanXtremeTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test has its own folder.
    /// </summary>
    readonly string data = Path.GetTempPath() + Guid.NewGuid();
    MainForm form;

    public KanbanXtremeTests()
    {
        // The application's files are expected under this folder, as Database assumes.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        // Nothing listens there: the licensing server refuses.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
    }

    static Form[] Windows => Application.OpenForms.Cast<Form>().ToArray();

    /// <summary>
    /// Disposes every open window so the next test starts with none; Board and Split both read
    /// OpenForms[0].
    /// </summary>
    public void Dispose() => Array.ForEach(Windows, f => f.Dispose());

    string Database => data + "/KanbanXtreme/Database/KanbanXtreme.kanx";

    MainModuleViewModel Board => (MainModuleViewModel)((ViewerForm)Application.OpenForms[0]).ViewModel.Detail;

    SplitContainer Split => (SplitContainer)Application.OpenForms[0].Controls[0];

    Control Documents => ((SplitContainer)Split.Panel2.Controls[0]).Panel2;

    string Columns => string.Join(",", Board.Control.Controls.Cast<Control>().Select(c => c.Text));

    /// <summary>
    /// Seed data is written before the build and the database service run, so the application opens
    /// it; viewer picks the viewer build.
    /// </summary>
    void Start(Action<Session> seed = null, bool viewer = false)
    {
        if (seed != null)
            Write(Database, seed);
        (viewer ? (Action)RepositoryBuilder.ViewerBuild : RepositoryBuilder.MainBuild)();
        new KanbanDatabaseService((SoftwareConfiguration)TypeRepository.Create<ISoftwareConfiguration>(), (VersionConfiguration)TypeRepository.Create<IVersionConfiguration>()).Run();
        var window = TypeRepository.Create<IMainForm>();
        new MainViewModel(window);
        ((Form)window).Show();
        form = window as MainForm;
    }

    static void Write(string path, Action<Session> fill)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var session = new Session(path, true))
        {
            fill(session);
            session.CommitChanges();
        }
    }

    /// <summary>
    /// Reads through a separate session, so only committed data is seen; the list is filled before
    /// that session closes.
    /// </summary>
    XPCollection<T> Stored<T>()
    {
        using (var session = new Session(Database, false))
            return new XPCollection<T>(session);
    }

    /// <summary>
    /// Board 1 has card 2 in the To do column, with webpage a and three attached documents, of
    /// which only pdf is a Pdf. As the stub session numbers objects, the documents get Oids 3, 5
    /// and 7, their items 4, 6 and 8, and the board named Empty gets 9.
    /// </summary>
    static void Boards(Session s)
    {
        new MainKanbanBoard(s) { Oid = 1, Content = "To do" }.Save();
        new KanbanCard(s) { Oid = 2, BoardId = 1, Category = "To do", Url = "a" }.Save();
        foreach (var name in new[] { "one", "pdf", "two" })
        {
            var document = new ModuleDocumentObject(s) { Name = name, Content = name };
            document.Save();
            new KanbanCardDocumentItem(s) { CardId = 2, DocumentId = document.Oid + "", Name = name, ContentType = name == "pdf" ? ContentTypeEnum.Pdf : 0 }.Save();
        }
        new MainKanbanBoard(s) { Name = "Empty" }.Save();
    }

    /// <summary>
    /// Menu and item texts include the &amp; mnemonic; a missing one throws.
    /// </summary>
    void Choose(string menu, string item) =>
        form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == menu).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();

    void ChooseBoard(int index) => ((ListBox)Split.Panel1.Controls[0]).SelectedIndex = index;

    /// <summary>
    /// Selects the first card in the list box of the board's first column.
    /// </summary>
    void ChooseCard() => ((ListBox)Board.Control.Controls[0].Controls[0]).SelectedIndex = 0;

    /// <summary>
    /// Searches depth-first in control order, so index 0 is the first text box found.
    /// </summary>
    static TextBox[] Boxes(Control control) => control.Controls.Cast<Control>().SelectMany(c => c is TextBox box ? new[] { box } : Boxes(c)).ToArray();

    static void Enter(Control control, string address)
    {
        Boxes(control)[0].Text = address;
        // Calls the protected OnKeyDown by reflection so that it acts as if Enter were pressed in
        // the first box.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Boxes(control)[0], new object[] { new KeyEventArgs(Keys.Enter) });
    }

    /// <summary>
    /// Must be called before the action that opens the dialog, since ShowDialog blocks. The timer
    /// ticks inside the dialog's message loop, runs check on the newest modal form and fills its
    /// text boxes in order. It then closes the dialog with OK, or with Cancel when no texts are
    /// given.
    /// </summary>
    static void Answer(Action<Form> check, params string[] texts)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var dialog = Windows.LastOrDefault(f => f.Modal);
            if (dialog == null)
                return;
            timer.Stop();
            check?.Invoke(dialog);
            for (var i = 0; i < texts.Length; i++)
                Boxes(dialog)[i].Text = texts[i];
            dialog.DialogResult = texts.Length > 0 ? DialogResult.OK : DialogResult.Cancel;
        };
        timer.Start();
    }

    [Fact]
    public void MainStartShowsANewBoard()
    {
        Start();
        // A new database shows the default three columns with the library hidden.
        Assert.Equal("KanbanXtreme", form.Text);
        Assert.True(Split.Panel1Collapsed);
        Assert.Equal("To do,In progress,Done", Columns);
    }

    [Fact]
    public void ViewerShowsBoardsReadOnly()
    {
        Start(Boards, true);
        ChooseBoard(1);
        Assert.Equal("Empty", Board.Project.Name);
        Assert.True(Boxes(Board.WebpageControl)[0].ReadOnly);
        // In the viewer, the second button in the document panel's button row is hidden.
        Assert.False(Documents.Controls[1].Controls[1].Visible);
    }

    [Fact]
    public void StartCopiesAnOldDatabaseOnce()
    {
        // The old database sits one folder up under a lowercase name. Start must move its content
        // into the new database and delete it, keeping the old SystemObject's Oid and trial and
        // setting a brand.
        var old = data + "/KanbanXtreme/kanbanxtreme.kanx";
        Action<Session> objects = s =>
        {
            new OldMainKanbanObject(s) { Name = "Old", Category = "Work" }.Save();
            new OldPictureGraphicObject(s).Save();
            new OldDiagramObject(s).Save();
            new SystemObject(s) { Oid = 7, TrialPeriod = 5, LastDate = DateTime.Today }.Save();
        };
        Write(old, objects);
        Start();
        Assert.False(File.Exists(old));
        Assert.Equal("Work", Stored<MainKanbanBoard>().Single(b => b.Name == "Old").Category);
        Assert.Equal((1, 1), (Stored<DiagramGraphicObject>().Count, Stored<DiagramObject>().Count));
        Assert.Equal((7, 5, true), Stored<SystemObject>().Select(o => (o.Oid, o.TrialPeriod, o.Brand != null)).Single());

        // Writing the old file again and restarting must not add a second diagram.
        Write(old, objects);
        Start();
        Assert.Single(Stored<DiagramObject>());
    }

    [Fact]
    public void OpenShowsAnotherDatabase()
    {
        Write(data + "/other.kanx", Boards);
        Start();
        form.Open(data + "/other.kanx");
        Assert.Equal("To do", Columns);
    }

    [Fact]
    public void LibraryShowsTheChosenBoard()
    {
        Start(Boards);
        Choose("&View", "&Library");
        Assert.False(Split.Panel1Collapsed);
        ChooseBoard(1);
        Assert.Equal("Empty", Board.Project.Name);
    }

    [Fact]
    public void CardWebpageIsSaved()
    {
        Start(Boards);
        ChooseCard();
        Assert.Equal("a", Boxes(Board.WebpageControl)[0].Text);
        // Entering b saves it to the selected card; after switching board no card is chosen, so c
        // is not stored.
        Enter(Board.WebpageControl, "b");
        Assert.Equal("b", Stored<KanbanCard>()[0].Url);
        ChooseBoard(1);
        Enter(Board.WebpageControl, "c");
        Assert.Equal("b", Stored<KanbanCard>()[0].Url);
    }

    [Fact]
    public void EditFitsTheBoard()
    {
        Start(Boards);
        Answer(d => Assert.IsType<NameEditDialog>(d), "Renamed");
        Board.Edit();
        Assert.Equal("Renamed", Stored<MainKanbanBoard>()[0].Name);
        ChooseBoard(1);
        // The project dialog's third box takes one column per line; the empty line gives no
        // column, so only A and B remain.
        Answer(d => Assert.IsType<MainProjectDialog>(d), "Empty", "", "A\r\n\r\nB");
        Board.Edit();
        Assert.Equal("A,B", Columns);
    }

    [Fact]
    public void CardDocumentsOpenAndRename()
    {
        Start(Boards);
        ChooseCard();
        var list = (ListBox)Documents.Controls[0];
        var buttons = Documents.Controls[1].Controls;
        list.SelectedIndex = 0;
        // With no texts given, the open dialog is checked for the name one and then cancelled.
        Answer(d => Assert.Equal("one", Boxes(d)[0].Text));
        ((Button)buttons[0]).PerformClick();
        // Cancelling the edit changes nothing; the next edit saves the name First and the
        // description Intro.
        Answer(null);
        ((Button)buttons[1]).PerformClick();
        Answer(null, "First", "Intro");
        ((Button)buttons[1]).PerformClick();
        Assert.Equal("First", Stored<ModuleDocumentObject>()[0].Name);
        Assert.Equal(("First", "Intro", 3), Stored<KanbanCardDocumentItem>().Select(i => (i.Name, i.Description, list.Items.Count)).First());
        // After the edit the list keeps its three items but loses its selection.
        Assert.Equal(-1, list.SelectedIndex);
    }

    [Fact]
    public void MergeJoinsWordDocumentsInOrder()
    {
        Start(Boards);
        Choose("&Board", "&Merge documents");
        // Only the two non-Pdf documents are merged, in their stored order, one per line.
        Windows.SelectMany(f => f.Controls.OfType<DocumentMergeModule>()).Single().ViewModel.Merge(data + "/merged");
        Assert.Equal("one\ntwo", File.ReadAllText(data + "/merged"));
        ChooseBoard(1);
        Choose("&Board", "&Merge documents");
        // Merging again after switching board must still leave only two open forms.
        Assert.Equal(2, Application.OpenForms.Count);
    }

    [Fact]
    public void ResearchKeepsItsAddresses()
    {
        Start();
        Choose("&Board", "&Research");
        Choose("&Board", "&Research");
        Enter(Windows.Single(f => f.Text == "Research"), "d");
        Assert.Equal("d", Stored<SearchItem>().Single().Url);
    }

    [Fact]
    public void HelpOpensInTheBrowser()
    {
        Start();
        // Under sh, $0 is the script path and $1 the address, so the address lands in
        // data/browser.log.
        File.WriteAllText(data + "/browser", "echo $1 >$0.log");
        Environment.SetEnvironmentVariable("BROWSER", "sh " + data + "/browser");
        Choose("&Help", "&Help");
        // Polls up to 50 times at 100 ms each, then waits once more so the write can finish.
        for (var i = 0; i < 50 && !File.Exists(data + "/browser.log"); i++)
            Thread.Sleep(100);
        Thread.Sleep(100);
        Assert.Equal("http://help.example/docs/xtreme/\n", File.ReadAllText(data + "/browser.log"));
    }

    [Fact]
    public void ExpiredCopyIsReadOnlyAndRefusalsCount()
    {
        // A 3-day trial whose last date is five days back makes the copy expired, which shows as
        // the viewer title.
        Start(s => new SystemObject(s) { Email = "a", TrialPeriod = 3, LastDate = DateTime.Today.AddDays(-5) }.Save());
        Assert.Equal("KanbanXtreme Viewer", form.Text);
        // The registration dialog gets b and OK, and its check schedules another Answer that
        // cancels the next dialog. One refusal is counted, the email stays a and the trial drops
        // to 0.
        Answer(d => Answer(null), "b");
        Choose("&Help", "&Register...");
        Assert.Equal((1, "a", 0), Stored<SystemObject>().Select(o => (o.Attempts, o.Email, o.TrialPeriod)).Single());
    }

    [Fact]
    public void TrialNeverGrows()
    {
        // A last date nine days ahead must be pulled back to today without raising the trial of 5.
        Start(s => new SystemObject(s) { TrialPeriod = 5, LastDate = DateTime.Today.AddDays(9) }.Save());
        Assert.Equal((5, DateTime.Today), Stored<SystemObject>().Select(o => (o.TrialPeriod, o.LastDate)).Single());
    }

    [Fact]
    public void ViewerInstallationHoldsItsFiles()
    {
        Start();
        form.CreateViewerInstallation(Directory.CreateDirectory(data + "/viewer").FullName);
        Assert.Equal("DevExpress.dll,KanbanXtreme.UI.dll,KanbanXtremeViewer.exe", string.Join(",", Directory.GetFiles(data + "/viewer").Select(Path.GetFileName).OrderBy(f => f)));
    }
}
