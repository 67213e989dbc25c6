using Fennotor.Connections.Uni;

namespace CyteDex.GUI
{
    public class TransImportGUI
    {
        public IUniConnectionInfo ConnectionInfo { get; set; }
        public TransImport TransImport { get; set; }

        public TransImportGUI(IUniConnectionInfo connectionInfo, TransImport transImport)
        {
            ConnectionInfo = connectionInfo;
            TransImport = transImport;
        }

        /// <summary>
        /// Blocks until the window closes.
        /// </summary>
        public void Show()
        {
            var f = new MainWindow { TransImport = TransImport };
            f.ShowDialog();
        }
    }
}
