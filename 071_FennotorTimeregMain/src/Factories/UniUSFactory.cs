/*
 * Returns the object produced by the connection info as dynamic, so member calls on it are bound
 * only at runtime, without compile-time checks.
 */
using Fennotor.Connections.Uni;
using Fennotor.Connections.USInterop;

namespace Fennotor.Timereg.Main.Factories
{
    public class UniUSFactory : IUniUSFactory
    {
        private readonly IUniConnectionInfo uniConnectionInfo;

        public UniUSFactory(IUniConnectionInfo uniConnectionInfo)
        {
            this.uniConnectionInfo = uniConnectionInfo;
        }

        public dynamic CreateUniUS()
        {
            return uniConnectionInfo.CreateUS();
        }
    }
}
