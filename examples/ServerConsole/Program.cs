/*
 * Runs a small WinForms console that lists server connections and opens one view per server. Main
 * wires the objects up: one CallerServices instance answers every service request from the
 * library. That instance is shared by the root node, each server node and the ServerManager, and
 * it routes all dialogs through a DialogPresenter that is bound to the console. The manager and
 * the root node refer to each other, so both links must be set before the root node is selected.
 * Selecting the root node is what first builds its ServerList control. ServerList then follows the
 * manager's add and remove events until the view is destroyed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.ConnectionManagement;
using Enterprise.Ui.Mmc.InputServices;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using Console = Microsoft.ManagementConsole.Advanced.Console;
using SelectionMode = Enterprise.Ui.Mmc.SelectionMode;

namespace ServerConsole {
  internal static class Program {
    /// <summary>
    /// Shows the servers named on the command line in the MMC stand-in's window.
    /// </summary>
    [STAThread]
    private static void Main( string[] serverNames ) {
      var console = new Console();
      var services = new CallerServices( new DialogPresenter( console ) );
      var rootNode = new RootNode( services );
      // The object initializer sets RootNode before any connection is added, because
      // CreateServerScopeNode casts RootNode when it builds each server node.
      var connectionManager = new ServerManager( services ) { RootNode = rootNode };
      // This must come before SelectScopeNode below, which builds the root node's control from
      // ConnectionManager; with the property unset, ServerList would get null.
      rootNode.ConnectionManager = connectionManager;
      foreach ( var serverName in serverNames ) {
        // Servers named on the command line are added before the view exists, and ServerList picks
        // them up with its first Reload.
        connectionManager.AddConnection( serverName );
      }
      // Builds and initializes the root node's view in the console window; Application.Run then
      // runs the message loop until that window closes, and closing it shuts the view down.
      console.SelectScopeNode( rootNode );
      Application.Run( console.Window );
    }
  }

  /// <summary>
  /// What a caller hands in to the library, each as small as it can be.
  /// </summary>
  internal sealed class CallerServices :
    IServerNameAcquirer,
    IConfirmationRequester,
    IResourceProvider,
    IGuard,
    IGeneralErrorPresenter {
    /// <summary>
    /// Every dialog below goes through this presenter rather than Form.ShowDialog, so the console
    /// decides its owner window.
    /// </summary>
    private readonly IDialogPresenter _dialogPresenter;
    /// <summary>
    /// A single lock object, so ExecuteGuarded serializes every action that the library passes to
    /// it.
    /// </summary>
    private readonly object _consoleShutdownLock = new object();

    public CallerServices( IDialogPresenter dialogPresenter ) {
      _dialogPresenter = dialogPresenter;
      Notifier = new UserNotifier( dialogPresenter, "Servers" );
    }

    public IUserNotifier Notifier { get; private set; }

    /// <summary>
    /// Enter or the OK button closes the form with DialogResult.OK. The continuation runs only in
    /// that case, with the text as typed, which may be empty. Closing the form any other way adds
    /// nothing.
    /// </summary>
    public void AcquireServerName( Action<string> serverNameAcquiredContinuation ) {
      var nameBox = new TextBox { Dock = DockStyle.Top };
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      var form = new Form { Text = "Server name", Height = 100, AcceptButton = ok };
      form.Controls.AddRange( new Control[] { nameBox, ok } );
      if ( _dialogPresenter.ShowDialog( form ) == DialogResult.OK ) {
        serverNameAcquiredContinuation( nameBox.Text );
      }
    }

    /// <summary>
    /// Yes as the default maps to Button1, which is Yes in a YesNo box; any other value maps to
    /// Button2, which is No. The continuation runs only when the answer is Yes.
    /// </summary>
    public void RequestConfirmation( string question, Action confirmationGrantedContinuation, ConfirmationDefaultMessageBoxButton defaultButton ) {
      var answer = _dialogPresenter.ShowDialog( new MessageBoxParameters {
        Text = question,
        Caption = "Servers",
        Buttons = MessageBoxButtons.YesNo,
        Icon = MessageBoxIcon.Question,
        DefaultButton = defaultButton == ConfirmationDefaultMessageBoxButton.Yes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2
      } );
      if ( answer == DialogResult.Yes ) {
        confirmationGrantedContinuation();
      }
    }

    /// <summary>
    /// Only this one key is translated; any other name comes back unchanged. The "{0}" is filled
    /// later with String.Format, so "alpha" gives "Disconnect server alpha?".
    /// </summary>
    public string GetString( string name ) {
      return name == "Server_DeletionConfirmation" ? "Disconnect server {0}?" : name;
    }

    /// <summary>
    /// C# lock is re-entrant on the same thread, so an action that calls ExecuteGuarded again from
    /// the UI thread does not deadlock.
    /// </summary>
    public void ExecuteGuarded( Action action ) {
      lock ( _consoleShutdownLock ) {
        action();
      }
    }

    /// <summary>
    /// The user sees only the exception's message, shown through the notifier's error box with the
    /// "Servers" caption.
    /// </summary>
    public void PresentError( Exception exception ) {
      Notifier.ShowError( exception.Message );
    }
  }

  internal sealed class ServerManager :
    ServerConnectionManager {
    private readonly CallerServices _services;

    /// <summary>
    /// The base constructor gets services as its resource provider. The name acquirer and the
    /// confirmation requester must also be set, or CreateConnection and RemoveConnection throw
    /// InvalidOperationException.
    /// </summary>
    public ServerManager( CallerServices services )
      : base( services ) {
      _services = services;
      ServerNameAcquirer = services;
      RemoveServerConfirmationRequester = services;
    }

    protected override ScopeNode CreateServerScopeNode( string serverName ) {
      return new ServerNode( _services, serverName, (IScopeNode)RootNode );
    }

    /// <summary>
    /// The warning names the server as the user typed it; duplicate detection ignores case, so
    /// "ALPHA" counts as a duplicate of "alpha".
    /// </summary>
    protected override void OnDuplicateConnectionCreating( string serverName ) {
      _services.Notifier.Warn( "Server " + serverName + " is already connected." );
    }
  }

  internal sealed class RootNode :
    MmcScopeNode {
    public RootNode( CallerServices services )
      : base( services, services ) {
      DisplayName = "Servers";
    }

    public ServerManager ConnectionManager { get; set; }

    /// <summary>
    /// A new ServerList is built each time the view's control is created, and it reads the manager
    /// fresh each time.
    /// </summary>
    protected override Control CreateInnerControl( IMmcControlHost mmcControlHost ) {
      return new ServerList( ConnectionManager, mmcControlHost );
    }
  }

  internal sealed class ServerNode :
    MmcScopeNode {
    private readonly IScopeNode _rootNode;

    public ServerNode( CallerServices services, string serverName, IScopeNode rootNode )
      : base( services, services ) {
      DisplayName = serverName;
      _rootNode = rootNode;
    }

    protected override Control CreateInnerControl( IMmcControlHost mmcControlHost ) {
      var back = new Button { Text = "All servers", Dock = DockStyle.Bottom };
      // Selects the root node in every live view, not only in the one holding this button.
      back.Click += ( sender, e ) => _rootNode.SelectByAllViews();
      var control = new UserControl();
      control.Controls.AddRange( new Control[] { new Label { Text = "Server " + DisplayName, Dock = DockStyle.Fill }, back } );
      return control;
    }
  }

  internal sealed class ServerList :
    UserControl {
    private readonly ServerManager _connectionManager;
    private readonly ListBox _servers = new ListBox { Dock = DockStyle.Fill };

    public ServerList( ServerManager connectionManager, IMmcControlHost mmcControlHost ) {
      _connectionManager = connectionManager;
      var connect = new Button { Text = "Connect…", Dock = DockStyle.Bottom };
      var disconnect = new Button { Text = "Disconnect", Dock = DockStyle.Bottom };
      connect.Click += ( sender, e ) => connectionManager.CreateConnection();
      // With nothing selected, the button does nothing; otherwise the manager asks for
      // confirmation before it removes the server.
      disconnect.Click += ( sender, e ) => {
        if ( SelectedServer != null ) {
          connectionManager.RemoveConnection( SelectedServer );
        }
      };
      // Copies the selected name to the host's selection, as a single selection with no node
      // types. When nothing is selected, both values become null.
      _servers.SelectedIndexChanged += ( sender, e ) => {
        mmcControlHost.SelectionData.DisplayName = SelectedServer;
        mmcControlHost.SelectionData.Update( SelectedServer, SelectionMode.Single, new Guid[ 0 ], null );
      };
      _servers.DoubleClick += ( sender, e ) => {
        // SelectedServer comes from ConnectedServers, so GetServerNode finds the node here instead
        // of throwing for an absent server.
        if ( SelectedServer != null ) {
          ( (IScopeNode)connectionManager.GetServerNode( SelectedServer ) ).SelectByAllViews();
        }
      };
      Controls.AddRange( new Control[] { _servers, connect, disconnect } );

      // The manager's events pass a server name, so the one-argument Reload overload is used; the
      // name itself is ignored.
      connectionManager.ConnectionAdded += Reload;
      connectionManager.ConnectionRemoved += Reload;
      mmcControlHost.SubscribeOnRefreshing( Reload );
      // The manager outlives this control, so the handlers are detached when the view is
      // destroyed; otherwise the manager would keep calling Reload on a dead list.
      mmcControlHost.Destroying += () => {
        connectionManager.ConnectionAdded -= Reload;
        connectionManager.ConnectionRemoved -= Reload;
      };
      // Fills the list with servers that were connected before this control existed.
      Reload();
    }

    private string SelectedServer {
      get {
        // SelectedItem is null when nothing is selected, and the cast then yields null, which the
        // callers check.
        return (string)_servers.SelectedItem;
      }
    }

    private void Reload( string serverName ) {
      Reload();
    }

    private void Reload() {
      // ToList binds a snapshot rather than the live collection, so each add, remove or F5 refresh
      // rebinds the list in full.
      _servers.DataSource = _connectionManager.ConnectedServers.ToList();
    }
  }
}
