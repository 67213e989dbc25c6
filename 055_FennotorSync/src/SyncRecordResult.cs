/*
 * Outcome of syncing one record: its key, a handler status and descriptive text.
 */
namespace Fennotor.Sync
{
    public class SyncRecordResult
    {
        public object PK { get; set; }
        public SyncHandlerStatus Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
