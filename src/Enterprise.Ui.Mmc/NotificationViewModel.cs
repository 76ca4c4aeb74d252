/*
 * Text and icon of a message shown through an IUserNotifier.
 */
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc {
  public sealed class NotificationViewModel {
    public string Text { get; set; }

    public MessageBoxIcon Icon { get; set; }
  }
}
