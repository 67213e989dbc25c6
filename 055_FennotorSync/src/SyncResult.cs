/*
 * Collects register sync results in a dictionary keyed by an int.
 */
using System.Collections.Generic;

namespace Fennotor.Sync
{
    public class SyncResult
    {
        public IDictionary<int, SyncRegisterResult> RegisterResults { get; set; }
    }
}
