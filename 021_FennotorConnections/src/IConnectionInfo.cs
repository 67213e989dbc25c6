/*
 * Server name and login details used to build a connection string.
 */
namespace Fennotor.Connections
{
    public interface IConnectionInfo
    {
        string DataSource { get; }
        string Password { get; }
        string UserId { get; }
    }
}
