/*
 * Shortcuts that wrap an icon and message in a NotificationViewModel and pass it to the notifier.
 */
using System.Windows.Forms;
using Enterprise.Common.Aop;

namespace Enterprise.Ui.Mmc {
  public static class UserNotifierExtensions {
    /// <summary>
    /// Other members may pass any MessageBoxIcon through this general form.
    /// </summary>
    public static void Notify( this IUserNotifier userNotifier, MessageBoxIcon notificationIcon, [NotEmpty] string notificationMessage ) {
      userNotifier.Notify( new NotificationViewModel {
        Icon = notificationIcon,
        Text = notificationMessage
      } );
    }

    public static void Inform( this IUserNotifier userNotifier, [NotEmpty] string notificationMessage ) {
      // Inform uses the Asterisk icon.
      userNotifier.Notify( MessageBoxIcon.Asterisk, notificationMessage );
    }

    public static void Warn( this IUserNotifier userNotifier, [NotEmpty] string notificationMessage ) {
      // Warn uses the Exclamation icon.
      userNotifier.Notify( MessageBoxIcon.Exclamation, notificationMessage );
    }

    public static void ShowError( this IUserNotifier userNotifier, [NotEmpty] string notificationMessage ) {
      // ShowError uses the Hand icon.
      userNotifier.Notify( MessageBoxIcon.Hand, notificationMessage );
    }
  }
}
