/*
 * Contract for a set of server connections keyed by server name, with events raised around
 * creating, adding and removing a connection.
 */
using System;
using System.Collections.Generic;

namespace Enterprise.Ui.Mmc.ConnectionManagement {
  public interface IServerConnectionManager {
    IEnumerable<String> ConnectedServers { get; }

    event Action<string> ConnectionAdded;
    event EventHandler<ConnectionAddingEventArgs> ConnectionCreating;
    event Action<string> ConnectionRemoved;

    void CreateConnection();
    void AddConnection( string serverName );
    void RemoveConnection( string serverName );
  }
}
