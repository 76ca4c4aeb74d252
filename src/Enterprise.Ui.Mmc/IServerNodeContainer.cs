/*
 * Looks up the scope node that represents a server by name.
 */
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc {
  public interface IServerNodeContainer {
    ScopeNode GetServerNode( string serverName );
  }
}
