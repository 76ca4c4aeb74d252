/*
 * Opens a path, URL or document with the shell's Open verb, letting Windows show its own error
 * dialog parented to the current foreground window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Enterprise.Ui.Mmc {
  public sealed class WindowsShellLauncher : IShellLauncher {
    [DllImport( "user32.dll" )]
    private static extern IntPtr GetForegroundWindow();

    public void Launch( string objectToLaunch ) {
      try {
        var processStartInfo = new ProcessStartInfo( objectToLaunch ) {
          UseShellExecute = true,
          Verb = "Open",
          ErrorDialog = true,
          ErrorDialogParentHandle = GetForegroundWindow()
        };
        Process.Start( processStartInfo );
      }
      catch ( Win32Exception e ) {
        // This one native error code is swallowed silently; any other Win32Exception is rethrown
        // unchanged.
        if ( e.NativeErrorCode == 1155 ) {
          return;
        }
        throw;
      }
    }
  }
}
