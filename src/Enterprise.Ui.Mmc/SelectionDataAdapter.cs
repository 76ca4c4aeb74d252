/*
 * Adapts MMC's SelectionData to IMmcSelectionData by forwarding each member, so hosted controls
 * depend on the interface instead of the console type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  public sealed class SelectionDataAdapter :
    IMmcSelectionData {
    private readonly SelectionData _adaptedSelectionData;

    /// <summary>
    /// Rejects null, so every forwarding member has a target.
    /// </summary>
    public SelectionDataAdapter( SelectionData adaptedSelectionData ) {
      _adaptedSelectionData = Guard.GetNotNull( adaptedSelectionData, "adaptedSelectionData" );
    }

    public string DisplayName {
      get {
        return _adaptedSelectionData.DisplayName;
      }
      set {
        _adaptedSelectionData.DisplayName = value;
      }
    }

    public string Description {
      get {
        return _adaptedSelectionData.Description;
      }
      set {
        _adaptedSelectionData.Description = value;
      }
    }

    /// <summary>
    /// Returns MMC's own collection, so items added through it go straight to the actions pane.
    /// </summary>
    public ActionsPaneItemCollection ActionsPaneItems {
      get {
        return _adaptedSelectionData.ActionsPaneItems;
      }
    }

    public void Clear() {
      _adaptedSelectionData.Clear();
    }

    public void Update( Object selectionObject, SelectionMode selectionMode, IEnumerable<Guid> uniqueNodeTypes, WritableSharedData sharedData ) {
      // Maps SelectionMode to MMC's multi-selection flag, with Multi giving true and Single giving
      // false. The node types are copied into an array, and a null sequence makes ToArray throw
      // ArgumentNullException.
      _adaptedSelectionData.Update( selectionObject, selectionMode == SelectionMode.Multi, uniqueNodeTypes.ToArray(), sharedData );
    }
  }
}
