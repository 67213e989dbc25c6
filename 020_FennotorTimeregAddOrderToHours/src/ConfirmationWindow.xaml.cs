/*
 * Shows the records now attached to the new order and lets the user open that order through a COM
 * object. The window's size and position are restored from per-user settings stored as XML, and
 * they are saved back when the window closes. NumberSerie is a bindable list of number-series
 * names, read from a table filtered by fixed group and register IDs.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Data.SqlClient;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using System.Linq;

namespace Fennotor.Timereg.AddOrderToHours
{
    public partial class ConfirmationWindow : Window
    {
        readonly IUniClientConnection Connection;
        private readonly List<int> HoursIds;
        private readonly int OrdreNr;

        protected GSSetting gsMainWindowPreferences;

        dynamic Uniopenorder;
        protected GSRoot UserGS;
        protected GSCategory WinGSC;

        public ConfirmationWindow(IUniClientConnection conn, List<int> hoursIds, int ordrenr)
        {
            Connection = conn;
            HoursIds = hoursIds;
            OrdreNr = ordrenr;
            this.InitializeComponent();
            LabelOrdre.Content = $"Disse timene er lagt på ordre " + ordrenr;
            //LoadWindowPreferences
            {
                // The same gsMainWindowPreferences setting is read here and written again in
                // Window_Closing.
                UserGS = new GSRoot(Connection, true, true);
                WinGSC = UserGS["AddOrderToHours_ListHours"];
                gsMainWindowPreferences = WinGSC["WindowPreferences"];

                WindowPreferences winpref = gsMainWindowPreferences.Get(String.Empty)
                    .FromXmlString<WindowPreferences>();
                // When no stored preferences parse into an object, the window keeps its XAML size
                // and position.
                if (winpref != null)
                    winpref.Apply(this);
            }
        }

        private void ListBoxHours_Loaded(object sender, RoutedEventArgs e)
        {
            string hourslistwithcommas = string.Join(",", HoursIds.ToArray());
            // The IN list is rebuilt from the same IDs that AddOrder used.
            string sqlw = $"SELECT amount, tl_employeeRef, Date FROM ty..TransMain WHERE id IN ({hourslistwithcommas})";

            using (SqlDataReader r = Connection.ExecuteReader(sqlw))
            {
                while (r.Read())
                {
                    // The direct cast needs a non-null Date; AddOrder's validation rejected
                    // records without one.
                    DateTime d = (DateTime)r["Date"];
                    String s = d.ToShortDateString();
                    ListBoxItem txt = new ListBoxItem()
                    {
                        Content = $"Ansatt {r["tl_employeeRef"]} : {r["amount"]} timer, {s}"
                    };
                    ListBoxHours.Items.Add(txt);
                }
            }
        }

        private void OpenOrdre_Click(object sender, RoutedEventArgs e)
        {
            // The COM object is kept in a field so it outlives this handler.
            Uniopenorder = Activator.CreateInstance(Type.GetTypeFromProgID("uFaktLib.uFakt"));
            Uniopenorder.US = Connection.US;

            Uniopenorder.SetCurrent(OrdreNr);
            Uniopenorder.activateex("ordre", false);
            (sender as Button).Visibility = Visibility.Hidden;
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Captures the window's current placement, which is then stored as XML.
            WindowPreferences winpref = new WindowPreferences(this);
            winpref.Store(this);
            gsMainWindowPreferences.Set(winpref.ToXmlString());
        }

    }
    class NumberSerie : System.Collections.ObjectModel.ObservableCollection<string>
    {
        public NumberSerie(IUniClientConnection conn)
        {
            try
            {

                string sqlcommand = $"SELECT id, Navn FROM c..nrserie WHERE gruppeID = 2 AND registerID = 4";

                using (SqlDataReader r = conn.ExecuteReader(sqlcommand))
                {
                    while (r.Read())
                    {
                        // A null name is added as an empty string, and items keep the order in
                        // which the reader returns them.
                        string nrname = r["Navn"]?.ToString() ?? "";

                        Add(nrname);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure, any names already read stay in the collection.
                System.Windows.MessageBox.Show("NumberSerie \n" + e.Message);
            }
        }
    }
}
