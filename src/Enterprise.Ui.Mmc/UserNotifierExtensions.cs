using System.Windows.Forms;

namespace Enterprise.Ui.Mmc {
  public static class UserNotifierExtensions {
    public static void Notify( this IUserNotifier userNotifier, MessageBoxIcon notificationIcon, [Enterprise.Common.Aop.NotEmptyAttribute] string notificationMessage ) {
      userNotifier.Notify( new NotificationViewModel {
        Icon = notificationIcon,
        Text = notificationMessage
      } );
    }

    public static void Inform( this IUserNotifier userNotifier, [Enterprise.Common.Aop.NotEmptyAttribute] string notificationMessage ) {
      userNotifier.Notify( MessageBoxIcon.Asterisk, notificationMessage );
    }

    public static void Warn( this IUserNotifier userNotifier, [Enterprise.Common.Aop.NotEmptyAttribute] string notificationMessage ) {
      userNotifier.Notify( MessageBoxIcon.Exclamation, notificationMessage );
    }

    public static void ShowError( this IUserNotifier userNotifier, [Enterprise.Common.Aop.NotEmptyAttribute] string notificationMessage ) {
      userNotifier.Notify( MessageBoxIcon.Hand, notificationMessage );
    }
  }
}
