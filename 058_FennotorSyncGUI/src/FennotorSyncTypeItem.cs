/*
 * Pairs a sync type ID with its description text.
 */
namespace Fennotor.Sync.GUI
{
    public class FennotorSyncTypeItem
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
