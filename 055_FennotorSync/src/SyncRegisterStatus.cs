/*
 * Register state read and saved by SyncSettingProvider's register status methods.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncRegisterStatus
    {
        public DateTime? LastChange { get; set; }
        public SyncFailedRecord[] FailedRecords { get; set; }
    }
}
