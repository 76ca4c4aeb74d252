/*
 * MMC form view that fills its result pane with a control built by its scope node, which must
 * implement IControlFactory and IScopeNodeServices. Each MMC callback for initialize, show, hide,
 * save, refresh and shutdown runs under the node's console shutdown lock and raises the matching
 * event to the hosted control. If building the control throws, a ResultPaneHolder placeholder is
 * shown instead. A later refresh, either from this view or from the node's Refreshing event, then
 * tries to build the control again. On shutdown the host detaches from the static selection event
 * and the node's event, then resets its own handlers.
 */
using System;
using System.Windows.Forms;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Microsoft.ManagementConsole;
using Action = System.Action;

namespace Enterprise.Ui.Mmc {
  public sealed class MmcControlHost :
    FormView,
    IMmcControlHost {
    public MmcControlHost() {
      // The static event holds a reference to this host until OnShutdown removes the handler.
      GlobalScopeNodeSelectionManager.ScopeNodeSelectionRequested += SelectNode;

      // Wraps MMC's selection data so the hosted control sees IMmcSelectionData; the new property
      // hides the base one.
      SelectionData = new SelectionDataAdapter( base.SelectionData );
      // Sets every backing delegate to a do-nothing action, so the callbacks can invoke them
      // without null checks.
      DropEventSubscriptions();
    }

    #region IMmcControlHost implementation

    public new IMmcSelectionData SelectionData { get; private set; }

    public event Action Showing {
      add { _showing += value; }
      remove { _showing -= value; }
    }

    public event Action Hiding {
      add { _hiding += value; }
      remove { _hiding -= value; }
    }

    public event Action Destroying {
      add { _destroying += value; }
      remove { _destroying -= value; }
    }

    public event Action Saving {
      add { _saving += value; }
      remove { _saving -= value; }
    }

    /// <summary>
    /// Used both by the hosted control and as the handler for global selection requests.
    /// </summary>
    public void SelectNode( ScopeNode scopeNode ) {
      SelectScopeNode( scopeNode );
    }

    /// <summary>
    /// The caller's action is stored as wrapped by Weak.Action.
    /// </summary>
    public void SubscribeOnRefreshing( Action action ) {
      _refreshing += Weak.Action( action );

      // Ensure that this handler is subscribed only once.
      ScopeNodeServices.Refreshing -= SetupResultPaneAfterPreviousErrorAndRefresh;
      // Removing a handler that is not attached does nothing, so this pair also works on the first
      // call.
      ScopeNodeServices.Refreshing += SetupResultPaneAfterPreviousErrorAndRefresh;
    }

    #endregion

    /// <summary>
    /// Raises Saving, then returns the shared buffer, because the view keeps no custom data of its
    /// own.
    /// </summary>
    protected override byte[] OnSaveCustomData( SyncStatus status ) {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded( () => _saving() );

      return Constants.EmptyCustomData;
    }

    protected override void OnShow() {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded( () => _showing() );
    }

    protected override void OnHide() {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded( () => _hiding() );
    }

    /// <summary>
    /// A healthy pane gets MMC's normal refresh, while a failed one is rebuilt. Refreshing
    /// subscribers are notified in both cases.
    /// </summary>
    protected override void OnRefresh( AsyncStatus status ) {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded(
        () => {
          if ( _resultPaneCreatedSuccessfully ) {
            base.OnRefresh( status );
          }
          else {
            SetupResultPane();
          }
          _refreshing();
        } );
    }

    /// <summary>
    /// The host's own delegates are reset after the guarded block, which drops the handlers the
    /// control added.
    /// </summary>
    protected override void OnShutdown( SyncStatus status ) {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded(
        () => {
          _destroying();

          // Stop listening for user requests for scope node selection.
          GlobalScopeNodeSelectionManager.ScopeNodeSelectionRequested -= SelectNode;
          // This removes the handler that SubscribeOnRefreshing attached to the node.
          ScopeNodeServices.Refreshing -= SetupResultPaneAfterPreviousErrorAndRefresh;
        } );
      DropEventSubscriptions();
    }

    /// <summary>
    /// The readiness signal fires only after the pane, real or placeholder, is in place.
    /// </summary>
    protected override void OnInitialize( AsyncStatus status ) {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded(
        () => {
          Control.Dock = DockStyle.Fill;
          SetupResultPane();
          MmcResultPaneReadinessSignaller.SignalMmcResultPaneReady();
        } );
    }

    private void SetupResultPane() {
      // If building throws, the second lambda supplies an empty ResultPaneHolder, and the flag
      // stays false.
      var resultPaneControl = ExceptionHandling.CriticalExceptionSafeHandle<Control>(
        () => {
          // The cast throws if the node is not an IControlFactory, and that failure also leads to
          // the placeholder.
          var controlFactory = (IControlFactory)ScopeNode;
          var control = controlFactory.CreateControl( this );
          // Set only after CreateControl returns, so a throw leaves it false for a later retry.
          _resultPaneCreatedSuccessfully = true;
          return control;
        },
        _ => new ResultPaneHolder() );
      SetResultPaneControl( resultPaneControl );
    }

    /// <summary>
    /// Runs when the node raises Refreshing, so a node refresh rebuilds a failed pane in this view
    /// and notifies subscribers.
    /// </summary>
    private void SetupResultPaneAfterPreviousErrorAndRefresh() {
      ScopeNodeServices.ConsoleShutdownLock.ExecuteGuarded(
        () => {
          if ( !_resultPaneCreatedSuccessfully ) {
            SetupResultPane();
          }
          _refreshing();
        } );
    }

    /// <summary>
    /// SuspendLayout and ResumeLayout bracket the swap so that it lays out once. Clear removes the
    /// previous pane, whether the placeholder or an earlier control.
    /// </summary>
    private void SetResultPaneControl( Control resultPaneControl ) {
      Control.SuspendLayout();

      Control.Dock = DockStyle.Fill;
      resultPaneControl.Dock = DockStyle.Fill;

      Control.Controls.Clear();
      Control.Controls.Add( resultPaneControl );

      Control.ResumeLayout();
    }

    private void DropEventSubscriptions() {
      _showing = Actions.DoNothing;
      _hiding = Actions.DoNothing;
      _saving = Actions.DoNothing;
      _destroying = Actions.DoNothing;
      _refreshing = Actions.DoNothing;
    }

    /// <summary>
    /// Throws InvalidOperationException when the view's node does not implement IScopeNodeServices.
    /// </summary>
    private IScopeNodeServices ScopeNodeServices {
      get {
        var scopeNodeServices = ScopeNode as IScopeNodeServices;
        return Guard.GetNotNull( scopeNodeServices, () => new InvalidOperationException( "ScopeNode doesn't provide interface IScopeNodeServices." ) );
      }
    }

    #region Instance Fields

    private Action _refreshing;
    private Action _showing;
    private Action _hiding;
    private Action _saving;
    private Action _destroying;

    /// <summary>
    /// False until a control has been built, and never set back to false afterwards.
    /// </summary>
    private bool _resultPaneCreatedSuccessfully;

    #endregion
  }
}
