/*
 * Abstraction over MMC selection data: display text, description, actions pane items, and updating
 * or clearing the current selection.
 */
using System;
using System.Collections.Generic;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  public interface IMmcSelectionData {
    void Clear();

    void Update( Object selectionObject, SelectionMode selectionMode, IEnumerable<Guid> uniqueNodeTypes, WritableSharedData sharedData );

    string DisplayName { get; set; }

    string Description { get; set; }

    ActionsPaneItemCollection ActionsPaneItems { get; }
  }
}
