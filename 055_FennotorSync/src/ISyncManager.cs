/*
 * Contract for a sync over one client connection. Callers list the register types with
 * GetSupportedSyncHandlerTypes, get a handler per type, and run Sync or SyncEverything while
 * listening to state, status, progress and message events. The setting provider supplies locking
 * and per-register status. ClientNo and ClientYear are read-only, while the connection is
 * settable.
 */
using Fennotor.Common.Utils.MSLog;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync
{
    public interface ISyncManager
    {
        ISyncSettingProvider SettingProvider { get; set; }

        event EventHandler StateChanged;
        event EventHandler<SyncStatusEventArgs> StatusChanged;
        event EventHandler<SyncProgressEventArgs> Progress;
        event EventHandler<SyncMessageEventArgs> Message;

        string Name { get; }
        string Description { get; }
        IUniClientConnection Connection { get; set; }
        string ConnectionInfo { get; set; }
        int ClientNo { get;}
        int ClientYear { get; }
        IMSLogWriter MSLog { get; set; }
        int[] GetSupportedSyncHandlerTypes();
        ISyncHandler GetSyncRegisterHandler(int type);
        SyncState State { get;  }
        string SyncTrayBgImagePath { get; }
        string SyncTrayWinCaption { get; }

        SyncResult Sync(IEnumerable<int> types);
        SyncResult SyncEverything();

        bool DisableAllHandlersinThisSession { get; set; }
        int ImportSourceRef { get; set; }
    }
}
