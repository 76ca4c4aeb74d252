// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
using System.Collections.Generic;

namespace Microsoft.ManagementConsole {
  public class ScopeNode {
    /// <summary>
    /// This stub ignores hideExpandIcon, which in MMC decides whether the node shows an expand
    /// sign.
    /// </summary>
    public ScopeNode( bool hideExpandIcon ) {
    }

    public string DisplayName { get; set; }

    public List<ScopeNode> Children { get; } = new List<ScopeNode>();

    public ViewDescriptionCollection ViewDescriptions { get; } = new ViewDescriptionCollection();

    protected virtual void OnRefresh( AsyncStatus status ) {
    }

    internal void Refresh() {
      OnRefresh( new AsyncStatus() );
    }
  }
}
