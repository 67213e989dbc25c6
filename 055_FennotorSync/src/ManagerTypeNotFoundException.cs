/*
 * Exception for a sync manager type that cannot be resolved or used; the assembly-qualified name
 * it came from is kept in AQN.
 */
using System;

namespace Fennotor.Sync
{
    public class ManagerTypeNotFoundException : SyncException
    {
        public string AQN { get; set; }

        public ManagerTypeNotFoundException(string message, string aqn, Exception innerException = null)
            : base(message, innerException)
        {
            this.AQN = aqn;
        }
    }
}
