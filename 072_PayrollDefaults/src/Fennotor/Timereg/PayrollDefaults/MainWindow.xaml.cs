/*
 * Shows the salary types that occur in payroll in a grid, lets the user tick which are defaults,
 * and writes those ticks back to a defaults table. GetAllData builds Records from the database.
 * SaveAll writes every row through UpdatePayrollDefaultsTable and then reloads. The checkbox
 * handlers set the row item's Checked value and the shared edited flag, which the Closing handler
 * reads to offer a save. Window preferences are read as XML from per-user settings in the
 * constructor and stored again on closing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using Xceed.Wpf.DataGrid;
using MessageBox = System.Windows.MessageBox;

namespace Fennotor.Timereg.PayrollDefaults

{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private readonly IUniClientConnection m_connection;
        private ObservableCollection<PayrollDefaultItem> _Records;
        /// <summary>
        /// GetAllData assigns a new collection on each load, so this setter raises the change every
        /// time and the grid rebinds to the fresh rows.
        /// </summary>
        public ObservableCollection<PayrollDefaultItem> Records
        {
            get { return _Records; }
            set
            {
                if (Equals(Records, value)) return;
                _Records = value;
                OnPropertyChanged(PropertyChangedArgsCache.Records);
            }
        }

        /// <summary>
        /// Set by the checkbox handlers and cleared only after a successful write in SaveAll.
        /// </summary>
        private bool edited = false;
        private DataGridCollectionViewSource m_collectionViewSource;
        protected GSSetting m_gsMainWindowPreferences;
        protected GSRoot m_UserGS;
        protected GSCategory m_WinGSC;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow(IUniClientConnection conn)
        {
            try
            {
                m_connection = conn;
                InitializeComponent();
                // Loads Records before DataContext is set, so the rows are already in place when
                // binding starts.
                GetAllData();

                DataContext = this;
                m_collectionViewSource = Resources["DataGridCollectionViewSource"] as DataGridCollectionViewSource;

                // Add GS Controller
                m_UserGS = new GSRoot(m_connection, true, true);
                m_WinGSC = m_UserGS["PayrollDefaultsWindow_Main"];

                // Read MainWindowPreferences
                m_gsMainWindowPreferences = m_WinGSC["WindowPreferences"];
                WindowPreferences winPrefs = SerializeUtils.FromXmlString<WindowPreferences>(m_gsMainWindowPreferences.Get(""));
                // The null-conditional call skips Apply when deserialization yields null, leaving
                // the layout from XAML.
                winPrefs?.Apply(this);
            }
            catch (Exception e)
            {
                MessageBox.Show("PayrollDefaultsPage \n" + e.Message);
            }
        }


        /// <summary>
        /// Returns false on any failure, which tells SaveAll to keep the edited flag.
        /// </summary>
        private bool UpdatePayrollDefaultsTable()
        {
            try
            {
                foreach (var items in Records)
                {
                    // Stored as 1 or 0 because GetAllData treats only IsDefault=1 as ticked.
                    var isDefault = 0;

                    if (items.Checked)
                    {
                        isDefault = 1;
                    }

                    // Inserts a row for a salary type that has none yet and otherwise updates the
                    // existing one. Every record is written, ticked or not, so an untick stores 0
                    // rather than deleting the row. For example, a ticked record 120 runs with
                    // @1=120 and @2=1.
                    this.m_connection.Execute(@"
IF (SELECT COUNT(*) from t..PayrollSalaryTypeDefaults where SalaryTypeRef=@1)=0
    INSERT INTO t..PayrollSalaryTypeDefaults (SalaryTypeRef, IsDefault) VALUES (@1, @2)
ELSE
    UPDATE t..PayrollSalaryTypeDefaults SET IsDefault=@2 WHERE SalaryTypeRef=@1;", items.LønnsartNr,
                        isDefault);

                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("UpdatePayrollDefaultsTable \n" + e.Message);
                // Each record is sent as its own statement, so rows written before the exception
                // stay written.
                return false;
            }
        }

        private void GetAllData()
        {
            // Only shows a message; execution goes on into the try, where the null connection
            // fails and that catch reports it.
            if (m_connection == null)
            {
                MessageBox.Show("conenction is null...");
            }

            try
            {
                Records = new ObservableCollection<PayrollDefaultItem>();

                // Lists only salary types that appear in t..Payroll. IsDefault is 1 only when a
                // defaults row with IsDefault=1 exists, so a type with no row shows as unticked.
                // COLLATE DATABASE_DEFAULT on both sides lets IDs be compared across the two
                // databases. Converting ID to integer for ORDER BY sorts 10 after 9 rather than
                // after 1.
                using (SqlDataReader rd = m_connection.ExecuteReader(@"SELECT ISNULL(TT.ID,0) AS ID
, ISNULL(TT.Typename,0) as Typename
,(CASE WHEN EXISTS(SELECT * FROM t..PayrollSalaryTypeDefaults pd1 WHERE TT.ID COLLATE DATABASE_DEFAULT = pd1.SalaryTypeRef COLLATE DATABASE_DEFAULT AND pd1.IsDefault=1)
    THEN 1
    ELSE 0
    END) AS IsDefault
FROM y..LN_TransType AS tt
WHERE tt.id COLLATE DATABASE_DEFAULT IN (SELECT p.SalaryType COLLATE DATABASE_DEFAULT FROM t..Payroll AS p)
ORDER BY convert(INTEGER, TT.ID)"))
                while (rd.Read())
                {
                    var line = new PayrollDefaultItem
                    {
                        LønnsartName = Convert.ToString(rd["Typename"]),
                        LønnsartNr = Convert.ToInt32(rd["ID"]),
                        Checked = Convert.ToInt32(rd["IsDefault"]) == 1
                    };

                    Records.Add(line);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("PayrollDefaultsPage / GetAllData \n" + e.Message);
            }



        }



        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            SaveAll();
        }

        private void SaveAll()
        {
            MyGrid.SelectedItem = null;
            // A failed write keeps the ticks and the edited flag, so they can be saved again.
            if (!UpdatePayrollDefaultsTable())
                return;
            // Reset once written, so closing after a save does not ask again.
            edited = false;
            // Reloads so the grid shows what is now stored, not just what was ticked.
            GetAllData();
        }

        private void Exit_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing the window runs MainWindow_OnClosing, which may offer to save.
            Close();
        }

        /// <summary>
        /// The cell binding is OneWay, so this handler is what writes a tick back to the item. It
        /// changes the item of the row that holds the checkbox, which need not be the selected row.
        /// </summary>
        private void ItemCheckbox_OnChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // If RowItem throws, the catch swallows it and edited stays unchanged.
                RowItem(sender).Checked = true;
                edited = true;
            }
            catch
            {
                // ignored
            }
        }



        /// <summary>
        /// The item of the grid row that holds the given cell element.
        /// </summary>
        private static PayrollDefaultItem RowItem(object sender)
        {
            // Walks up the visual tree from the checkbox until it reaches the enclosing grid Row,
            // whose DataContext is the bound item.
            var element = (DependencyObject)sender;
            while (!(element is Row))
                element = VisualTreeHelper.GetParent(element);
            return (PayrollDefaultItem)((Row)element).DataContext;
        }

        private void ItemCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirrors the checked handler: it writes false to the row's own item and marks the
                // window as edited.
                RowItem(sender).Checked = false;
                edited = true;
            }
            catch
            {
                // ignored
            }
        }



        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            if (edited)
            {
                // A Yes/No box from Windows Forms; answering No discards the ticks.
                var result = System.Windows.Forms.MessageBox.Show("Vil du lagre?", "Vil du lagre?", MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // The close is never cancelled, so the window closes even if this save fails.
                    SaveAll();
                }
                else
                {
                    // ignored
                }
            }



            // Store MainWindow preferences
            WindowPreferences winPrefs = new WindowPreferences(this);
            winPrefs.Store(this);
            // Preferences are stored on every close, whether or not the user saved.
            m_gsMainWindowPreferences.Set(SerializeUtils.ToXmlString(winPrefs));

        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }

    /// <summary>
    /// One grid row: a salary type number, its name, and whether it is a default.
    /// </summary>
    public class PayrollDefaultItem : INotifyPropertyChanged
    {
        private int _LønnsartNr;
        private string _LønnsartName;
        private bool _Checked;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public int LønnsartNr
        {
            get { return _LønnsartNr; }
            set
            {
                // Each setter returns early on an unchanged value, so no change event is raised.
                if (_LønnsartNr == value) return;
                _LønnsartNr = value;
                OnPropertyChanged(PropertyChangedArgsCache.LønnsartNr);
            }
        }

        public string LønnsartName
        {
            get { return _LønnsartName; }
            set
            {
                // Names are compared ordinally, so a change in case alone counts as a change.
                if (string.Equals(_LønnsartName, value, StringComparison.Ordinal)) return;
                _LønnsartName = value;
                OnPropertyChanged(PropertyChangedArgsCache.LønnsartName);
            }
        }

        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked == value) return;
                _Checked = value;
                OnPropertyChanged(PropertyChangedArgsCache.Checked);
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }

    /// <summary>
    /// Shared event-args instances reused for every notification. The strings must match the
    /// property names exactly, or bindings will not refresh.
    /// </summary>
    internal static class PropertyChangedArgsCache
    {
        internal static readonly PropertyChangedEventArgs Checked = new PropertyChangedEventArgs("Checked");
        internal static readonly PropertyChangedEventArgs LønnsartName = new PropertyChangedEventArgs("LønnsartName");
        internal static readonly PropertyChangedEventArgs LønnsartNr = new PropertyChangedEventArgs("LønnsartNr");
        internal static readonly PropertyChangedEventArgs Records = new PropertyChangedEventArgs("Records");
    }
}
