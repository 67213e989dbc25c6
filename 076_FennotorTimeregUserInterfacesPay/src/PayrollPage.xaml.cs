/*
 * Wizard page for recalculating pay rates. When entered moving forward, it loads the payroll cost
 * rows for the selected employees into Payrolls. For each row it asks a COM row session for a new
 * rate and derives the new cost from it. OnShowing binds the table to the grid so the user can
 * edit it. When left moving forward, it writes back each row whose rate or cost changed and
 * records the outcome on the shared Parameters. Payrolls is the state shared by these steps, so
 * OnEntering must run before the other two. Progress goes through StatusTracker, and cancellation
 * is polled through checkCancel.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    /// <summary>
    /// Interaction logic for PayrollPage.xaml
    /// </summary>
    public partial class PayrollPage : Page, IWizardPage
    {
        public PayrollPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window gives all four pages the same Parameters and StatusTracker instances, so
        /// values set on Parameters elsewhere are seen here.
        /// </summary>
        public PayrollPage(PayrollUpdateParameters parameters, StatusTracker statusTracker)
            : this()
        {
            Parameters = parameters;
            StatusTracker = statusTracker;
        }

        PayrollUpdateParameters Parameters { get; }
        /// <summary>
        /// Null until a forward OnEntering fills it; OnShowing binds it and OnLeaving walks its
        /// Rows, so both rely on that having happened.
        /// </summary>
        DataTable Payrolls { get; set; }

        public StatusTracker StatusTracker { get; set; }

        public void OnEntering(PageDirection pageDirection, Func<bool> checkCancel)
        {
            try
            {
                // Only a forward entry reloads, so moving here in another direction keeps the rows
                // already loaded, including the user's edits.
                if (pageDirection != PageDirection.Next)
                    return;

                var uniClient = Parameters.Connection;

                // hent Timebank
                dynamic timebank = Activator.CreateInstance(Type.GetTypeFromProgID("uf_LNTransBatchLib.uf_LNTransBatch"));
                timebank.us = uniClient.US;
                dynamic rowSession = Activator.CreateInstance(Type.GetTypeFromProgID("uf_LNTransBatchLib.RowSession"));
                rowSession.us = uniClient.US;
                rowSession.BatchRef = timebank;

                // finn alle rates med kalkulert kost % for de valgte ansatte
                var empids = Parameters.SelectedEmployees.Count() > 0 ? string.Join(",", Parameters.SelectedEmployees) : "0";
                // NewRate and NewCost start as copies of Rate and Cost, so a row that is skipped
                // or never recalculated keeps its current values. The inner joins drop rows whose
                // employee, pay type or name is missing.
                var sql = string.Format(@"SELECT pc.ID AS ID
, pc.tl_EmployeeRef AS EmployeeRef
, cn.Name AS EmployeeName
, pc.PayrollRef AS PayrollRef
, lnt.Typename AS PayrollName
, ISNULL(lnt.TR_CalcCostPercent,0) AS CalcCostPercent
, pc.rate AS Rate
, pc.Cost AS Cost
, pc.rate AS NewRate
, pc.Cost AS NewCost
FROM t..PayrollCost AS pc
INNER JOIN c..tl_Employee AS tle ON tle.EmployeeNumber = pc.tl_EmployeeRef
INNER JOIN y..LN_TransType AS lnt ON lnt.ID = pc.PayrollRef AND ISNUMERIC(lnt.ID) = 1
INNER JOIN c..c_name AS cn ON cn.ID = tle.NameID
-- Exclude salarytypes that no longer exist
WHERE pc.tl_EmployeeRef IN ({0})", empids);
                Payrolls = uniClient.ExecuteDataTable(sql);
                // Subscribed only after the fill, so loading the rows does not fire it; from here
                // on, every write to NewRate, whether from the loop below or from a grid edit,
                // recomputes NewCost.
                Payrolls.ColumnChanged += Payrolls_ColumnChanged;


                // kalkuler rates v2
                var statusText = "Kalkulerer nye lønnssatser...";
                StatusTracker.SetProgress(statusText, 0, Payrolls.Rows.Count);
                StatusTracker.ShowProgress();
                double progressCount = 0;
                var progressTotal = Payrolls.Rows.Count;
                foreach (DataRow set in Payrolls.Rows)
                {
                    // Cancelling stops the loop; the remaining rows keep NewRate equal to Rate.
                    if (checkCancel())
                        break;
                    try
                    {
                        var payrollRef = set["PayrollRef"].ToString();
                        var tlEmployeyRef = (int)set["EmployeeRef"];
                        if (set["CalcCostPercent"] == DBNull.Value)
                            continue;

                        var calcCostPercent = (decimal)set["CalcCostPercent"];
                        // A zero rate means the row is left as loaded.
                        var newRate = (decimal)rowSession.CalcRate(payrollRef, tlEmployeyRef);
                        if (newRate == 0)
                            continue;
                        // This assignment fires Payrolls_ColumnChanged, which sets NewCost from
                        // the rounded rate; the next line then overwrites it with a cost computed
                        // from the unrounded rate.
                        set["NewRate"] = Math.Round(newRate, 2);
                        set["NewCost"] = CalcCost(newRate, calcCostPercent);
                    }
                    catch (Exception ex)
                    {
                        // The first failing row ends the whole loop; the rows after it keep their
                        // loaded values.
                        System.Windows.MessageBox.Show("PayrollPage OnEntering CalcCost\n" + ex.Message);
                        break;
                    }
                    finally
                    {
                        // The finally also runs on continue and break, so skipped and failed rows
                        // still advance the count.
                        progressCount++;
                        StatusTracker.SetProgress($"{statusText} {progressCount} av {progressTotal}", progressCount, progressTotal);
                    }

                }

                StatusTracker.HideProgress();
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the window's worker sees a normal return
                // and still moves to this page.
                System.Windows.MessageBox.Show("PayrollPage OnEntering\n" + ex.Message);
            }
        }

        /// <summary>
        /// Unlike OnEntering, errors here propagate after UpdateStatus is set to false. The
        /// window's DoWork catches them and leaves CurrentPage on this page.
        /// </summary>
        public void OnLeaving(PageDirection pageDirection, Func<bool> checkCancel)
        {
            if (pageDirection != PageDirection.Next)
                return;

            var connection = Parameters.Connection;
            try
            {
                // Adds up what each Execute call returns.
                var updated = 0;
                var statusText = "Oppdaterer lønnssatser...";
                StatusTracker.SetProgress(statusText, 0, Payrolls.Rows.Count);
                StatusTracker.ShowProgress();

                var progressCount = 0;
                var progressTotal = Payrolls.Rows.Count;
                foreach (DataRow set in Payrolls.Rows)
                {
                    if (checkCancel())
                        break;
                    try
                    {
                        // These can only be DBNull when the loaded Rate or Cost was null and the
                        // row was neither recalculated nor edited.
                        if (set["NewRate"] == DBNull.Value || set["NewCost"] == DBNull.Value)
                            continue;

                        var payrollCostID = (int)set["ID"];
                        var newRate = (decimal)set["NewRate"];
                        var newCost = (decimal)set["NewCost"];
                        // Unchanged rows are skipped; for example, Rate 250.00 with NewRate 250.00
                        // and Cost 281.25 with NewCost 281.25 sends no UPDATE. A row with a null
                        // Rate is written.
                        if (set["Rate"] != DBNull.Value && newRate == (decimal)set["Rate"] && set["Cost"] != DBNull.Value && newCost == (decimal)set["Cost"])
                            continue;

                        // LastChanged takes the database server's clock through GETDATE().
                        updated += connection.Execute("UPDATE t..PayrollCost SET rate = @2, Cost = @3, LastChanged = GETDATE() WHERE ID = @1", payrollCostID, newRate, newCost);
                    }
                    finally
                    {
                        // The inner try has no catch, so a failing UPDATE is counted here and then
                        // reaches the outer catch, which ends the loop.
                        progressCount++;
                        StatusTracker.SetProgress($"{statusText} {progressCount} av {progressTotal}", progressCount, progressTotal);
                    }
                }

                // Not reached when an exception escapes, so RecordUpdatedCount then keeps its
                // earlier value.
                Parameters.RecordUpdatedCount = updated;
            }
            catch (Exception)
            {
                Parameters.UpdateStatus = false;
                throw;
            }
            finally
            {
                // Runs before the rethrow, so the bar shows this text on failure too.
                StatusTracker.SetProgress("Oppdatering fullført.", 1, 1);
            }
            // A cancelled loop ends with break and not an exception, so it also reports success,
            // with only the rows written so far counted.
            Parameters.UpdateStatus = true;
        }

        public void OnShowing()
        {
            // Called on the UI thread by the window after OnEntering has finished.
            dgPayroll.DataContext = Payrolls;
        }

        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Keeps NewCost in step with NewRate, whether the change comes from the loop or from the
        /// user in the grid.
        /// </summary>
        private void Payrolls_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "NewRate")
            {
                var row = e.Row;
                var newRate = (decimal)row["NewRate"];
                var calcCostPercent = (decimal)row["CalcCostPercent"];
                row["NewCost"] = CalcCost(newRate, calcCostPercent);
            }
        }


        /// <summary>
        /// Decimal arithmetic: rate 200 at 12.5 % gives 200 × 1.125 = 225.00; with 0 % the cost is
        /// just the rate rounded. Math.Round(decimal, 2) rounds midpoints to even, so 0.125 becomes
        /// 0.12.
        /// </summary>
        private decimal CalcCost(decimal rate, decimal calcCostPercent)
        {
            return Math.Round(rate * (1 + calcCostPercent / 100), 2);
        }

    }
}
