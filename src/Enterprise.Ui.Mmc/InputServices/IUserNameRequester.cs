/*
 * Asks for a user name and passes it to a continuation.
 */
using System;

namespace Enterprise.Ui.Mmc.InputServices {
  public interface IUserNameRequester {
    void RequestUserName( Action<String> userNameProvidedContinuation );
  }
}
