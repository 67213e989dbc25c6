/*
 * Lets the user choose which salary types to add to the selected employees. On entering, salary
 * types that are numeric and used in Payroll are read from the database and bound as Records, each
 * checked when it is flagged as a default. On leaving forward, the checked type numbers go into
 * Parameters.SelectedPayrolls. For each employee in SelectedEmployees and each selected type that
 * lacks one, a PayrollCost row is then inserted. The connection is taken from Parameters when
 * first needed and kept in m_connection2.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid;
using ComponentModel = System.ComponentModel;
using PropertyChanged;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public partial class PayrollDefaultsPage : IWizardPage, ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Read from the page resources after InitializeComponent, because XAML resources exist
        /// only after that call. The as cast leaves the field null if the resource is missing or of
        /// another type.
        /// </summary>
        private DataGridCollectionViewSource m_collectionViewSource;
        Fennotor.Interop.UniV3.UserConnections.IUniClientConnection        m_connection2;

        /// <summary>
        /// Any failure while loading the XAML or resources is shown in a message box, and the page
        /// is still constructed.
        /// </summary>
        public PayrollDefaultsPage(PayrollUpdateParameters parameters, StatusTracker statusTracker)
        {
            try
            {
                Parameters = parameters;
                StatusTracker = statusTracker;
                InitializeComponent();
                DataContext = this;
                m_collectionViewSource = Resources["DataGridCollectionViewSource"] as DataGridCollectionViewSource;
            }
            catch (Exception e)
            {
                MessageBox.Show("PayrollDefaultsPage \n" + e.Message);
            }
        }


        ObservableCollection<PayrollDefaultItem> _records;

        /// <summary>
        /// Raises a change so the grid rebinds whenever a new collection is assigned.
        /// </summary>
        public ObservableCollection<PayrollDefaultItem> Records
        {
            get => _records;
            set
            {
                if (Equals(Records, value))
                    return;

                _records = value;
                OnPropertyChanged();
            }
        }

        private PayrollUpdateParameters Parameters { get; }

        StatusTracker _statusTracker;

        public StatusTracker StatusTracker
        {
            get => _statusTracker;
            set
            {
                if (Equals(_statusTracker, value))
                    return;

                _statusTracker = value;
                OnPropertyChanged();
            }
        }

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public void OnShowing()
        {
            DataContext = this;
        }

        /// <summary>
        /// Rebuilds Records on every entry, so checks from an earlier visit are replaced by the
        /// stored defaults.
        /// </summary>
        public void OnEntering(PageDirection pageDirection, Func<bool> checkCancel)
        {
            if (m_connection2 == null)
                m_connection2 = Parameters.Connection;

            try
            {
                var items = new ObservableCollection<PayrollDefaultItem>();
                // ID and Typename fall back to 0 when null. IsDefault is 1 only when a defaults
                // row with IsDefault=1 exists for the type. Converting ID to an integer for ORDER
                // BY sorts numerically, so 10 comes after 9 rather than after 1. COLLATE
                // DATABASE_DEFAULT on both sides makes each comparison use one collation.
                using (var reader =m_connection2.ExecuteReader(
                        "SELECT ISNULL(TT.ID,0) AS ID\r\n, ISNULL(TT.Typename,0) as Typename\r\n, (CASE WHEN EXISTS(SELECT * FROM t..PayrollSalaryTypeDefaults AS pd1 WHERE TT.ID COLLATE DATABASE_DEFAULT = pd1.SalaryTypeRef COLLATE DATABASE_DEFAULT AND pd1.IsDefault=1)\r\nTHEN 1\r\nELSE 0\r\nEND) AS IsDefault\r\nFROM y..LN_TransType tt\r\nWHERE EXISTS (SELECT * from t..Payroll AS p1 WHERE tt.id COLLATE DATABASE_DEFAULT = p1.SalaryType COLLATE DATABASE_DEFAULT)\r\nAND ISNUMERIC(tt.ID) = 1\r\nORDER BY CONVERT(INTEGER, TT.ID)"))
                while (reader.Read())
                {
                    var rec = new PayrollDefaultItem
                    {
                        LønnsartName = Convert.ToString(reader["Typename"]),
                        LønnsartNr = Convert.ToInt32(reader["ID"]),
                        Checked = Convert.ToInt32(reader["IsDefault"]) == 1
                    };
                    items.Add(rec);
                }
                // Assigned through the Dispatcher so the change notification runs on the page's UI
                // thread.
                Dispatcher.Invoke(() => { Records = items; });
            }
            catch (Exception e)
            {
                MessageBox.Show("PayrollDefaultsPage / OnEntering \n" + e.Message);
            }
        }

        public void OnLeaving(PageDirection pageDirection, Func<bool> checkCancel)
        {
            // Only forward navigation stores the selection and writes to the database.
            if (pageDirection == PageDirection.Next)
                try
                {
                    var salarys = new List<int>();
                    foreach (var rec in Records)
                        if (rec.Checked)
                            salarys.Add(rec.LønnsartNr);
                    Parameters.SelectedPayrolls = salarys;

                    // With no selected employees nothing is inserted, although SelectedPayrolls
                    // has already been stored.
                    if (Parameters.SelectedEmployees.Count<int>() == 0)
                        return;

                    var empsStr = "";
                    foreach (var empNr in Parameters.SelectedEmployees)
                        empsStr += empNr.ToString() + ",";

                    if (empsStr.Length > 0)
                        empsStr = empsStr.Remove(empsStr.Length - 1);

                    AddMissingPayrollsToAllEmployees(salarys);
                }
                catch (Exception e)
                {
                    MessageBox.Show("PayrollDefaultsPage / OnLeaving \n" + e.Message);
                }
        }

        private void ItemCheckbox_OnChecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Writes each record's Checked as IsDefault 1 or 0. A row is inserted for the type when
        /// none exists and updated otherwise, so every listed type ends with its current flag.
        /// </summary>
        private void UpdatePayrollDefaultsTable()
        {
            if (Records == null)
                MessageBox.Show("records null!!");

            if (m_connection2 == null)
                m_connection2 = Parameters.Connection;

            try
            {
                foreach (var rec in Records)
                {
                    int def = 0;
                    if (rec.Checked)
                        def = 1;
                    m_connection2.Execute(
                        "if (select COUNT(*) from t..PayrollSalaryTypeDefaults where SalaryTypeRef=@1)=0\r\n                                insert into t..PayrollSalaryTypeDefaults (SalaryTypeRef, IsDefault)\r\n                                VALUES (@1, @2)\r\n                                ELSE UPDATE t..PayrollSalaryTypeDefaults SET IsDefault=@2 WHERE SalaryTypeRef=@1;",
                        rec.LønnsartNr, def);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("UpdatePayrollDefaultsTable \n" + e.Message);
            }
        }

        /// <summary>
        /// Joins the employee numbers into a comma-separated list, dropping the trailing comma, so
        /// 5, 9 and 12 become "5,9,12". It then runs one INSERT per salary type. Each INSERT adds a
        /// PayrollCost row with null cost and rate, both flags 0 and the current time, but only for
        /// listed employees that lack one for that type, so a rerun adds no duplicates. If any
        /// statement fails, the error is shown and false is returned, while inserts that already
        /// ran remain.
        /// </summary>
        private bool AddMissingPayrollsToAllEmployees(List<int> lønnsarts)
        {
            if (m_connection2 == null)
                m_connection2 = Parameters.Connection;

            if (lønnsarts == null)
                MessageBox.Show("records null!!");

            try
            {
                var empsStr = "";
                foreach (var empNr in Parameters.SelectedEmployees)
                    empsStr += empNr.ToString() + ",";

                if (empsStr.Length > 0)
                    empsStr = empsStr.Remove(empsStr.Length - 1);

                foreach (int salaryType in lønnsarts)
                {
                    var query = string.Format(
                        "INSERT INTO t..PayrollCost(tl_EmployeeRef,PayrollRef, cost, rate, dontPayroll, dontUpdate, LastChanged)\r\nSELECT EmployeeNumber\r\n, {1}\r\n, NULL\r\n, NULL\r\n, 0\r\n, 0\r\n, GETDATE()\r\nFROM c..tl_employee TLE\r\nWHERE NOT EXISTS(SELECT * FROM t..PayrollCost PC WHERE PC.tl_EmployeeRef=tle.EmployeeNumber AND PC.PayrollRef={1})\r\nAND tle.EmployeeNumber IN ({0})\r\n",
                        empsStr,
                        salaryType);
                    
                    m_connection2.Execute(query);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("AddMissingPayrollsToAllEmployees: \n" + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// In one statement, pairs each listed employee with every PayrollDefaults salary type and
        /// inserts PayrollCost rows with cost and rate 0. Pairs that already exist are skipped, as
        /// are employees whose status is not 0; an employee with no status row counts as 0.
        /// </summary>
        private bool AddAllDefaultPayrollsToEmployees()
        {
            try
            {
                var empsStr = "";
                foreach (var empNr in Parameters.SelectedEmployees)
                    empsStr += empNr.ToString() + ",";

                if (empsStr.Length > 0)
                    empsStr = empsStr.Remove(empsStr.Length - 1);

                var query = string.Format(@"insert into t..PayrollCost(tl_EmployeeRef,PayrollRef, cost, rate, dontPayroll, dontUpdate, lastedit)

        select EmployeeNumber, PD.SalaryTypeRef,0,0,0,0,getdate() from c..tl_employee TLE,t..PayrollDefaults PD
        where not exists(select * from t..PayrollCost PC WHERE PC.tl_EmployeeRef=tle.EmployeeNumber AND PC.PayrollRef=pd.SalaryTypeRef)
        AND ISNULL((select lne1.EmpStatus from y..LN_EmployeeDetails lne1 where lne1.EmpNo=tle.EmployeeNumber),0)=0

        and tle.EmployeeNumber IN ({0})

        ", empsStr);

                m_connection2.Execute(query);
            }
            catch (Exception e)
            {
                MessageBox.Show("AddMissingPayrollsToAllEmployees: \n" + e.Message);
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// One row of the salary-type grid. Checked starts from the stored default flag and decides
    /// whether the type is selected when leaving.
    /// </summary>
    public class PayrollDefaultItem
    {
        public int LønnsartNr { get; set; }
        public string LønnsartName { get; set; }
        public bool Checked { get; set; }
    }
}
