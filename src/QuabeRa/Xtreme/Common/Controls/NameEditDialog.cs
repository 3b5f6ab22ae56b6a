/*
 * A modal edit form with a top-down stack of labelled text boxes, starting with a Name field, and
 * OK and Cancel buttons; subclasses add fields with AddField. When Entity is set, Fill copies its
 * values in on load. After an OK close, Apply writes them back and the entity's session saves and
 * commits. Without Entity, the form only collects text.
 */
using System;
using System.Windows.Forms;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Xtreme.Common.Controls;

public class NameEditDialog : Form
{
    readonly FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
    protected readonly TextBox NameBox;

    public NameEditDialog()
    {
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
        buttons.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
        Controls.Add(fields);
        Controls.Add(buttons);
        // Index 1 is OK, the second button added. The right-to-left flow places it to the left of
        // Cancel.
        AcceptButton = (Button)buttons.Controls[1];
        Text = "Name";
        AutoSize = true;
        StartPosition = FormStartPosition.CenterParent;
        NameBox = AddField("Name", false);
    }

    public IModuleViewModelObject Entity { get; set; }

    protected TextBox AddField(string label, bool multiline)
    {
        var box = new TextBox { Width = 320, Multiline = multiline, AcceptsReturn = multiline, Height = multiline ? 90 : 20 };
        fields.Controls.Add(new Label { Text = label, AutoSize = true });
        fields.Controls.Add(box);
        return box;
    }

    protected virtual void Fill() => NameBox.Text = Entity.Name;

    protected virtual void Apply() => Entity.Name = NameBox.Text;

    protected override void OnLoad(EventArgs e)
    {
        if (Entity != null)
            Fill();
        base.OnLoad(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        // Any close other than OK leaves the entity untouched.
        if (Entity != null && DialogResult == DialogResult.OK)
        {
            Apply();
            Entity.Session.Save(Entity);
            Entity.Session.CommitChanges();
        }
        base.OnFormClosed(e);
    }
}
