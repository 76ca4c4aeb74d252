/*
 * Keeps one MMC scope node per connected server as children of RootNode, and reads the server list
 * back from those children through GetServerName. CreateConnection asks ServerNameAcquirer for a
 * name and skips names already present, comparing case-insensitively. It then lets
 * ConnectionCreating handlers cancel, and calls AddConnection, which gets a node from the subclass
 * via CreateServerScopeNode and raises ConnectionAdded. RemoveConnection first asks
 * RemoveServerConfirmationRequester, with No as the default button, and only in the confirmation
 * continuation removes the node and raises ConnectionRemoved. RootNode and ServerNameAcquirer must
 * be set before these calls, because their getters throw InvalidOperationException while unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.InputServices;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc.ConnectionManagement {
  public abstract class ServerConnectionManager :
    IServerConnectionManager,
    IServerNodeContainer {
    /// <summary>
    /// Each event starts with a do-nothing handler, so the On methods can raise it without a null
    /// check.
    /// </summary>
    public event Action<string> ConnectionAdded = Actions.DoNothing;
    public event EventHandler<ConnectionAddingEventArgs> ConnectionCreating = Actions.DoNothing;
    public event Action<string> ConnectionRemoved = Actions.DoNothing;

    protected ServerConnectionManager( IResourceProvider resourceProvider ) {
      AdvancedGuard.CheckValuesNotNull( new { resourceProvider } );

      ResourceProvider = resourceProvider;
    }

    #region IServerConnectionManager Members

    /// <summary>
    /// Until set, the getter throws InvalidOperationException. The setter rejects null.
    /// </summary>
    public ScopeNode RootNode {
      get {
        return Guard.GetNotNull( _rootNode, () => new InvalidOperationException( "RootNode must be set" ) );
      }
      set {
        _rootNode = Guard.GetNotNull( value, "value" );
      }
    }

    /// <summary>
    /// Unlike the other setters, this one stores null as given, and the getter then throws
    /// InvalidOperationException when RemoveConnection runs.
    /// </summary>
    public IConfirmationRequester RemoveServerConfirmationRequester {
      private get {
        return Guard.GetNotNull( _removeServerConfirmationRequester, () => new InvalidOperationException( "RemoveServerConfirmationRequester not set" ) );
      }
      set {
        _removeServerConfirmationRequester = value;
      }
    }

    public IServerNameAcquirer ServerNameAcquirer {
      private get {
        return Guard.GetNotNull( _serverNameAcquirer, () => new InvalidOperationException( "ServerNameAcquirer must be set" ) );
      }
      set {
        _serverNameAcquirer = Guard.GetNotNull( value, "value" );
      }
    }

    /// <summary>
    /// ToList takes a snapshot, so nodes added or removed later do not change a list already handed
    /// out. Every child must be a ScopeNode, or Cast throws.
    /// </summary>
    public virtual IEnumerable<string> ConnectedServers {
      get {
        return RootNode.Children.Cast<ScopeNode>().Select( GetServerName ).ToList();
      }
    }

    /// <summary>
    /// Throws InvalidOperationException when no node matches. It also throws when two nodes share a
    /// name case-insensitively, because FindFirst uses SingleOrDefault.
    /// </summary>
    public ScopeNode GetServerNode( string serverName ) {
      return Guard.GetNotNull( FindFirst( serverName ), () => new InvalidOperationException( "server node not present" ) );
    }

    /// <summary>
    /// All checks run inside the continuation, so they see the node list as it is when the acquirer
    /// delivers the name, not when this method was called.
    /// </summary>
    public void CreateConnection() {
      ServerNameAcquirer.AcquireServerName(
        serverName => {
          // The match is case-insensitive, so "SRV01" duplicates an existing "srv01". The hook is
          // the only reaction, and nothing is added.
          if ( FindFirst( serverName ) != null ) {
            OnDuplicateConnectionCreating( serverName );
            return;
          }

          // Handlers share one args object, so whichever handler writes Cancel last decides.
          if ( !OnConnectionCreating( serverName ) ) {
            // Cancel adding.
            return;
          }

          AddConnection( serverName );
        } );
    }

    /// <summary>
    /// This method performs no duplicate or cancel check; those checks live only in
    /// CreateConnection.
    /// </summary>
    public void AddConnection( string serverName ) {
      var serverScopeNode = CreateServerScopeNode( serverName );
      RootNode.Children.Add( serverScopeNode );

      OnConnectionAdded( serverName );
    }

    public void RemoveConnection( string serverName ) {
      RemoveServerConfirmationRequester.RequestConfirmation(
        ResourceProvider.GetString_Server_DeletionConfirmation( serverName ),
        () => {
          var serverScopeNode = FindFirst( serverName );
          RootNode.Children.Remove( serverScopeNode );

          OnConnectionRemoved( serverName );
        }, ConfirmationDefaultMessageBoxButton.No );
    }

    #endregion

    protected IResourceProvider ResourceProvider { get; private set; }

    /// <summary>
    /// The returned node's name, as read by GetServerName, should equal serverName so that later
    /// lookups and duplicate checks find it.
    /// </summary>
    protected abstract ScopeNode CreateServerScopeNode( string serverName );

    /// <summary>
    /// Defaults to DisplayName. An override changes what ConnectedServers lists and what FindFirst
    /// matches.
    /// </summary>
    protected virtual string GetServerName( ScopeNode scopeNode ) {
      return scopeNode.DisplayName;
    }

    #region server connection events

    /// <summary>
    /// Empty hook; subclasses may override it to report a duplicate name.
    /// </summary>
    protected virtual void OnDuplicateConnectionCreating( string serverName ) {
    }

    protected virtual void OnConnectionAdded( string serverName ) {
      ConnectionAdded( serverName );
    }

    protected virtual void OnConnectionRemoved( string serverName ) {
      ConnectionRemoved( serverName );
    }

    /// <summary>
    /// Returns true unless some handler left Cancel set on the shared args.
    /// </summary>
    private Boolean OnConnectionCreating( string serverName ) {
      var connectionAddingEventArgs = new ConnectionAddingEventArgs( serverName );
      ConnectionCreating( this, connectionAddingEventArgs );

      return !connectionAddingEventArgs.Cancel;
    }

    #endregion

    /// <summary>
    /// Returns null when no child matches, and throws InvalidOperationException when more than one
    /// matches. Names are compared ordinally, ignoring case.
    /// </summary>
    private ScopeNode FindFirst( string serverName ) {
      return RootNode.Children.Cast<ScopeNode>().SingleOrDefault( item => String.Equals( GetServerName( item ), serverName, StringComparison.OrdinalIgnoreCase ) );
    }

    private ScopeNode _rootNode;
    private IServerNameAcquirer _serverNameAcquirer;
    private IConfirmationRequester _removeServerConfirmationRequester;
  }
}
