using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Interop.UniV3.UserConnections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Fennotor.Login.UniV3
{
    /// <summary>
    /// Signs the user in through Uni's own login and lets them pick one of the clients in
    /// uniadmin..adm_Client.
    /// </summary>
    public static class FennotorUniLogin
    {
        /// <summary>
        /// Shows Uni's login; the result has the server, SQL login and Uni user but no client yet.
        /// </summary>
        public static IUniConnectionInfo Login()
        {
            var connection = ConnectionHelper.CreateUniClientConnectionFromUniLogin(0, 0, (int)UniDBType.Unidata, 0);
            return new UniConnectionInfo(connection.DataSource, (int)UniDBType.Unidata, connection.ClientNo, connection.ClientYear, connection.UniUserID) { UserId = connection.UserID, Password = connection.Password };
        }

        /// <summary>
        /// Lists each client's latest year and returns the signed-in connection for the chosen one,
        /// or null when the window is closed without a choice.
        /// </summary>
        public static IUniConnectionInfo SelectClient(IUniConnectionInfo connection, string title)
        {
            var clients = new List<UniConnectionInfo>();
            // uniadmin needs no client, so the plain server connection is used: Login's client and year are 0.
            using (var dbcon = ((IConnectionInfo)connection).CreateConnection())
            {
                dbcon.Open();
                using (var reader = dbcon.ExecuteReader("SELECT Number, MAX(Year) AS Year FROM uniadmin..adm_Client GROUP BY Number ORDER BY Number;"))
                    while (reader.Read())
                        clients.Add(new UniConnectionInfo(connection.DataSource, connection.ModuleId, reader.GetInt32(0), reader.GetInt16(1), connection.UniUserId) { UserId = connection.UserId, Password = connection.Password });
            }

            var list = new ListBox { ItemsSource = clients, DisplayMemberPath = "ClientNo" };
            var window = new Window { Title = title, Width = 300, Height = 400, Content = list, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            list.MouseDoubleClick += (s, e) => window.DialogResult = list.SelectedItem != null;
            return window.ShowDialog() == true ? (IUniConnectionInfo)list.SelectedItem : null;
        }
    }
}
