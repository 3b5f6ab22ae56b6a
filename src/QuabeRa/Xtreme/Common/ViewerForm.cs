/*
 * Main window split into a list panel and a detail panel. ShowModules swaps the control in each
 * panel, ShowModule opens a control in a separate owned window, and ShowLibrary shows or collapses
 * the list side.
 */
using System.Drawing;
using System.Windows.Forms;
using QuabeRa.ModuleBase.ViewModels;

namespace QuabeRa.Xtreme.Common;

public class ViewerForm : Form
{
    readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };

    public ViewerForm() : this(null) { }

    public ViewerForm(string id)
    {
        Id = id;
        // Read-only by default; subclasses change it through the protected setter.
        ReadOnly = true;
        Text = Application.ProductName;
        Size = new Size(1100, 700);
        Controls.Add(split);
        split.SplitterDistance = 220;
    }

    public string Id { get; }

    public bool ReadOnly { get; protected set; }

    public MainViewModelBase ViewModel { get; set; }

    public void ShowModules(Control list, Control detail)
    {
        Show(split.Panel1, list);
        Show(split.Panel2, detail);
    }

    static void Show(Control panel, Control module)
    {
        // Disposing a child removes it from panel.Controls, so the loop ends once the old module
        // is gone.
        while (panel.Controls.Count > 0)
            panel.Controls[0].Dispose();
        module.Dock = DockStyle.Fill;
        panel.Controls.Add(module);
    }

    public void ShowModule(Control module)
    {
        var window = new Form { Text = module.Text };
        window.Controls.Add(module);
        window.Show(this);
    }

    /// <summary>
    /// Each call must be matched by EndTransition, or layout stays suspended.
    /// </summary>
    public void StartTransition()
    {
        SuspendLayout();
    }

    public void EndTransition()
    {
        ResumeLayout();
    }

    protected void ShowLibrary(bool show) => split.Panel1Collapsed = !show;
}
