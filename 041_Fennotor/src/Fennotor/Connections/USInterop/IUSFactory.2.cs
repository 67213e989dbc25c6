using Fennotor.Connections.Uni;

namespace Fennotor.Connections.USInterop
{
    /// <summary>
    /// Factory contract that also exposes client info via IUniClientInfo.
    /// </summary>
    public interface IUSFactory : IUniClientInfo
    {
        /// <summary>
        /// Returns an untyped object; callers must cast it themselves.
        /// </summary>
        object CreateUS();
    }
}
