/*
 * Lock-failure exception whose message is "Unable to get lock for Sync: " followed by the
 * description.
 */
namespace Fennotor.Sync
{
    public class NoLockSyncException : SyncException
    {
        public NoLockSyncException(string description)
            :
                base(
                    string.Format(
                        "Unable to get lock for Sync: {0}", description), null) { }
    }
}
