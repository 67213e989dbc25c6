/*
 * Adds settable client number, client year, module and submodule identifiers on top of an instance
 * connection.
 */
namespace Fennotor.Interop.UniV3.UserConnections
{
    public interface IClientConnection : IInstanceConnection
    {
        int ClientNo { get; set; }
        int ClientYear { get; set; }
        int ModuleID { get; set; }
        int SubModuleID { get; set; }
    }
}
