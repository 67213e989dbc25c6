/*
 * Holds one configured client's connection details for the import loop.
 */
using Fennotor.Connections.Uni;

namespace AldaNor
{
    class ImportClient
    {
        public IUniConnectionInfo connectionInfo { get; set; }
    }
}
