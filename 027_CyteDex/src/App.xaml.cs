/*
 * Starts the app by building a Uni connection and a filter list, handing both to TransImport and
 * opening TransImportGUI on them. With a launch argument, the connection details and one filter
 * come from encrypted XML in that argument; otherwise the user logs in, picks a client, and a
 * fixed status filter applies. Any failure during setup appears in a message box.
 */
using Fennotor.Common.Utils;
using Fennotor.Connections.Uni;
using CyteDex;
using CyteDex.GUI;
using Fennotor.Login.UniV3;
using System;
using System.Text;
using System.Windows;
namespace CyteDex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                IUniConnectionInfo connection;
                string[] where;
                if (e.Args.Length > 0)//TransImportArgs
                {
                    // Decoding runs Base64 to bytes, then AES decryption with the TransImportArgs
                    // passphrase and key size 256, then UTF-8 text into XML deserialization; a
                    // malformed argument throws and lands in the catch.
                    var bytes = CryptoUtils.DecryptAES(Convert.FromBase64String(e.Args[0]), TransImportArgs.EncryptionPassphrase, 256);
                    var args = SerializeUtils.FromXmlString<TransImportArgs>(Encoding.UTF8.GetString(bytes));
                    var connectionInfo = args.ConnectionInfo;
                    connection = new Fennotor.Connections.Uni.UniConnectionInfo(connectionInfo.DataSource, (int)UniDBType.Unidata, connectionInfo.ClientNo, connectionInfo.ClientYear, connectionInfo.UniUserID) { UserId = connectionInfo.UserID, Password = connectionInfo.Password };
                    where = new string[] { args.Where };
                }
                else
                {
                    connection = FennotorUniLogin.Login();
                    connection = FennotorUniLogin.SelectClient(connection, "CyteDex");
                    where = new string[] { "Status IN (0, -1)" };
                }

                var importManager = new TransImport(connection) { Where = where };
                var window = new TransImportGUI(connection, importManager);
                window.Show();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "Something went wrong", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            Shutdown();
        }
    }
}
