/*
 * Shows a notification's text and icon to the user.
 */
namespace Enterprise.Ui.Mmc {
  public interface IUserNotifier {
    void Notify( NotificationViewModel notification );
  }
}
