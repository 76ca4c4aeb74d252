/*
 * Asks a yes/no question with a continuation meant for when the user confirms; the enum picks the
 * default button.
 */
using System;

namespace Enterprise.Ui.Mmc.InputServices {
  public enum ConfirmationDefaultMessageBoxButton {
    Yes,
    No
  }

  public interface IConfirmationRequester {
    void RequestConfirmation( string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton );
  }
}
