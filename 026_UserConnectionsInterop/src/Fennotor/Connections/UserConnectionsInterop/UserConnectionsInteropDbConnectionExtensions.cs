/*
 * Extends connection info with a method that builds a US object from it, then passes that object
 * to ConnectionHelper to get a client connection.
 */
using Fennotor.Connections.Uni;
using Fennotor.Connections.USInterop;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Connections.UserConnectionsInterop;

public static class UserConnectionsInteropDbConnectionExtensions
{
    public static IUniClientConnection CreateUniClientConnection(this IUniConnectionInfo uniConnectionInfo)
    {
        var US = uniConnectionInfo.CreateUS();
        return ConnectionHelper.CreateUniClientConnectionFromUS(US, null);
    }
}
