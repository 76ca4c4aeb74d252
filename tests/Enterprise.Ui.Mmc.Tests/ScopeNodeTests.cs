/*
 * Drives MmcScopeNode through the Console class's host calls: selecting a node, refreshing the
 * view or the node, saving and closing the window. Each test then checks what reached the node's
 * inner control. xUnit builds a new instance for every test, so each test gets its own console and
 * log. Dispose closes the window, and that shuts the view down. Log entries get an " unguarded"
 * suffix when a callback runs outside Fakes.ExecuteGuarded. The expected lists carry no such
 * suffix, so they assert that every view event ran inside the guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Xunit;
using Console = Microsoft.ManagementConsole.Advanced.Console;

namespace Enterprise.Ui.Mmc.Tests {
  public sealed class ScopeNodeTests : IDisposable {
    private readonly Fakes _fakes = new Fakes();
    private readonly Console _console = new Console();
    private readonly List<string> _log = new List<string>();

    public void Dispose() {
      _console.Window.Close();
    }

    [Fact]
    public void SelectedNodeShowsItsControlDockedInTheResultPane() {
      var control = new Label();
      var ready = 0;
      // The readiness action is set statically; the counter asserts that it ran exactly once by
      // the time the selected node's control was shown.
      MmcResultPaneReadinessSignaller.SetActionOnMmcResultPaneReady( () => ready++ );

      var view = Show( new TestNode( _fakes ) { Create = host => control } );

      // The view's control is a ResultPaneHolder that fills the window, and the node's own control
      // is its only child, also docked to Fill.
      Assert.IsType<ResultPaneHolder>( view.Control );
      Assert.Same( view.Control, _console.Window.Controls[ 0 ] );
      Assert.Equal( DockStyle.Fill, view.Control.Dock );
      Assert.Same( control, view.Control.Controls.Cast<Control>().Single() );
      Assert.Equal( DockStyle.Fill, control.Dock );
      Assert.Equal( 1, ready );
    }

    [Fact]
    public void FailingControlLeavesAnEmptyPaneUntilTheNextViewRefresh() {
      var node = new TestNode( _fakes ) { Create = host => throw new InvalidOperationException( "no control" ) };
      // Assert.Throws matches the exact type, so direct creation rethrows a plain Exception whose
      // message still contains the inner one.
      Assert.Contains( "no control", Assert.Throws<Exception>( () => node.CreateControl( null ) ).Message );

      var view = Show( node );
      // Through the view, the failure does not escape. The holder's only child is an empty
      // ResultPaneHolder, and the original InvalidOperationException goes to PresentError.
      var holder = Assert.IsType<ResultPaneHolder>( view.Control.Controls.Cast<Control>().Single() );
      Assert.Empty( holder.Controls );
      Assert.IsType<InvalidOperationException>( _fakes.Error );

      var control = new Label();
      node.Create = host => {
        host.SubscribeOnRefreshing( Refreshed );
        return control;
      };
      // Once Create succeeds, RefreshView rebuilds the control in place of the empty holder. The
      // refresh subscriber registered during creation then runs once, which gives a single
      // "refresh" entry.
      _console.RefreshView();
      Assert.Same( control, view.Control.Controls.Cast<Control>().Single() );
      Assert.Equal( new[] { "refresh" }, _log );
    }

    [Fact]
    public void ViewLifeReachesTheControlInsideTheShutdownLockUntilShutdown() {
      var node = new TestNode( _fakes ) {
        Create = host => {
          host.Showing += Log( "show" );
          host.Hiding += Log( "hide" );
          host.Saving += Log( "save" );
          host.Destroying += Log( "destroy" );
          host.SubscribeOnRefreshing( Refreshed );
          return new Label();
        }
      };
      Show( node );

      // Save returns the shared Constants.EmptyCustomData instance itself and also raises Saving.
      Assert.Same( Constants.EmptyCustomData, _console.Save() );
      _console.RefreshView();
      _console.RefreshScopeNode( node );
      _console.Window.Close();
      _console.RefreshScopeNode( node );

      // "show" comes from selection, "save" from Save, and one "refresh" each from RefreshView and
      // RefreshScopeNode. Closing gives "hide" then "destroy". The RefreshScopeNode call after
      // closing adds nothing.
      Assert.Equal( new[] { "show", "save", "refresh", "refresh", "hide", "destroy" }, _log );
    }

    [Fact]
    public void RefreshSubscribersAreHeldWeakly() {
      Show( new TestNode( _fakes ) {
        Create = host => {
          SubscribeShortLivedHandler( host );
          return new Label();
        }
      } );
      // The handler is a closure that only the host references, held weakly, so a full collection
      // frees it and the later refresh logs nothing.
      GC.Collect();
      GC.WaitForPendingFinalizers();

      _console.RefreshView();
      Assert.Empty( _log );
    }

    [Fact]
    public void NodeIsSelectedInEveryLiveView() {
      var first = new TestNode( _fakes, "first" );
      var second = new TestNode( _fakes, "second" );
      var view = Show( first );
      // A second console whose view is shut down by closing its window, to show that only live
      // views follow SelectByAllViews.
      var closedConsole = new Console();
      closedConsole.Window.Show();
      closedConsole.SelectScopeNode( first );
      closedConsole.Window.Close();

      second.SelectByAllViews();
      Assert.Same( second, _console.View.ScopeNode );
      Assert.Null( closedConsole.View );

      ( (IMmcControlHost)_console.View ).SelectNode( first );
      Assert.Same( first, _console.View.ScopeNode );
    }

    [Fact]
    public void SelectionReachesMmc() {
      var view = Show( new TestNode( _fakes ) );
      var selection = view.SelectionData;
      var mmcSelection = ( (FormView)view ).SelectionData;
      var nodeTypes = new[] { Guid.NewGuid() };
      var sharedData = new WritableSharedData();

      selection.DisplayName = "alpha";
      selection.Description = "server";
      // SelectionMode.Multi arrives as MultiSelection true; the other values are passed through
      // unchanged.
      selection.Update( "alpha", SelectionMode.Multi, nodeTypes, sharedData );

      Assert.Equal( new object[] { "alpha", "server", "alpha", true, sharedData }, new[] { mmcSelection.DisplayName, mmcSelection.Description, mmcSelection.SelectionObject, mmcSelection.MultiSelection, mmcSelection.SharedData } );
      Assert.Equal( nodeTypes, mmcSelection.NodeTypes );
      // Both selection objects share one ActionsPaneItems instance, and Clear empties the MMC-side
      // selection too.
      Assert.Same( mmcSelection.ActionsPaneItems, selection.ActionsPaneItems );
      selection.Clear();
      Assert.Null( mmcSelection.SelectionObject );
    }

    private MmcControlHost Show( ScopeNode scopeNode ) {
      _console.Window.Show();
      _console.SelectScopeNode( scopeNode );
      // The console creates the node's view itself, and the cast relies on that view being an
      // MmcControlHost.
      return (MmcControlHost)_console.View;
    }

    /// <summary>
    /// Guarding is read when the returned action runs, not when Log is called, so each entry
    /// reflects the guard state at event time.
    /// </summary>
    private Action Log( string name ) {
      return () => _log.Add( name + ( _fakes.Guarding ? "" : " unguarded" ) );
    }

    /// <summary>
    /// NoInlining keeps the closure and its captured local inside this method, so the test method's
    /// frame holds no reference to it when GC.Collect runs.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void SubscribeShortLivedHandler( IMmcControlHost host ) {
      var name = "collected";
      host.SubscribeOnRefreshing( () => _log.Add( name ) );
    }

    private void Refreshed() {
      Log( "refresh" )();
    }
  }
}
