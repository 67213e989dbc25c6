/*
 * Read-only view of which Uni client, year, module and user apply.
 */
namespace Fennotor.Connections.Uni
{
    public interface IUniClientInfo
    {
        int ClientNo { get; }
        int ClientYear { get; }
        int ModuleId { get; }
        int UniUserId { get; }
    }
}
