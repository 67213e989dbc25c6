/*
 * Holds the last completion time that GetStatus reads and SetStatus writes.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncSettingStatus
    {
        public DateTime? LastCompleted { get; set; }
    }
}
