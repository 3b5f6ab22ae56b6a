// Stand-in for DevExpress's splash screen (not served here): a window showing the messages sent to it.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen;

public class SplashScreenManager
{
    readonly SplashScreenFormBase form = new SplashScreenFormBase();

    public static SplashScreenManager Default { get; private set; }

    public bool IsSplashFormVisible => form.Visible;

    public static void ShowForm(string caption)
    {
        Default = new SplashScreenManager();
        // Shown on the caller's thread here; DevExpress uses a separate one.
        Default.form.Show();
        Default.SendCommand(SplashScreenFormBase.SplashScreenCommand.ShowMessage, caption);
    }

    public static void CloseForm()
    {
        Default?.form.Close();
        Default = null;
    }

    public void SendCommand(Enum command, object argument)
    {
        if (command.Equals(SplashScreenFormBase.SplashScreenCommand.ShowMessage))
            form.Controls[0].Text = (string)argument;
        Application.DoEvents();
    }
}

public class SplashScreenFormBase : Form
{
    public enum SplashScreenCommand { ShowMessage }

    public SplashScreenFormBase()
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.CenterScreen;
        Controls.Add(new Label { Dock = DockStyle.Fill });
    }
}
