/*
 * In-process event data for StatusChanged, pairing the change kind with the SyncStatus snapshot
 * built in SyncManager.OnStatusChanged.
 */
using System;
using System.ServiceModel;

namespace Fennotor.Sync
{
    public class SyncStatusEventArgs : EventArgs
    {
        public SyncStatusChangeType Change { get; set; }
        public SyncStatus SyncStatus { get; set; }
        public SyncStatusEventArgs(SyncStatusChangeType change, SyncStatus status)
        {
            Change = change;
            SyncStatus = status;
        }
    }
}
