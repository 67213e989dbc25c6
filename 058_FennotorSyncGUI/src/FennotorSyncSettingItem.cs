/*
 * Plain data holder for one sync setting as listed and edited in the GUI. The edit dialog's view
 * model reads and writes its ConnectionInfo directly.
 */
using System;

namespace Fennotor.Sync.GUI
{
    using Fennotor.Timereg.Data.UniT;

    public class FennotorSyncSettingItem
    {
        public bool Enabled { get; set; }

        public int Type { get; set; }

        public string TypeName { get; set; }

        public string Status { get; set; }

        public string RunBy { get; set; }

        public DateTime? LastCompleted { get; set; }

        public string InstanceName { get; set; }

        public int ClientNo { get; set; }

        public string ConnectionInfo { get; set; }

        public SyncSetting SyncSetting { get; set; }
    }
}
