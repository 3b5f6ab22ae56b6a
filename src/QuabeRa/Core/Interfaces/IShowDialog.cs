/*
 * Lets view models show modal forms over one fixed owner window through a shared dialog service.
 */
using System.Windows.Forms;

namespace QuabeRa.Core.Interfaces;

public interface IShowDialog
{
    DialogService DialogService { get; }
}

public class DialogService
{
    readonly IWin32Window owner;

    public DialogService(IWin32Window owner) => this.owner = owner;

    public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog(owner);
}
