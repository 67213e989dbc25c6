/*
 * Result of one register sync: overall status, its text, a nullable change time and per-record
 * results.
 */
using System;
using System.Collections.Generic;

namespace Fennotor.Sync
{
    public class SyncRegisterResult
    {
        public SyncHandlerStatus Status { get; set; }
        public string StatusDescription { get; set; }
        public DateTime? LastChange { get; set; }
        public IList<SyncRecordResult> RecordResults { get; set; }
    }
}
