/*
 * Settable holder for a sync state, tray image and caption, client number and year, and user
 * identity.
 */
namespace Fennotor.Sync
{
    public class SyncStateInfo
    {
        public SyncState State { get; set; }
        public string SyncTrayBgImagePath { get; set; }
        public string SyncTrayWinCaption { get; set; }
        public int ClientNo { get; set; }
        public int ClientYear { get; set; }
        public string UserDomainName { get; set; }
        public string UserName { get; set; }
    }
}
