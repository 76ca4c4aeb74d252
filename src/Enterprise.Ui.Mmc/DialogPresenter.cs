/*
 * Shows forms, common dialogs and message boxes for the snap-in. The first modal dialog goes
 * through the MMC Console, and a nested dialog opened while it is up falls back to plain WinForms
 * ShowDialog. A single flag, reset in a finally block, tracks this. Message boxes go straight to
 * MessageBox.Show.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole.Advanced;
using Console = Microsoft.ManagementConsole.Advanced.Console;

namespace Enterprise.Ui.Mmc {
  public sealed class DialogPresenter :
    IDialogPresenter {
    private readonly Console _console;
    private Boolean _currentlyShowingModalDialog;

    public DialogPresenter( Console console ) {
      _console = console;
    }

    public DialogResult ShowDialog( Form form ) {
      return ShowModal(
        form.ShowDialog, console => console.ShowDialog( form ) );
    }

    public DialogResult ShowDialog( CommonDialog commonDialog ) {
      return ShowModal( commonDialog.ShowDialog, console => console.ShowDialog( commonDialog ) );
    }

    public DialogResult ShowDialog( MessageBoxParameters messageBoxParameters ) {
      return MessageBox.Show(
        messageBoxParameters.Text, messageBoxParameters.Caption, messageBoxParameters.Buttons, messageBoxParameters.Icon, messageBoxParameters.DefaultButton, messageBoxParameters.Options );
    }

    /// <summary>
    /// Example: a form shown through the console opens a file dialog; the flag is still true, so
    /// the file dialog's own ShowDialog runs instead of the console's.
    /// </summary>
    private DialogResult ShowModal( Func<DialogResult> showNotFirstLevelDialog, Func<Console, DialogResult> showFirstLevelDialog ) {
      if ( !_currentlyShowingModalDialog ) {
        try {
          _currentlyShowingModalDialog = true;
          return showFirstLevelDialog( _console );
        }
        finally {
          // The reset runs even if the dialog throws, so the next top-level dialog goes through
          // the console again.
          _currentlyShowingModalDialog = false;
        }
      }
      else {
        return showNotFirstLevelDialog();
      }
    }
  }
}
