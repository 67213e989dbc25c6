/*
 * Shows order lines in an Xceed data grid by loading them through DBmgmt into TabsSource and
 * binding that list to the grid. SetOrder is the path that fills the grid: it stores the order
 * number, unbinds the grid, reloads that order's lines and binds them sorted by item number.
 */
using System.Collections.Generic;
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;
using Xceed.Wpf.DataGrid;
using System.ComponentModel;

namespace Fennotor.Timereg.Gui.OrderItem
{
    public partial class MainWindow
    {
        public MainWindow(IUniClientConnection conn)
        {
            InitializeComponent();

            IUniClientConnection connection = conn;
            DataBase = new DBmgmt(connection);

            // A nonzero OrderNumber loads only that order's lines and zero loads all lines; in
            // both cases only TabsSource is filled, not the grid.
            if (OrderNumber != 0)
            {
                addItemsFromDbToObject(true);
            }
            else {
                addItemsFromDbToObject(false);
            }
        }
        private readonly DBmgmt DataBase;

       
        List<tabsInfoItem> TabsSource;
        readonly BackgroundWorker FindItemsUpdateTask = new BackgroundWorker();

        public int OrderNumber { get; set; }
        /// <summary>
        /// True loads the lines of OrderNumber and false loads all lines; the fetched list replaces
        /// TabsSource.
        /// </summary>
        private void addItemsFromDbToObject(bool selection)
        {
            TabsSource = new List<tabsInfoItem>();

            if (selection)
            {
                TabsSource = DataBase.getDataReferedToAnOrder(OrderNumber);
            }
            else
            {
                TabsSource = DataBase.getAllData();
            }
        }

        private void addItemsToGrid() 
        {
            if (GridObject != null) {
                GridObject.IsEnabled = true;
                GridObject.ItemsSource = new DataGridCollectionView(TabsSource);
                // "ItemNr" must match the tabsInfoItem property name for this sort to take effect.
                GridObject.Items.SortDescriptions.Add(new SortDescription("ItemNr", ListSortDirection.Ascending));
            }
            else
                MessageBox.Show("Error: The xceed grid is null");
        }

        public void SetOrder(int ordernr)
        {
            OrderNumber = ordernr;

            // Unbinding first means the grid never shows the previous order while the new lines
            // load.
            Clear();
            addItemsFromDbToObject(true);
            addItemsToGrid();
        }

        public void Clear() {
            GridObject.ItemsSource = null;
        }
    }
}
