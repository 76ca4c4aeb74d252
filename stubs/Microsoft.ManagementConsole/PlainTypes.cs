// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
namespace Microsoft.ManagementConsole {
  public sealed class ActionsPaneItemCollection {
  }

  public sealed class WritableSharedData {
  }

  public sealed class AsyncStatus {
  }

  public sealed class SyncStatus {
  }
}
