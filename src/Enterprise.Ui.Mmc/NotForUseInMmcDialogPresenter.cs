/*
 * Shows dialogs and message boxes with plain WinForms calls, bypassing the MMC console. Its three
 * methods match ErrorDialogPresenter's exactly.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole.Advanced;

namespace Enterprise.Ui.Mmc {
  public sealed class NotForUseInMmcDialogPresenter :
    IDialogPresenter {
    public DialogResult ShowDialog( Form form ) {
      return form.ShowDialog();
    }

    public DialogResult ShowDialog( CommonDialog commonDialog ) {
      return commonDialog.ShowDialog();
    }

    public DialogResult ShowDialog( MessageBoxParameters messageBoxParameters ) {
      return MessageBox.Show(
        messageBoxParameters.Text, messageBoxParameters.Caption, messageBoxParameters.Buttons, messageBoxParameters.Icon, messageBoxParameters.DefaultButton, messageBoxParameters.Options );
    }
  }
}
