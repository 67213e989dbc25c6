/*
 * Exposes a read-write ConnectionInfo string and a read-only UserControl.
 */
namespace Fennotor.Sync.GUI
{
    public interface IFennotorSyncConnectionSettings
    {
        string ConnectionInfo { get; set; }
        System.Windows.Controls.UserControl Control { get; }
    }
}
