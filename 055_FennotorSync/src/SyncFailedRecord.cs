/*
 * Holds one failed-record row of t..SyncFailed: the key, status, text and retry count.
 */
namespace Fennotor.Sync
{
    public class SyncFailedRecord
    {
        public object ID { get; set; }

        public int Status { get; set; }

        public string StatusDescription { get; set; }

        public int RetryCount { get; set; }
    }
}
