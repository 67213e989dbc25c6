/*
 * Decodes the single startup argument into payroll update settings, builds a payroll client
 * connection from them and shows the payroll update window. The argument is Base64 text of
 * AES-encrypted UTF-8 XML. A COM helper builds a connection string, which the connection helper
 * turns into the connection.
 */
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.ObjectExtensions;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.UserInterfaces.Payrolls;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace ZalvoMex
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
                // Only the first argument is read. It is Base64-decoded, then AES-decrypted with a
                // 256-bit key size and the class passphrase.
                var bytes = CryptoUtils.DecryptAES(Convert.FromBase64String(e.Args[0]), PayrollUpdateArgs.Passphrase, 256);
                var connectionInfo = SerializeUtils.FromXmlString<PayrollUpdateArgs>(Encoding.UTF8.GetString(bytes));
                var connInfo = connectionInfo.ConnectionInfo;

                // The COM object is found by ProgID and called through dynamic, so its member
                // names are checked only at run time.
                dynamic usConn = Activator.CreateInstance(Type.GetTypeFromProgID("BComHelpLib.UsConn"));
                var connectionString = usConn.CreateUS_ByInfo(connInfo.DataSource, connInfo.UserID, connInfo.Password, (int)UniClientType.Payroll, connInfo.ClientNo, connInfo.ClientYear, connInfo.UniUserID, 0);
                dynamic usConnHelper = ConnectionHelper.CreateUniClientConnectionFromUS(connectionString);

                // This is set before the payroll window is created.
                XceedDataGridLicense.Install();

                IUniClientConnection conn = usConnHelper;
                PayrollUpdateMain main = new PayrollUpdateMain() { Connection = conn };

                if (connectionInfo.Employees.Length > 0)
                {
                    // Employees is a comma-separated id list, so "12,40" gives 12 and 40. Each
                    // To<int> conversion runs only when ToArray enumerates the query.
                    var employees = connectionInfo.Employees.Split(',').Select(x => x.To<int>());
                    var parameters = new PayrollUpdateParameters()
                    {
                        SelectedEmployees = employees.ToArray()
                    };
                    main.Show(parameters);
                }
                else
                {
                    // An empty employee list passes null rather than an empty selection.
                    main.Show(null);
                }
            }

            // This runs even when no argument was given, so a launch without one just exits.
            Shutdown();
        }
    }
}
