/*
 * Shows a notification as a message box with only an OK button, the caption fixed at construction,
 * and the notification's text and icon. The dialog presenter's result is discarded.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole.Advanced;

namespace Enterprise.Ui.Mmc {
  public sealed class UserNotifier :
    IUserNotifier {
    private readonly IDialogPresenter _dialogPresenter;
    private readonly string _caption;

    public UserNotifier( IDialogPresenter dialogPresenter, string caption ) {
      _dialogPresenter = dialogPresenter;
      _caption = caption;
    }

    /// <summary>
    /// A null notification throws NullReferenceException when its Text is read.
    /// </summary>
    public void Notify( NotificationViewModel notification ) {
      var messageBoxParameters = new MessageBoxParameters {
        Buttons = MessageBoxButtons.OK,
        Caption = _caption,
        Text = notification.Text,
        Icon = notification.Icon
      };
      _dialogPresenter.ShowDialog( messageBoxParameters );
    }
  }
}
