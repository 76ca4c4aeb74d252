using System;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  public interface IMmcControlHost {
    /// <summary>
    /// Gets the selection data.
    /// </summary>
    /// <value>
    /// The selection data.
    /// </value>
    IMmcSelectionData SelectionData { get; }

    /// <summary>
    /// MmcControlHost raises these events while holding the scope node's ConsoleShutdownLock.
    /// </summary>
    event Action Showing;
    event Action Hiding;

    // The Destroying event APPEARS to be emitted by MMC even /after/ the control has been disposed and destroyed, so its content
    // SHOULD NOT be used in the EventHandler.
    event Action Destroying;

    event Action Saving;

    /// <summary>
    /// Actions run after each refresh of the view or scope node. No method is offered to
    /// unsubscribe.
    /// </summary>
    void SubscribeOnRefreshing( Action action );
    void SelectNode( ScopeNode scopeNode );
  }
}
