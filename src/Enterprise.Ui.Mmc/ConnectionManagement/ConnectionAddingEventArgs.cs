/*
 * Event data naming a server about to be connected; as a CancelEventArgs, it lets a handler veto
 * the addition by setting Cancel.
 */
using System.ComponentModel;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc.ConnectionManagement {
  public sealed class ConnectionAddingEventArgs :
    CancelEventArgs {
    public ConnectionAddingEventArgs( string serverName ) {
      ServerName = Guard.GetNotNull( serverName, "serverName" );
    }

    public string ServerName { get; private set; }
  }
}
