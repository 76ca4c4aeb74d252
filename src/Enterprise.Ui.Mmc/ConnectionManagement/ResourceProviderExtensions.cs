/*
 * Formats the provider's server deletion text with the server name through String.Format, so that
 * text needs a {0} slot: "Disconnect server {0}?" with "alpha" becomes "Disconnect server alpha?".
 */
using System;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.ConnectionManagement {
  public static class ResourceProviderExtensions {
    public static string GetString_Server_DeletionConfirmation( this IResourceProvider resourceProvider, string serverName ) {
      return String.Format( resourceProvider.GetString( "Server_DeletionConfirmation" ), serverName );
    }
  }
}
