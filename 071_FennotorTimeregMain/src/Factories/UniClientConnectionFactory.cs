/*
 * Registered explicitly as the IFactory<IUniClientConnection> singleton, so the generic fallback
 * factory is not used for this type. Each Create asks the connection info for a new client
 * connection.
 */
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Connections.Uni;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.Main.Factories
{
    public class UniClientConnectionFactory : IFactory<IUniClientConnection>
    {
        private readonly IUniConnectionInfo uniConnectionInfo;

        public UniClientConnectionFactory(IUniConnectionInfo uniConnectionInfo)
        {
            this.uniConnectionInfo = uniConnectionInfo;
        }

        public IUniClientConnection Create()
        {
            return uniConnectionInfo.CreateUniClientConnection();
        }
    }
}
