/*
 * Event args wrapping one SyncProgress; Progress is set only by the constructor.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncProgressEventArgs : EventArgs
    {
        public SyncProgress Progress { get; private set; }
        public SyncProgressEventArgs(SyncProgress progress)
        {
            Progress = progress;
        }
    }
}
