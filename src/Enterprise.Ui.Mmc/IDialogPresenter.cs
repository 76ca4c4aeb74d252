/*
 * Shows a form, common dialog or message box and returns the resulting DialogResult.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole.Advanced;

namespace Enterprise.Ui.Mmc {
  public interface IDialogPresenter {
    DialogResult ShowDialog( Form form );
    DialogResult ShowDialog( CommonDialog commonDialog );
    DialogResult ShowDialog( MessageBoxParameters messageBoxParameters );
  }
}
