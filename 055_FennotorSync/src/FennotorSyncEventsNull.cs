/*
 * All four IFennotorSyncEvents callbacks have empty bodies, so this sink accepts every
 * notification and discards it.
 */
using System;

namespace Fennotor.Sync
{
    public class FennotorSyncEventsNull : IFennotorSyncEvents
    {
        public void StateChanged(SyncStateInfo stateInfo)
        {
        }

        public void StatusChanged(SyncStatusChange statusChange)
        {
        }

        public void Progress(SyncProgress progress)
        {
        }

        public void Message(string message)
        {
        }
    }
}
