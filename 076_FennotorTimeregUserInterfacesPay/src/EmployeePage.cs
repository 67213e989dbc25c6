/*
 * Lets the user pick the employees that a payroll update applies to. Employee rows are loaded into
 * a DataTable, and a boolean Checked column defaulting to false is appended to it. The list view
 * is bound to that table, and CheckAll reads and writes Checked across all rows. The first entry
 * loads active employees only, and a checkbox switches between active-only and all employees by
 * reloading the table. On leaving, the IDs of checked rows are stored in the shared
 * PayrollUpdateParameters as SelectedEmployees, which PayrollDefaultsPage later reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ComponentModel = System.ComponentModel;
using PropertyChanged;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public partial class EmployeePage : IWizardPage, ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Binds the page to itself, so XAML bindings such as CheckAll resolve against this class's
        /// properties.
        /// </summary>
        public EmployeePage()
        {
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the XAML is built before the shared
        /// parameters and tracker are stored.
        /// </summary>
        public EmployeePage(PayrollUpdateParameters parameters, StatusTracker statusTracker) : this()
        {
            Parameters = parameters;
            StatusTracker = statusTracker;
        }

        private PayrollUpdateParameters Parameters { get; }

        DataTable _employees;

        /// <summary>
        /// A new table also raises a change for CheckAll, because the all-checked state depends on
        /// the rows of whichever table is current.
        /// </summary>
        private DataTable Employees
        {
            get => _employees;
            set
            {
                if (Equals(_employees, value))
                    return;

                _employees = value;
                OnPropertyChanged(nameof(CheckAll));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns true only when every row's Checked is true, so an empty table gives true and no
        /// table gives false.
        /// </summary>
        public bool CheckAll
        {
            get
            {
                if (Employees == null)
                    return false;

                try
                {
                    foreach (DataRow dr in Employees.Rows)
                        if (!((bool) dr["Checked"]))
                            return false;
                }
                catch
                {
                }

                return true;
            }
            // Writes the value into every row's Checked. Nothing is written when the aggregate
            // already matches; for example, setting true while all rows are checked does nothing.
            set
            {
                if (CheckAll == value)
                    return;

                foreach (DataRow dr in Employees.Rows)
                    dr["Checked"] = value;

                OnPropertyChanged();
            }
        }

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;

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

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Loads only while no table exists. Returning to the page therefore keeps the user's
        /// checks, and the first load shows active employees only.
        /// </summary>
        public void OnEntering(PageDirection pageDirection, Func<bool> checkCancel)
        {
            try
            {
                if (Employees != null)
                    return;
                var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(Parameters.Connection.ConnectionString);
                var connectionParameters = Parameters.Connection;

                SeeActiveEmployeesOnly();
            }
            catch (Exception e)
            {
                MessageBox.Show("OnEntering\n" + e.Message);
            }
        }

        /// <summary>
        /// SelectedEmployees is cleared first, so a failure while reading rows leaves it null
        /// rather than holding an earlier list. For example, if the rows with IDs 5 and 9 are
        /// checked, the result is [5, 9].
        /// </summary>
        public void OnLeaving(PageDirection pageDirection, Func<bool> checkCancel)
        {
            try
            {
                Parameters.SelectedEmployees = null;
                var selectedEmployees = new List<int>();

                foreach (DataRow dr in Employees.Rows)
                    if ((bool) dr["Checked"])
                        selectedEmployees.Add((int) dr["ID"]);

                Parameters.SelectedEmployees = selectedEmployees;
            }
            catch (Exception e)
            {
                MessageBox.Show("OnLeaving\n" + e.Message);
            }
        }

        /// <summary>
        /// Rebinds the list view to the current table each time the page is shown.
        /// </summary>
        public void OnShowing()
        {
            try
            {
                lvEmployees.DataContext = Employees;
            }
            catch (Exception e)
            {
                MessageBox.Show("OnShowing\n " + e.Message);
            }
        }


        /// <summary>
        /// Both checkbox handlers replace the whole table, so any checks made before toggling are
        /// lost.
        /// </summary>
        private void CbSeeInactiveEmployees_OnChecked(object sender, RoutedEventArgs e)
        {
            SeeAllEmployees();
        }

        private void CbSeeInactiveEmployees_OnUnchecked(object sender, RoutedEventArgs e)
        {
            SeeActiveEmployeesOnly();
        }

        /// <summary>
        /// Loads every employee with ID, first matching name, EndDate and an Inactive value taken
        /// from the employee's status, or 0 when no status row exists.
        /// </summary>
        private void SeeAllEmployees()
        {
            try
            {
                var c= Parameters.Connection;
                
                Employees =
                    c.ExecuteDataTable("SELECT tle.EmployeeNumber AS ID\r\n, (SELECT TOP 1 cn1.Name FROM c..c_Name AS cn1 WHERE cn1.ID = tle.NameID) AS Name\r\n, EndDate AS EndDate\r\n, ISNULL((SELECT lne1.EmpStatus FROM y..LN_EmployeeDetails lne1 WHERE lne1.EmpNo=tle.EmployeeNumber),0) AS Inactive\r\nFROM c..tl_Employee AS tle");
                Employees.Columns.Add(new DataColumn("Checked", typeof(bool)) {DefaultValue = false});
                // Raised again because the Employees setter notified CheckAll before the Checked
                // column had been added.
                OnPropertyChanged(nameof(CheckAll));
                try
                {
                    lvEmployees.DataContext = Employees;
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("SeeAllEmployees\n" + e.Message);
            }
        }

        /// <summary>
        /// Uses the same columns as SeeAllEmployees but leaves out employees whose status row has
        /// EmpStatus 1. Employees with no status row are kept.
        /// </summary>
        private void SeeActiveEmployeesOnly()
        {
            try
            {
                var c = Parameters.Connection;

                Employees = c.ExecuteDataTable(
                    "SELECT tle.EmployeeNumber AS ID\r\n, (SELECT TOP 1 cn1.Name FROM c..c_Name AS cn1 WHERE cn1.ID = tle.NameID) AS Name\r\n, EndDate AS EndDate\r\n, ISNULL((SELECT lne1.EmpStatus FROM y..LN_EmployeeDetails lne1 WHERE lne1.EmpNo=tle.EmployeeNumber),0) AS Inactive\r\nFROM c..tl_Employee AS tle where not exists (SELECT * FROM y..LN_EmployeeDetails lne1 WHERE lne1.EmpNo=tle.EmployeeNumber and lne1.EmpStatus=1)");

                Employees.Columns.Add(new DataColumn("Checked", typeof(bool)) { DefaultValue = false });
                OnPropertyChanged(nameof(CheckAll));
                try
                {
                    lvEmployees.DataContext = Employees;
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("SeeActiveEmployeesOnly\n" + e.Message);
            }
        }

        private void btnCheckAll_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets Checked on every row directly. Unlike the CheckAll setter, this raises no change
        /// notification for CheckAll.
        /// </summary>
        private void SetCheckAll(bool checkValue)
        {
            try
            {
                foreach (DataRow dr in Employees.Rows) dr["Checked"] = checkValue;
            }
            catch (Exception e)
            {
                MessageBox.Show("SetCheckAll \n" + e.Message);
            }
        }

        /// <summary>
        /// The two menu items check all rows or clear all rows through SetCheckAll.
        /// </summary>
        private void miCheckAll_Click(object sender, RoutedEventArgs e)
        {
            SetCheckAll(true);
        }

        private void miCheckNone_Click(object sender, RoutedEventArgs e)
        {
            SetCheckAll(false);
        }
    }
}
