/*
 * Shows a grid of time-registration rows loaded by ID, lets the user tick which rows to use,
 * creates an order for them and writes its number back onto the rows. The constructor loads the
 * rows through DBmanagement, restores window geometry and grid layout from the user's general
 * settings, and binds the grid; closing stores both again. HoursItemsSelected mirrors the Checked
 * flags and is rebuilt by ItemCheck or replaced by the check-all buttons. GetOrder_Click must
 * succeed before AddOrderNrToRecords_Click does anything, because the latter acts only once
 * NewOrdreNr is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Connections.Uni;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.Orders;
using Xceed.Wpf.DataGrid;
using System.Data.SqlTypes;
using System.Windows.Input;
using System.Windows.Markup;
using Fennotor.Common.Utils.WPF;
using Fennotor.Common.Utils;
using Xceed.Wpf.DataGrid.Settings;
using System.Data.SqlClient;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        readonly IUniClientConnection Connection;

        protected GSSetting gsColumnSelectionPreferences;
        protected GSSetting gsMainWindowPreferences;
        protected GSCategory HoursWithoutOrderWinGSC;
        /// <summary>
        /// The root User Gengral Settings object
        /// </summary>
        protected GSRoot UserGS;

        /// <summary>
        /// The rows loaded at construction; the list itself is never replaced, only its items'
        /// Checked flags change.
        /// </summary>
        readonly List<HourItem> HoursItemsVisible;
        /// <summary>
        /// Rows to act on. It is reassigned rather than edited, so it never alters the visible
        /// list.
        /// </summary>
        List<HourItem> HoursItemsSelected;

        private string NumberSerie;
        /// <summary>
        /// 0 until GetOrder_Click obtains a number; AddOrderNrToRecords_Click does nothing while it
        /// is 0.
        /// </summary>
        private int NewOrdreNr;

        private SettingsRepository GridSettings;


        public List<int> ChosenHours { get; set; }
        public MainWindow(IUniClientConnection connection, List<int> chosenHours)
        {
            InitializeComponent();
            Grid.SelectedItem = null;
            Connection = connection;
            ChosenHours = chosenHours;
            DBmanagement db = GetDbManagement();
            HoursItemsVisible = db.GetHours(ChosenHours);
            // Same reference, not a copy, which matches every item starting checked; ItemCheck and
            // UncheckAll later assign new lists.
            HoursItemsSelected = HoursItemsVisible;

            // User Gengral Settings initialisation
            UserGS = new GSRoot(Connection, true, true);
            HoursWithoutOrderWinGSC = UserGS["HoursWithoutOrderWin_Main"];
            gsMainWindowPreferences = HoursWithoutOrderWinGSC["WindowPreferences"];
            gsColumnSelectionPreferences = HoursWithoutOrderWinGSC["ColumnsSelectionPreferences"];

            // restauration de la géométrie de la - et de ses composants - fenêtre
            WindowPreferences wp = (WindowPreferences)Fennotor.Common.Utils.SerializeUtils.FromXmlString<WindowPreferences>(gsMainWindowPreferences.Get());
            // When FromXmlString yields null, the window keeps the geometry from its XAML.
            if (wp != null)
            {
                wp.Apply(this);
            }

            // restauration des paramètres de la grille
            GetColumnsSelection();

            OrderNrBox.PreviewTextInput += AllowOnlyNumbersAsInput;
            // The grid is bound only after the saved layout has been applied to its columns.
            Grid.ItemsSource = new DataGridCollectionView(HoursItemsVisible);
        }

        private DBmanagement GetDbManagement()
        {
            return new DBmanagement(Connection, ChosenHours);
        }

        /// <summary>
        /// Enregistre les paramètres de la grille (colonnes, tris, groupes, etc...)
        /// </summary>
        private void SaveColumnsSelection()
        {
            GridSettings = new SettingsRepository();
            Grid.SaveUserSettings(GridSettings, UserSettings.All);
            gsColumnSelectionPreferences.Set(Fennotor.Common.Utils.SerializeUtils.ToXmlString<SettingsRepository>(GridSettings));
        }

        /// <summary>
        /// Restores the saved grid layout; if reading or loading it throws, a fixed set of columns
        /// is made visible instead. Either way the Checked column is then forced visible, so rows
        /// can always be ticked.
        /// </summary>
        private void GetColumnsSelection()
        {
            try
            {
                var xmlSave = gsColumnSelectionPreferences.Get();
                SettingsRepository _gridSettings = Fennotor.Common.Utils.SerializeUtils.FromXmlString<SettingsRepository>(xmlSave);
                Grid.LoadUserSettings(_gridSettings, UserSettings.All);
            }
            catch
            {
                foreach (Column column in Grid.Columns)
                {
                    if (column.FieldName == "Checked" || column.FieldName == "InvoiceNr" || column.FieldName == "DocName" || column.FieldName == "Type")
                        column.Visible = true;
                }
            }

            foreach (Column column in Grid.Columns)
            {
                if (column.FieldName == "Checked")
                {
                    column.Visible = true;
                }
            }
        }

        private void QuitButton_Click(
                            object sender,
                            RoutedEventArgs e)
        {
            // Close raises Closing, so Window_Closing calls OnWinClose again and the settings are
            // written a second time.
            OnWinClose();
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnWinClose();
        }

        private void OnWinClose()
        {
            // sauvegarde de la géométrie de la fenêtre
            Fennotor.Common.Utils.WPF.WindowPreferences wp = new WindowPreferences(this);
            wp.Store(this);
            gsMainWindowPreferences.Set(Fennotor.Common.Utils.SerializeUtils.ToXmlString(wp));

            // sauvegarde des paramètres de la grille (Affichages colonnes, tri[s], groupes etc...)
            SaveColumnsSelection();
        }

        private void AllowOnlyNumbersAsInput(object sender, TextCompositionEventArgs e)
        {
            // Cancels the typed text when it ends in a run of non-digits: "7" passes, while "a" is
            // marked handled and never reaches the box.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+$");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void AllowOnlyNumbersAndCommasAsInput(object sender, TextCompositionEventArgs e)
        {
            // Same scheme, but digits, commas, hyphens and spaces are let through.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^-,0-9 ]+$");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void CheckAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in HoursItemsVisible)
            {
                item.Checked = true;
            }
            HoursItemsSelected = HoursItemsVisible;
        }
        private void UncheckAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in HoursItemsVisible)
            {
                item.Checked = false;
            }
            HoursItemsSelected = new List<HourItem>();
        }

        private void GetOrder_Click(object sender, RoutedEventArgs e)
        {            
            // With nothing selected no order is made and OrderNrBox is left unchanged.
            if (HoursItemsSelected.Count == 0)
            {
                return;
            }
            OrderSeries ordrewindow = new OrderSeries(Connection);
            ordrewindow.ShowDialog();
            // Null if the dialog was closed without a valid choice; that value still goes to
            // GetSerie.
            NumberSerie = ordrewindow.NumberSerieChosen;

            // uniSync is a late-bound COM object looked up by ProgID; if Setup returns false no
            // number is taken and NewOrdreNr keeps its previous value.
            dynamic uniSync = Activator.CreateInstance(Type.GetTypeFromProgID("uniSyncLib.uniSync"));
            if (uniSync.Setup(Connection.US))
            {
                // The number taken from the chosen series becomes both the order number and
                // NewOrdreNr, and Release is then called with the same series name.
                int result = uniSync.GetSerie(NumberSerie);
                NewOrdreNr = result;
                uniSync.Release(true, NumberSerie);

                // The order's customer comes from the first selected row; whether all selected
                // rows share it is only checked later, when the number is written back.
                int customernr = HoursItemsSelected.First().CustomerRef;

                //Create order here:
                UniOrder order = new UniOrder(Connection);
                order.Header.Add(new KeyValuePair<string, object>("OrdreNr", result));
                order.Header.Add(new KeyValuePair<string, object>("Kundenr", customernr));
                order.Header.Add(new KeyValuePair<string, object>("Ordredato", DateTime.Today.Date));
                order.Save();

                // uFakt is another late-bound COM object, pointed at the new order through
                // SetCurrent before activateex is called.
                dynamic uFakt = Activator.CreateInstance(Type.GetTypeFromProgID("uFaktLib.uFakt"));
                uFakt.US = Connection.US;
                uFakt.SetCurrent(result);
                uFakt.activateex("ordre", false, false);
            }

            // Shows the number even when Setup failed, in which case it is the previous value or
            // 0.
            OrderNrBox.Text = NewOrdreNr.ToString() ?? "";
        }

        private void ItemCheck(object sender, RoutedEventArgs e)
        {
            // Rebuilds the selection from scratch, in list order, from every visible item's
            // Checked flag.
            HoursItemsSelected = new List<HourItem>();
            foreach (var item in HoursItemsVisible)
            {
                if (item.Checked)
                {
                    HoursItemsSelected.Add(item);
                }
            }
        }

        private void AddOrderNrToRecords_Click(object sender, RoutedEventArgs e)
        {
            if (NewOrdreNr == 0)
            {
                return;
            }
            DBmanagement db = GetDbManagement();
            // A selection that mixes customers is refused with a message and no rows are updated.
            if (db.CheckThatCustomerIsAllSame(HoursItemsSelected))
            {
                db.AddOrdreNrToThoseRecords(NewOrdreNr, HoursItemsSelected);
            }
            else
            {
                MessageBox.Show("Customer should be the same for all records");
            }
        }
    }
}
