/*
 * Turns the callback-style confirmation into a boolean. The result is true only if the requester
 * ran the continuation before returning, so a requester that asks later yields false.
 */
using System;

namespace Enterprise.Ui.Mmc.InputServices {
  public static class ConfirmationRequesterExtensions {
    public static Boolean RequestConfirmation( this IConfirmationRequester confirmationRequester, string question, ConfirmationDefaultMessageBoxButton defaultButton ) {
      var confirmed = false;
      confirmationRequester.RequestConfirmation( question, () => confirmed = true, defaultButton );
      return confirmed;
    }
  }
}
