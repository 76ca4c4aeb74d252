/*
 * Tests the library's services against real WinForms dialogs and against the Fakes: dialog owners,
 * message box settings, confirmation, help lookup, file filter strings and shell launching.
 * SelfClosingForm records the form's owner in its Shown handler and then closes the form, so
 * ShowDialog returns Cancel. _owners collects owners in the order that each form or dialog
 * finishes its Shown handler or RunDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.InputServices;
using Xunit;
using Console = Microsoft.ManagementConsole.Advanced.Console;

namespace Enterprise.Ui.Mmc.Tests {
  public sealed class ServicesTests {
    private readonly Fakes _fakes = new Fakes();
    private readonly List<IWin32Window> _owners = new List<IWin32Window>();

    [Fact]
    public void DialogPresenterShowsFirstLevelDialogsOwnedByTheConsoleAndNestedOnesDirectly() {
      var console = new Console();
      console.Window.Show();
      var presenter = new DialogPresenter( console );
      var nested = SelfClosingForm( () => { } );
      var commonDialog = new OwnerRecordingDialog( _owners );

      // The outer form's Shown handler first shows the nested form, which records a null owner and
      // closes. Only then does the outer form record the console window as its owner.
      Assert.Equal( DialogResult.Cancel, presenter.ShowDialog( SelfClosingForm( () => presenter.ShowDialog( nested ) ) ) );
      presenter.ShowDialog( commonDialog );
      console.Window.Close();

      // In order: the nested form has no owner, while the outer form and the common dialog are
      // both owned by the console window.
      Assert.Equal( new IWin32Window[] { null, console.Window, console.Window }, _owners );
    }

    [Fact]
    public void PresentersOutsideMmcShowFormsModally() {
      Assert.Equal( DialogResult.Cancel, new NotForUseInMmcDialogPresenter().ShowDialog( SelfClosingForm( () => { } ) ) );
      Assert.Equal( DialogResult.Cancel, new ErrorDialogPresenter().ShowDialog( SelfClosingForm( () => { } ) ) );
      // Both presenters show the form modally; the count confirms that each Shown handler ran, and
      // the owners themselves are not checked.
      Assert.Equal( 2, _owners.Count );
    }

    [Fact]
    public void UserNotifierShowsTheTextWithCaptionOkAndIcon() {
      var notifier = new UserNotifier( _fakes, "Servers" );
      var notifications = new List<Action> {
        () => notifier.Inform( "text" ),
        () => notifier.Warn( "text" ),
        () => notifier.ShowError( "text" ),
        () => notifier.Notify( MessageBoxIcon.Question, "text" )
      };
      var icons = new List<MessageBoxIcon>();
      foreach ( var notify in notifications ) {
        notify();
        Assert.Equal( new object[] { "Servers", "text", MessageBoxButtons.OK }, new object[] { _fakes.MessageBox.Caption, _fakes.MessageBox.Text, _fakes.MessageBox.Buttons } );
        icons.Add( _fakes.MessageBox.Icon );
      }
      // Inform, Warn and ShowError map to Asterisk, Exclamation and Hand, and Notify keeps the
      // icon it is given; all four use OK and the "Servers" caption.
      Assert.Equal( new[] { MessageBoxIcon.Asterisk, MessageBoxIcon.Exclamation, MessageBoxIcon.Hand, MessageBoxIcon.Question }, icons.ToArray() );
    }

    [Fact]
    public void ConfirmationIsTrueOnlyWhenGranted() {
      // The two-argument form returns true only when the fakes call the continuation, that is,
      // when Confirms is set.
      Assert.False( _fakes.RequestConfirmation( "sure?", ConfirmationDefaultMessageBoxButton.No ) );
      _fakes.Confirms = true;
      Assert.True( _fakes.RequestConfirmation( "sure?", ConfirmationDefaultMessageBoxButton.No ) );
    }

    [Fact]
    public void HelpTopicIsShownByItsResourcePath() {
      new HelpPresenter( _fakes, _fakes ).ShowHelpTopic( "intro" );
      // "<intro {0}>" is GetString("intro") without formatting, so the topic is looked up as a
      // resource before it reaches ShowHelpTopic.
      Assert.Equal( "<intro {0}>", _fakes.HelpTopic );
    }

    [Fact]
    public void FileFiltersListAllExtensionsFirstWhenThereAreSeveral() {
      Assert.Equal( "*.txt|*.txt", FileFiltersHelper.CreateFilterForExtensions( "txt" ) );
      // With several extensions, a combined "*.txt;*.log" pair comes first, followed by one
      // description and pattern pair per extension.
      Assert.Equal( "*.txt;*.log|*.txt;*.log|*.txt|*.txt|*.log|*.log", FileFiltersHelper.CreateFilterForExtensions( "txt", "log" ) );
    }

    [Fact]
    public void ShellLauncherStartsTheFileAndThrowsWhenItCannot() {
      var script = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".sh" );
      // The script writes a file next to itself on start, so success is seen through that file
      // appearing within ten seconds.
      File.WriteAllText( script, "#!/bin/sh\necho launched > \"$0.out\"\n" );
      Process.Start( "chmod", "+x " + script ).WaitForExit();

      new WindowsShellLauncher().Launch( script );
      Assert.True( SpinWait.SpinUntil( () => File.Exists( script + ".out" ), 10000 ) );
      // A path that does not exist fails with a Win32Exception, and the test expects its
      // NativeErrorCode to be 2.
      Assert.Equal( 2, Assert.Throws<Win32Exception>( () => new WindowsShellLauncher().Launch( script + ".absent" ) ).NativeErrorCode );
    }

    /// <summary>
    /// The owner is recorded after whenShown returns, so a form opened inside whenShown records its
    /// owner first.
    /// </summary>
    private Form SelfClosingForm( Action whenShown ) {
      var form = new Form();
      form.Shown += ( sender, e ) => {
        whenShown();
        _owners.Add( form.Owner );
        form.Close();
      };
      return form;
    }

    private sealed class OwnerRecordingDialog :
      CommonDialog {
      private readonly List<IWin32Window> _owners;

      public OwnerRecordingDialog( List<IWin32Window> owners ) {
        _owners = owners;
      }

      public override void Reset() {
      }

      /// <summary>
      /// Records the window found for the owner handle and reports success, so no real dialog
      /// opens.
      /// </summary>
      protected override bool RunDialog( IntPtr hwndOwner ) {
        _owners.Add( Control.FromHandle( hwndOwner ) );
        return true;
      }
    }
  }
}
