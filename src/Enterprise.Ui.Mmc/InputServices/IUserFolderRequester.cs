/*
 * Asks for a folder, optionally allowing a new one to be created, via a continuation.
 */
using System;

namespace Enterprise.Ui.Mmc.InputServices {
  public interface IUserFolderRequester {
    void RequestFolder( Action<string> folderProvidedContinuation, Boolean canCreateNewFolder = true );
  }
}
