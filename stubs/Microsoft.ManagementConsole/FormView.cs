// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
using System.Windows.Forms;
using Console = Microsoft.ManagementConsole.Advanced.Console;

namespace Microsoft.ManagementConsole {
  /// <summary>
  /// A view of the result pane; the stand-in's <see cref="Console" /> creates, drives and shuts it down.
  /// </summary>
  public class FormView {
    private Console _console;

    public ScopeNode ScopeNode { get; private set; }

    public Control Control { get; private set; }

    public SelectionData SelectionData { get; } = new SelectionData();

    public void SelectScopeNode( ScopeNode scopeNode ) {
      _console.SelectScopeNode( scopeNode );
    }

    protected virtual void OnInitialize( AsyncStatus status ) {
    }

    protected virtual void OnShow() {
    }

    protected virtual void OnHide() {
    }

    protected virtual void OnRefresh( AsyncStatus status ) {
    }

    protected virtual void OnShutdown( SyncStatus status ) {
    }

    protected virtual byte[] OnSaveCustomData( SyncStatus status ) {
      return null;
    }

    #region called by the host

    internal void Initialize( Console console, ScopeNode scopeNode, Control control ) {
      _console = console;
      ScopeNode = scopeNode;
      Control = control;
      OnInitialize( new AsyncStatus() );
      OnShow();
    }

    internal void Refresh() {
      OnRefresh( new AsyncStatus() );
    }

    internal byte[] Save() {
      return OnSaveCustomData( new SyncStatus() );
    }

    internal void Shutdown() {
      OnHide();
      OnShutdown( new SyncStatus() );
    }

    #endregion
  }
}
