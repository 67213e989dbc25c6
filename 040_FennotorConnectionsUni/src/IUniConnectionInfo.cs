namespace Fennotor.Connections.Uni
{
    /// <summary>
    /// The server settings together with the client, year, module and user to work as.
    /// </summary>
    public interface IUniConnectionInfo : IConnectionInfo, IUniClientInfo
    {
    }
}
