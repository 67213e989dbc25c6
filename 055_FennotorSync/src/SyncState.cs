/*
 * Lifecycle states; SyncManager starts Idle, then sets Running and Completed.
 */
namespace Fennotor.Sync
{
    public enum SyncState
    {
        Idle = 0,
        Running = 1,
        Completed = 2,
        Failed = 3
    }
}
