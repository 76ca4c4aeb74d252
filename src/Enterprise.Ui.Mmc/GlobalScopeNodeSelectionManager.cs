/*
 * Process-wide relay: SelectScopeNode raises a static event, and subscribers such as each live
 * MmcControlHost answer it by selecting that node.
 */
using System;
using Enterprise.Common;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  internal static class GlobalScopeNodeSelectionManager {
    internal static event Action<ScopeNode> ScopeNodeSelectionRequested = Actions.DoNothing;

    public static void SelectScopeNode( ScopeNode scopeNode ) {
      ScopeNodeSelectionRequested( scopeNode );
    }
  }
}
