/*
 * Exercises ServerConnectionManager through TestConnectionManager, wired to the Fakes and to a
 * TestNode root, and logs each ConnectionAdded and ConnectionRemoved name. Each test sets inputs
 * on the Fakes, such as ServerName or Confirms, before calling CreateConnection, AddConnection or
 * RemoveConnection. It then checks ConnectedServers, the root node's children, the event log and
 * the questions the fakes were asked.
 */
using System;
using System.Collections.Generic;
using Enterprise.Ui.Mmc.InputServices;
using Xunit;

namespace Enterprise.Ui.Mmc.Tests {
  public sealed class ServerConnectionManagerTests {
    private readonly Fakes _fakes = new Fakes();
    private readonly TestConnectionManager _manager;
    private readonly List<string> _log = new List<string>();

    public ServerConnectionManagerTests() {
      _manager = new TestConnectionManager( _fakes ) {
        RootNode = new TestNode( _fakes, "root" ),
        ServerNameAcquirer = _fakes,
        RemoveServerConfirmationRequester = _fakes
      };
      _manager.ConnectionAdded += name => _log.Add( "added " + name );
      _manager.ConnectionRemoved += name => _log.Add( "removed " + name );
    }

    [Fact]
    public void CreateConnectionAddsTheAcquiredServerUnderTheRootNode() {
      _fakes.ServerName = "alpha";
      _manager.CreateConnection();

      Assert.Equal( new[] { "alpha" }, _manager.ConnectedServers );
      // Lookup ignores case: "ALPHA" finds the node that was added as "alpha", which became the
      // root node's first child.
      Assert.Same( _manager.RootNode.Children[ 0 ], _manager.GetServerNode( "ALPHA" ) );
      Assert.Equal( new[] { "added alpha" }, _log );
    }

    [Fact]
    public void DuplicateOrCancelledConnectionAddsNothing() {
      _manager.AddConnection( "alpha" );
      _fakes.ServerName = "ALPHA";
      _manager.CreateConnection();
      // A name that differs only in case counts as a duplicate and is reported exactly as
      // acquired, without raising ConnectionAdded.
      Assert.Equal( "ALPHA", _manager.Duplicate );

      _fakes.ServerName = "beta";
      // A ConnectionCreating handler that sets Cancel stops "beta", so neither the list nor the
      // log changes.
      _manager.ConnectionCreating += ( sender, e ) => e.Cancel = e.ServerName == "beta";
      _manager.CreateConnection();

      Assert.Equal( new[] { "alpha" }, _manager.ConnectedServers );
      Assert.Equal( new[] { "added alpha" }, _log );
    }

    [Fact]
    public void RemoveConnectionRemovesOnlyWhenConfirmed() {
      _manager.AddConnection( "alpha" );
      _manager.RemoveConnection( "alpha" );
      // Confirms is still false, so the formatted question and its No default are recorded, but
      // "alpha" stays connected.
      Assert.Equal( "<Server_DeletionConfirmation alpha>", _fakes.Question );
      Assert.Equal( ConfirmationDefaultMessageBoxButton.No, _fakes.DefaultButton );
      Assert.Equal( new[] { "alpha" }, _manager.ConnectedServers );

      _fakes.Confirms = true;
      _manager.RemoveConnection( "alpha" );
      Assert.Empty( _manager.ConnectedServers );
      Assert.Equal( new[] { "added alpha", "removed alpha" }, _log );
    }

    [Fact]
    public void AbsentServerAndMissingSettingsThrow() {
      Assert.Throws<InvalidOperationException>( () => _manager.GetServerNode( "alpha" ) );

      var unset = new TestConnectionManager( _fakes );
      // A manager missing its root node, name acquirer or confirmation requester throws
      // InvalidOperationException on use, not at construction.
      Assert.Throws<InvalidOperationException>( () => unset.ConnectedServers );
      Assert.Throws<InvalidOperationException>( () => unset.CreateConnection() );
      Assert.Throws<InvalidOperationException>( () => unset.RemoveConnection( "alpha" ) );
      // A null resource provider is rejected at once, and the exception names the parameter
      // resourceProvider.
      Assert.Equal( "resourceProvider", Assert.Throws<ArgumentNullException>( () => new TestConnectionManager( null ) ).ParamName );
    }
  }
}
