// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
using System;

namespace Microsoft.ManagementConsole {
  /// <summary>
  /// What a view tells the host about its selection; kept so that the host can read it back.
  /// </summary>
  public sealed class SelectionData {
    public string DisplayName { get; set; }

    public string Description { get; set; }

    public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();

    public object SelectionObject { get; private set; }

    public bool MultiSelection { get; private set; }

    public Guid[] NodeTypes { get; private set; }

    public WritableSharedData SharedData { get; private set; }

    public void Clear() {
      DisplayName = null;
      Description = null;
      Update( null, false, null, null );
    }

    public void Update( object selectionObject, bool multiSelection, Guid[] nodeTypes, WritableSharedData sharedData ) {
      SelectionObject = selectionObject;
      MultiSelection = multiSelection;
      NodeTypes = nodeTypes;
      SharedData = sharedData;
    }
  }
}
