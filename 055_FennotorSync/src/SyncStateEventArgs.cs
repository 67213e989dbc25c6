/*
 * Event data for a state change with the client number and year. The constructor sets the state,
 * client and background path, while SyncTrayWinCaption stays null because its private setter is
 * never called.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncStateEventArgs : EventArgs
    {
        public SyncState State { get; set; }
        public int ClientNo { get; set; }
        public int ClientYear { get; set; }
        public string SyncTrayBgImagePath { get; private set; }
        public string SyncTrayWinCaption { get; private set; }

        public SyncStateEventArgs(SyncState state, int clientNo, int clientYear)
        {
            State = state;
            ClientNo = clientNo;
            ClientYear = clientYear;
            SyncTrayBgImagePath = "SyncStateEventArgs.cs";
        }
    }
}
