/*
 * Scope node whose single default view is an MmcControlHost, and that host calls back into
 * CreateControl to get the subclass's control. A failure while building is shown through the error
 * presenter, then rethrown as a plain exception that carries only the original's text. Refreshing
 * the node runs MMC's base refresh and then raises Refreshing, which hosts use to retry a failed
 * pane.
 */
using System;
using System.Windows.Forms;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// Base class for a scope node that hosts a WinForms user control.
  /// </summary>
  public abstract class MmcScopeNode :
    ScopeNode,
    IScopeNode,
    IScopeNodeServices,
    IControlFactory {
    private readonly IGeneralErrorPresenter _errorPresenter;

    /// <summary>
    /// hideExpandIcon is passed straight to the ScopeNode base and defaults to true.
    /// </summary>
    protected MmcScopeNode( IGeneralErrorPresenter errorPresenter, IGuard consoleShutdownLock, bool hideExpandIcon = true )
      : base( hideExpandIcon ) {
      _errorPresenter = errorPresenter;
      ConsoleShutdownLock = consoleShutdownLock;

      // ResultPaneHolder is the initial control type, and MmcControlHost replaces it with the real
      // control.
      var formViewDescription = new FormViewDescription( typeof( ResultPaneHolder ) ) {
        ViewType = typeof( MmcControlHost ),
        DisplayName = "DisplayName"
      };
      ViewDescriptions.Add( formViewDescription );
      // Makes this form view the one MMC shows for the node.
      ViewDescriptions.DefaultIndex = 0;
    }

    #region IScopeNode implementation

    /// <summary>
    /// Starts with a do-nothing handler so OnRefresh can raise it without a null check.
    /// </summary>
    public event Action Refreshing = Actions.DoNothing;

    public string HelpTopicId { get; protected set; }
    public IGuard ConsoleShutdownLock { get; private set; }

    public void SelectByAllViews() {
      GlobalScopeNodeSelectionManager.SelectScopeNode( this );
    }

    #endregion

    #region IControlFactory Members

    public Control CreateControl( IMmcControlHost mmcControlHost ) {
      try {
        return CreateInnerControl( mmcControlHost );
      }
      catch ( Exception exception ) {
        _errorPresenter.PresentError( exception );

        // The thrown exception holds the original only as a string from ToString, including its
        // stack trace text.
        throw ExceptionConverter.ConvertToMmcSerializationSafeException( exception );
      }
    }

    #endregion

    protected override void OnRefresh( AsyncStatus status ) {
      base.OnRefresh( status );
      // Raised after MMC's own refresh, so hosts rebuild or notify against the refreshed node.
      Refreshing();
    }

    protected abstract Control CreateInnerControl( IMmcControlHost mmcControlHost );
  }
}
