/*
 * Startup takes an encrypted first command-line argument and turns it into TransImportArgs:
 * base64, then AES, then UTF-8 XML, then deserialized. The connection info in those arguments
 * builds a COM user object and then a client connection. The DataImporter and the import window
 * share that one connection.
 */
using System;
using System.Windows;
using Fennotor.Common.Utils;
using EvmeRio;
using EvmeRio.GUI;
using Fennotor.Interop.UniV3.UserConnections;
using EvmeRio.Utils;

namespace EvmeRio
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Length > 0)
            {
                string decodedBase64 = e.Args[0];
                // Convert.FromBase64String throws a FormatException if the argument is not valid
                // base64, before decryption starts.
                string decryptedString = System.Text.Encoding.UTF8.GetString(CryptoUtils.DecryptAES(Convert.FromBase64String(decodedBase64), TransImportArgs.EncryptionPassphrase, 256));
                TransImportArgs args = SerializeUtils.FromXmlString<TransImportArgs>(decryptedString);
                UniConnectionInfo cInfo = args.ConnectionInfo;
                dynamic frsUsConn;
                // The boolean result is not checked, so an unregistered ProgID leaves frsUsConn
                // null and the next dynamic call fails at runtime.
                ComUtils.CreateObject("BComHelpLib.UsConn", out frsUsConn);
                dynamic frsUsUser = frsUsConn.CreateUS_ByInfo(cInfo.DataSource, cInfo.UserID, cInfo.Password, 4, cInfo.ClientNo, cInfo.ClientYear, cInfo.UniUserID, 0);
                dynamic conn = ConnectionHelper.CreateUniClientConnectionFromUS(frsUsUser);
                DataImporter transImportData = new DataImporter
                {
                    Connection = (IUniClientConnection)conn
                };
                // The importer's extra filter list gets the Where condition passed in the
                // arguments.
                transImportData.AdditionalFilter.Add(args.Where);
                TransImportDataGUI tid = new TransImportDataGUI
                {
                    Connection = (IUniClientConnection)conn,
                    TransImportData = transImportData
                };
                tid.Show();
            }
            Shutdown();
        }
    }
}
