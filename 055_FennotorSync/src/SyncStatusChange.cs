/*
 * Data-contract form of a status change, serialized with its change kind and status snapshot; it
 * is the argument of the StatusChanged callback.
 */
using System.Runtime.Serialization;

namespace Fennotor.Sync
{
    [DataContract]
    public class SyncStatusChange
    {
        [DataMember]
        public SyncStatusChangeType Change { get; set; }
        [DataMember]
        public SyncStatus Status { get; set; }
        public SyncStatusChange(SyncStatusChangeType change, SyncStatus status)
        {
            Change = change;
            Status = status;
        }
    }
}
