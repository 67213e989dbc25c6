/*
 * Shows the invoice groups tied to one order and the hour entries of the group the user selects,
 * and lets the user unlock a group or hand its hours to external COM components for editing, price
 * recalculation or wage recalculation. The caller builds the window with an ERP connection and
 * should call SetOrder before the window loads, because loading runs the group query for the
 * current Order. Selecting a row in the groups grid stores its id and refills the hours grid, and
 * unlocking a group runs an update and then reloads the groups. Window layout and both grids'
 * column settings are read from global settings on load and written back on close.
 */
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.DataGrid;
using ERPConnection = Fennotor.Interop.UniV3.UserConnections.IUniClientConnection;

namespace ObveDorOrderInvoiceGroupsLib
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays -1 until SetOrder is called, so loading the window without it runs the group query
        /// for order -1.
        /// </summary>
        int Order = -1;
        ERPConnection Connection;
        /// <summary>
        /// Set only when a group row is selected and kept after deselection, so the print title may
        /// name the last group picked.
        /// </summary>
        int SelectedGroup;

        public MainWindow(ERPConnection connection)
        {
            InitializeComponent();
            Connection = connection;
        }

        public void SetOrder(int order)
        {
            Order = order;
        }

        /// <summary>
        /// A failure while loading groups is shown in a message box, but preferences are still
        /// loaded afterwards.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                GetAllGroupsLinkedToOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            LoadPreferences();
        }

        private void Unlock_Click(object sender, RoutedEventArgs e)
        {
            UnlockInvoiceGroup();
        }

        private void GroupsGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UnlockInvoiceGroup();
            }
        }

        /// <summary>
        /// Clears the selection after each new source, so no group is preselected and the hours
        /// grid is only filled once the user picks a group.
        /// </summary>
        private void GroupsGrid_ItemsSourceChangeCompleted(object sender, EventArgs e)
        {
            if (GroupsGrid.ItemsSource != null)
            {
                GroupsGrid.SelectedItem = null;
            }
        }

        private void GroupsGrid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            if ((InvoiceGroupRecord)GroupsGrid.SelectedItem != null)
            {
                SelectedGroup = (GroupsGrid.SelectedItem as InvoiceGroupRecord).GroupId;
                // Reads the selected group from the grid again rather than from SelectedGroup, so
                // the two must agree at this point.
                GetAllHoursLinkedToGroup();
            }
            else
            {
                HoursGrid.ItemsSource = null;
            }
        }

        /// <summary>
        /// Reached from the Unlock button and from Return in the groups grid, and does nothing
        /// unless a group row is selected.
        /// </summary>
        private void UnlockInvoiceGroup()
        {
            if (!(GroupsGrid.SelectedItem is InvoiceGroupRecord))
                return;

            MessageBoxResult result = MessageBox.Show("Er du sikker på at du vil låse opp timene?", "", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                InvoiceGroupRecord record = GroupsGrid.SelectedItem as InvoiceGroupRecord;
                // The statements must run in this order: the first finds the group's transactions
                // through GroupInvoiceRef, which the second statement copies to
                // PrevGroupInvoiceRef and then clears, so running it later would match no rows.
                // The third sets the group's status to 4.
                string query = @"
UPDATE ty..TransInvoice SET ArticleRef = NULL, ArticleName = NULL WHERE TransMainRef IN (SELECT ID FROM ty..TransMain WHERE GroupInvoiceRef = @1);
UPDATE ty..TransMain SET PrevGroupInvoiceRef = GroupInvoiceRef, GroupInvoiceRef = NULL, TempGroupInvoiceRef = NULL WHERE GroupInvoiceRef = @1;
UPDATE t..GroupInvoice SET InvoiceStatus = 4 WHERE GroupID = @1;
";
                Connection.Execute(query, record.GroupId);

                // Reloading replaces the grid source, which clears the selection and therefore the
                // hours grid.
                GetAllGroupsLinkedToOrder();
            }
        }

        /// <summary>
        /// Reads every group for Order, newest client year first and then highest group number,
        /// into a fresh grid view.
        /// </summary>
        private void GetAllGroupsLinkedToOrder()
        {
            List<InvoiceGroupRecord> records = new List<InvoiceGroupRecord>();
            // A group qualifies if an order line points to it or if any transaction in the group
            // has an invoice line for this order. ISNULL gives every column a default, so the
            // direct casts below never meet DBNull.
            string query = @"SELECT isnull(g.groupid,0) AS GroupID
, ISNULL(g.InvoiceGroup,0) AS InvoiceGroup
, ISNULL(g.clientyear,0) AS ClientYear
, ISNULL(g.InvoiceMode,0) AS InvoiceMode
, ISNULL(s.name,'') AS StatusName
, ISNULL(g.createdDate,getdate()) AS CreatedDate
, ISNULL(g.AdmUserName,'') AS AdmUserName
FROM t..GroupInvoice G
LEFT JOIN t..InvoiceStatus S on g.invoicestatus = s.id
WHERE EXISTS(SELECT * FROM c..VARELNORDRE AS vlo1 WHERE vlo1.MS_GroupInvoiceRef = g.GroupID AND vlo1.Ordrenr = @1)
    OR EXISTS(SELECT * FROM ty..TransInvoice AS ti1 INNER JOIN ty..TransMain AS tm1 ON tm1.ID = ti1.TransMainRef WHERE tm1.GroupInvoiceRef = g.GroupID AND ti1.OrderRef = @1)
ORDER BY g.clientyear DESC, g.InvoiceGroup DESC";

            using (SqlDataReader reader = Connection.ExecuteReader(query, Order))
            {
                while (reader.Read())
                {
                    InvoiceGroupRecord record = new InvoiceGroupRecord();
                    record.GroupId = Convert.ToInt32(reader["GroupID"]);
                    record.InvoiceGroup = (int)reader["InvoiceGroup"];
                    record.ClientYear = (int)reader["ClientYear"];
                    record.InvoiceMode = (int)reader["InvoiceMode"];
                    record.StatusName = (string)reader["StatusName"];
                    record.Created = (DateTime)reader["CreatedDate"];
                    record.RegisteredBy = (string)reader["AdmUserName"];

                    records.Add(record);
                }
            }

            // The old source is dropped before the new view is set, so each call starts the grid
            // again from a clean source.
            if (GroupsGrid.ItemsSource != null)
                GroupsGrid.ItemsSource = null;

            GroupsGrid.ItemsSource = new Xceed.Wpf.DataGrid.DataGridCollectionView(records);
        }

        /// <summary>
        /// Called only while a group row is selected, since invoiceGroup is used without a null
        /// check.
        /// </summary>
        private void GetAllHoursLinkedToGroup()
        {
            var records = new List<HoursRecord>();
            InvoiceGroupRecord invoiceGroup = GroupsGrid.SelectedItem as InvoiceGroupRecord;
            HoursGrid.ItemsSource = null;
            // DMY makes '01.01.1753' parse as 1 January 1753, the value used for missing from and
            // to times. EmployeeRef has no ISNULL, but the test tl_employeeref <> 0 also drops
            // NULL rows, so its int cast always gets a value. Only rows with a transtype of 0 or
            // NULL are returned.
            string query = @"SET DATEFORMAT DMY;
DECLARE @DefaultTime DATETIME;
SET @DefaultTime = '01.01.1753';

SELECT ISNULL(tm.id,0) AS ID, ISNULL(tm.fromtime, @DefaultTime) AS FromTime
, ISNULL(tm.totime, @DefaultTime) AS ToTime
, tm.tl_employeeref AS EmployeeRef
, ISNULL((SELECT TOP 1 name FROM c..c_name N INNER JOIN c..TL_Employee E on N.id=E.Nameid WHERE E.EmployeeNumber = tm.tl_Employeeref),'') AS EmployeeName
, ISNULL(tm.date,GETDATE()) AS Date, ISNULL(tm.activitiesref,0) AS HourActivityRef, isnull(a.ActivityName,'') AS HourActivityName
, ISNULL(tm.customerref,0) AS CustomerRef
, ISNULL((SELECT TOP 1 n.name FROM c..c_name n INNER JOIN c..debitor d on n.id=d.nameid WHERE d.kontonr=tm.customerref),'') AS CustomerName
, ISNULL(tm.amount,0) AS Amount, ISNULL(tm.itemnr,'') AS ItemNo, isnull(tm.remarks,'') AS Remarks
FROM ty..Transmain AS tm
INNER JOIN t..Activities AS a ON tm.ActivitiesRef=a.ActivityID
WHERE tm.tl_employeeref <> 0
       AND ISNULL(tm.transtype,0) = 0
       AND tm.OrderRef = @1
       AND tm.tempgroupinvoiceref = @2;";
            using (SqlDataReader reader = Connection.ExecuteReader(query, Order, invoiceGroup.GroupId))
            {
                while (reader.Read())
                {
                    HoursRecord hoursRecord = new HoursRecord();
                    hoursRecord.Id = (int)reader["ID"];
                    // Times become short time strings in the current culture, so a missing time
                    // shows as midnight.
                    hoursRecord.ToTime = ((DateTime)reader["ToTime"]).ToShortTimeString();
                    hoursRecord.FromTime = ((DateTime)reader["FromTime"]).ToShortTimeString();
                    hoursRecord.EmployeeNr = (int)reader["EmployeeRef"];
                    hoursRecord.EmployeeName = (string)reader["EmployeeName"];
                    hoursRecord.Date = (DateTime)reader["Date"];
                    hoursRecord.TimeartNr = (int)reader["HourActivityRef"];
                    hoursRecord.TimeartName = (string)reader["HourActivityName"];
                    hoursRecord.CustomertNr = (int)reader["CustomerRef"];
                    hoursRecord.CustomerName = (string)reader["CustomerName"];
                    // Rounds the amount to two decimals, for example 123.456 becomes 123.46.
                    hoursRecord.Sum = Math.Round((double)reader["Amount"], 2);
                    hoursRecord.Itemnr = (string)reader["ItemNo"];
                    hoursRecord.Text = (string)reader["Remarks"];

                    records.Add(hoursRecord);
                }
            }

            HoursGrid.ItemsSource = records;
            HoursGrid.SelectedItem = null;
        }

        private void EditSelectedHour_Click(object sender, RoutedEventArgs e)
        {
            // Creates the registration component by its ProgID and hands it the connection's US
            // before opening the selected entry by id.
            dynamic us = Activator.CreateInstance(Type.GetTypeFromProgID("ObveDorReg2Lib.ObveDorReg2"));
            us.us = Connection.US;
            HoursRecord selected = HoursGrid.SelectedItem as HoursRecord;

            us.ActivateByID(DBNull.Value, selected.Id.ToString());
        }

        /// <summary>
        /// Builds a comma-separated id list from the rows now shown, for example ids 12, 15 and 20
        /// give "12, 15, 20". An empty grid gives "".
        /// </summary>
        private void EditAllHours_Click(object sender, RoutedEventArgs e)
        {
            string idList = "";
            foreach (HoursRecord record in HoursGrid.Items)
            {
                if (idList == "")
                    idList = record.Id.ToString();
                else
                    idList += ", " + record.Id.ToString();
            }

            dynamic us = Activator.CreateInstance(Type.GetTypeFromProgID("ObveDorReg2Lib.ObveDorReg2"));
            us.us = Connection.US;

            us.ActivateByID(DBNull.Value, idList);
        }

        /// <summary>
        /// Sends the same id list to the price component with an empty where text. Any exception
        /// from creating or calling it is discarded, so the user sees nothing if it fails.
        /// </summary>
        private void AlterPrices_Click(object sender, RoutedEventArgs e)
        {
            string idList = "";
            foreach (HoursRecord record in HoursGrid.Items)
            {
                if (idList == "")
                    idList = record.Id.ToString();
                else
                    idList += ", " + record.Id.ToString();
            }

            try
            {
                dynamic us = Activator.CreateInstance(Type.GetTypeFromProgID("ObveDorPriceLib.ObveDorPrice"));
                us.us = Connection.US;

                us.ActivateRecalc(strDataWhere: "", strIDList: idList);
            }
            catch { }
        }

        /// <summary>
        /// Same as AlterPrices, but the ids go to the payroll component, and failures are discarded
        /// in the same way.
        /// </summary>
        private void UpdateWagesAndCosts_Click(object sender, RoutedEventArgs e)
        {
            string idList = "";
            foreach (HoursRecord record in HoursGrid.Items)
            {
                if (idList == "")
                    idList = record.Id.ToString();
                else
                    idList += ", " + record.Id.ToString();
            }

            try
            {
                dynamic us = Activator.CreateInstance(Type.GetTypeFromProgID("ObveDorPayrollLib.ObveDorPayroll"));
                us.us = Connection.US;

                us.ActivateRecalc(strDataWhere: "", strIDList: idList);
            }
            catch { }
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            // The print title holds the order and group numbers, for example order 5001 and group
            // 12 give "Timer på ordre 5001 og gruppe 12".
            HoursGrid.ShowPrintPreviewWindow(string.Format("Timer på ordre {0} og gruppe {1}", Order, SelectedGroup));
        }

        private void CloseMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each of the three settings is stored as XML under the "OrderInvoiceGroups_Main"
        /// category, and a setting whose value cannot be read back is skipped.
        /// </summary>
        private void LoadPreferences()
        {
            // Load window preferences
            var globalSettings = new GSRoot(Connection, true, true);

            var category = globalSettings["OrderInvoiceGroups_Main"];

            var windowPreferences = category["WindowPreferences"];
            var groupsGridPreferences = category["GroupsGridSettings"];
            var hoursGridPreferences = category["HoursGridSettings"];

            var preferences = windowPreferences.Get("").FromXmlString<WindowPreferences>();
            if (preferences != null)
            {
                preferences.Apply(this);
            }

            var groupsGridSettings = groupsGridPreferences.Get("").FromXmlString<Xceed.Wpf.DataGrid.Settings.SettingsRepository>();
            if (groupsGridSettings != null)
            {
                GroupsGrid.LoadUserSettings(groupsGridSettings, Xceed.Wpf.DataGrid.Settings.UserSettings.All);
            }

            var hoursGridSettings = hoursGridPreferences.Get("").FromXmlString<Xceed.Wpf.DataGrid.Settings.SettingsRepository>();
            if (hoursGridSettings != null)
            {
                HoursGrid.LoadUserSettings(hoursGridSettings, Xceed.Wpf.DataGrid.Settings.UserSettings.All);
            }
        }

        /// <summary>
        /// Writes to the same category and keys that LoadPreferences reads, so the names in both
        /// methods must stay in step.
        /// </summary>
        private void SavePreferences()
        {
            // Save preferences
            var globalSettings = new GSRoot(Connection, true, true);

            var category = globalSettings["OrderInvoiceGroups_Main"];

            var windowPreferences = category["WindowPreferences"];
            var groupsGridSettings = category["GroupsGridSettings"];
            var hoursGridSettings = category["HoursGridSettings"];

            // Save the window preferences
            var preferences = new WindowPreferences(this);
            windowPreferences.Set(preferences.ToXmlString());

            var settings = GroupsGrid.GetUserSettings();
            groupsGridSettings.Set(settings.ToXmlString());

            var hsettings = HoursGrid.GetUserSettings();
            hoursGridSettings.Set(hsettings.ToXmlString());
        }

        /// <summary>
        /// Saving on close is what LoadPreferences reads back the next time the window opens.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            SavePreferences();
        }
    }
}
