/*
 * Choices for how a progress reporter's operation may be cancelled or hidden.
 */
namespace Enterprise.Ui.Mmc {
  public enum OperationCancellationMode {
    NonCancellable,
    Cancellable,
    ImmediatelyCancellable,
    HideOnly
  }
}
