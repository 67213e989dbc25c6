/*
 * Show opens MainWindow modally and hands it the assigned connection and importer. It blocks until
 * that window closes.
 */
using Fennotor.Common.Utils.WPF;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;

namespace EvmeRio.GUI
{
    public class TransImportDataGUI
    {
        public IUniClientConnection Connection { get; set; }
        public DataImporter TransImportData { get; set; }     



        public void Show()
        {
            

            var f = new MainWindow { Connection = Connection, TransImport = TransImportData };
            f.ShowDialog();
        }

    }
}
