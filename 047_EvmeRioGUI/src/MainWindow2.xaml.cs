/*
 * Loads import-data rows over Connection into a DataTable and binds its default view to the grid,
 * both when the window loads and on each button1 click. Double-clicking a row opens a
 * DetailsWindow for that row's ID. Connection must be set before the window loads, because loading
 * runs the query straight away.
 */
using EvmeRio;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;

namespace EvmeRio.GUI
{
    /// <summary>
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    public partial class MainWindow2 : Window
    {
        public Fennotor.Interop.UniV3.UserConnections.IUniClientConnection Connection { get; set; }

        private DataTable dt;

        public MainWindow2()
        {

            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

            this.InitializeComponent();
        }

        private void loadData()
        {

            dt = Connection.ExecuteDataTable(@"select ID, Status, Description, CreatedDate, ImportedDate, ExternalID from t..Import_Data");
            


        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            loadData();
            this.MainDataGrid.ItemsSource = dt.DefaultView;
        }

        void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {

            DataGridControl dg = sender as DataGridControl;
            if (dg.CurrentItem != null)
            {
                dg.GetContainerFromItem(dg.CurrentItem);

                // The query returns this column as ID. The lookup by "Id" still finds it because
                // DataTable column lookups fall back to a case-insensitive match.
                int rowId = Convert.ToInt32(((DataRowView)dg.CurrentItem)["Id"]);

                var details = new DetailsWindow { Title = rowId.ToString(), Connection = Connection, RowID = rowId };
                details.LoadData();
                details.Show();
            }

            // This is set even when no row is current, so a double-click stops routing either way.
            e.Handled = true;

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loadData();
            this.MainDataGrid.ItemsSource = dt.DefaultView;
        }
    }
}
