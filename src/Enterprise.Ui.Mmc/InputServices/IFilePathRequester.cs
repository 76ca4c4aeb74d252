/*
 * Asks for a file path, optionally with a suggested path and filter, and passes it to a
 * continuation.
 */
using System;

namespace Enterprise.Ui.Mmc.InputServices {
  public interface IFilePathRequester {
    void RequestFilePath( Action<string> filePathProvidedContinuation );
    void RequestFilePath( string pathSuggestion, string filter, Action<string> filePathProvidedContinuation );
  }
}
