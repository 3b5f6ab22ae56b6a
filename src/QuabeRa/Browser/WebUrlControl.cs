/*
 * A single-line address box docked at the top that exposes its text as Url. It raises
 * AddressChangedEvent only when Enter is pressed, not on each keystroke.
 */
using System;
using System.Windows.Forms;

namespace QuabeRa.Browser;

public class WebUrlControl : UserControl
{
    readonly TextBox address = new TextBox { Dock = DockStyle.Fill };

    public WebUrlControl()
    {
        // Sizing to the text box height makes the top dock take one line.
        Height = address.Height;
        Dock = DockStyle.Top;
        address.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Enter)
                AddressChangedEvent?.Invoke(this, EventArgs.Empty);
        };
        Controls.Add(address);
    }

    public string Url { get => address.Text; set => address.Text = value; }

    public bool IsReadOnly { get => address.ReadOnly; set => address.ReadOnly = value; }

    public event EventHandler AddressChangedEvent;
}
