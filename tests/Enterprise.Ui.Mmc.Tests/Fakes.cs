/*
 * Test doubles for the library's caller services. A single Fakes object implements every service
 * interface, so a test passes the same instance as node services, resource provider and dialog
 * presenter. The test sets inputs such as ServerName and Confirms first and reads its public
 * fields afterwards. Output fields keep only the most recent call. TestNode and
 * TestConnectionManager build the library's node and manager over these fakes. The assembly
 * attribute makes xUnit run the test collections one at a time.
 */
using System;
using System.Windows.Forms;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.InputServices;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Enterprise.Ui.Mmc.Tests {
  /// <summary>
  /// What a caller hands in to the library, recording what it is asked.
  /// </summary>
  internal sealed class Fakes :
    IServerNameAcquirer,
    IConfirmationRequester,
    IResourceProvider,
    IGuard,
    IGeneralErrorPresenter,
    IHelpPresenter,
    IDialogPresenter {
    /// <summary>
    /// Passed to the continuation unchanged on every AcquireServerName call, even when it is null.
    /// </summary>
    public string ServerName;
    /// <summary>
    /// False by default, so every confirmation is refused until a test sets it.
    /// </summary>
    public bool Confirms;
    public string Question;
    public ConfirmationDefaultMessageBoxButton DefaultButton;
    /// <summary>
    /// True only while ExecuteGuarded is running an action; ScopeNodeTests read it to tell whether
    /// a callback ran inside the guard.
    /// </summary>
    public bool Guarding;
    public Exception Error;
    public string HelpTopic;
    public MessageBoxParameters MessageBox;

    public void AcquireServerName( Action<string> serverNameAcquiredContinuation ) {
      serverNameAcquiredContinuation( ServerName );
    }

    public void RequestConfirmation( string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton ) {
      Question = question;
      DefaultButton = defaultButton;
      if ( Confirms ) {
        confirmationGrantedContinuation();
      }
    }

    /// <summary>
    /// Wraps the name and appends "{0}", so a formatted result shows both the key and the argument:
    /// the deletion key with "alpha" gives "&lt;Server_DeletionConfirmation alpha&gt;".
    /// </summary>
    public string GetString( string name ) {
      return "<" + name + " {0}>";
    }

    /// <summary>
    /// The finally block clears the flag even when the action throws.
    /// </summary>
    public void ExecuteGuarded( Action action ) {
      Guarding = true;
      try {
        action();
      }
      finally {
        Guarding = false;
      }
    }

    public void PresentError( Exception exception ) {
      Error = exception;
    }

    public void ShowHelpTopic( string helpTopic ) {
      HelpTopic = helpTopic;
    }

    /// <summary>
    /// Form and common dialogs throw, so a test fails if the library shows one through the fakes;
    /// only message boxes are recorded, and they always answer OK.
    /// </summary>
    public DialogResult ShowDialog( Form form ) {
      throw new NotSupportedException();
    }

    public DialogResult ShowDialog( CommonDialog commonDialog ) {
      throw new NotSupportedException();
    }

    public DialogResult ShowDialog( MessageBoxParameters messageBoxParameters ) {
      MessageBox = messageBoxParameters;
      return DialogResult.OK;
    }
  }

  internal sealed class TestNode :
    MmcScopeNode {
    /// <summary>
    /// By default the node gets a plain Label; tests swap this to supply a known control, to throw,
    /// or to subscribe to the host.
    /// </summary>
    public Func<IMmcControlHost, Control> Create = host => new Label();

    public TestNode( Fakes fakes, string name = "node" )
      : base( fakes, fakes ) {
      DisplayName = name;
    }

    protected override Control CreateInnerControl( IMmcControlHost mmcControlHost ) {
      return Create( mmcControlHost );
    }
  }

  internal sealed class TestConnectionManager :
    ServerConnectionManager {
    private readonly Fakes _fakes;
    public string Duplicate;

    public TestConnectionManager( Fakes fakes )
      : base( fakes ) {
      _fakes = fakes;
    }

    /// <summary>
    /// Each server node is a TestNode named after its server, so tests can find it among the root
    /// node's children.
    /// </summary>
    protected override ScopeNode CreateServerScopeNode( string serverName ) {
      return new TestNode( _fakes, serverName );
    }

    /// <summary>
    /// Records only the most recent duplicate name, exactly as passed in.
    /// </summary>
    protected override void OnDuplicateConnectionCreating( string serverName ) {
      Duplicate = serverName;
    }
  }
}
