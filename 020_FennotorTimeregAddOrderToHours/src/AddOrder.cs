/*
 * Turns a selection of time records, given by ID, into a new order. The constructor joins the IDs
 * into a comma-separated text that every query uses as an SQL IN list, and then runs the whole
 * flow at once. The records are checked first. The user then picks a number series in a dialog,
 * and the next order number is drawn from it. An order header is saved for the customer of the
 * first record, that number is written onto the records, the records are mass-approved and a
 * confirmation window opens. Each step reports its own failure in a message box, and any failure
 * ends the flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data.SqlClient;
using Fennotor.Interop.UniV3.Orders;
using System.Windows.Forms;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.AddOrderToHours
{
    public class AddOrder
    {
        readonly IUniClientConnection Connection;
        private readonly List<int> HoursList;
        readonly string HoursWithCommas;
        string NumberSerie;

        public AddOrder(IUniClientConnection connection, List<int> hours)
        {
            try 
            { 
                Connection = connection;
                // For hours [5, 8, 13] this gives "5,8,13". An empty list gives an empty string,
                // so the validation queries read "IN ()", fail, and their error text is shown. A
                // null list throws here and is caught below.
                HoursWithCommas = string.Join(",", hours.ToArray());
                HoursList = hours;
                // The whole flow runs inside the constructor, so any exception that escapes it is
                // shown with the "AddOrder" prefix.
                MainFunction();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("AddOrder \n" + e.Message);
            }
        }

        public void MainFunction()
        {
            // The dialog is created before validation but is shown only if the records pass.
            OrderSeries win = new OrderSeries(Connection);
            string check = CheckThatRecordsAreValid(HoursWithCommas);
            // An empty string means every check passed; any other text is the message to show.
            if (check!="")
            {
                System.Windows.Forms.MessageBox.Show(check);
                return;
            }
            win.ShowDialog();
            NumberSerie = win.NumberSerieChosen;
            // An empty chosen series is treated as the user cancelling, and nothing is created.
            if(NumberSerie=="")
            {
                return;
            }
            var getneworder = GetNewOrderFromNumberSerie(NumberSerie);
            // -1 means setup or the series draw failed, and the reason has already been shown.
            if (getneworder == -1)
            {
                return;
            }
            try
            {
                var intOrdreCreated = CreateOrder(getneworder);
                if (intOrdreCreated == 0)
                {
                    return;
                }
                else 
                {
                    // The order of steps matters. AddOrdreNrToThoseRecords rethrows on failure, so
                    // approval and confirmation are skipped. The boolean result of
                    // MassApproveHours is ignored, so the confirmation window opens even when
                    // approval failed.
                    AddOrdreNrToThoseRecords(intOrdreCreated, HoursWithCommas);
                    MassApproveHours();

                    ConfirmationWindow window = new ConfirmationWindow(Connection, HoursList, getneworder);
                    window.Show();
                
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("MainFunction. Create/open order \n" + ex.Message);
            }
        }
        
        /// <summary>
        /// Returns the order number when the header saves and 0 otherwise. Exceptions are swallowed
        /// without a message. The customer comes from the first record only; validation has already
        /// required that all records share one customer.
        /// </summary>
        private int CreateOrder(int neworder)
        {
            try
            {
                int Customer = GetCustomerRef(HoursList);

                UniOrder NyOrd = new UniOrder(Connection);
                NyOrd.Header.Add(new KeyValuePair<string, object>("OrdreNr", neworder));
                NyOrd.Header.Add(new KeyValuePair<string, object>("Kundenr", Customer));
                NyOrd.Header.Add(new KeyValuePair<string, object>("Ordredato", DateTime.Today.Date));

                if (NyOrd.Save())
                {
                    return neworder;
                }
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates a late-bound COM object from its ProgID, hands it the connection's US, and
        /// approves the rows that match a filter on the tm alias. Returns true on success. Returns
        /// false after showing a message.
        /// </summary>
        private bool MassApproveHours()
        {
            try
            {
                dynamic UniTimeApproval = Activator.CreateInstance(Type.GetTypeFromProgID("BTimApprovalLib.BTimApproval"));
                UniTimeApproval.US = Connection.US;
                string sqlfilter = $" tm.ID in ({HoursWithCommas}) ";
                if (UniTimeApproval.MassApproveRecords(sqlfilter))
                {
                    return true;
                }
                else
                    System.Windows.Forms.MessageBox.Show("BTimApprovalLib.BTimApproval function MassApproveRecords didn't work with argument " + HoursWithCommas);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Impossible to approve hours for " + HoursWithCommas+"\n"+e.Message);                
            }
            return false;
        }

        private int GetNewOrderFromNumberSerie(string numberserie)
        {
            dynamic numSerie = Activator.CreateInstance(Type.GetTypeFromProgID("uniSyncLib.uniSync"));

            if (!numSerie.Setup(Connection.US))
            {
                System.Windows.Forms.MessageBox.Show("Failed to setup the connection");
                return -1;
            }
            // The series is released right after the draw, whether or not the draw returned -1.
            int getneworder = numSerie.GetSerie(numberserie);
            numSerie.Release(true, numberserie);
            if (getneworder == -1)
            {
                System.Windows.Forms.MessageBox.Show("Please visit 'Fil/Systemvertøy/Nettsynkronisering' and make sure there is no conflict");
                return -1;
            }
            return getneworder;
        }

        private int GetCustomerRef(List<int> hours)
        {
            try
            {
                // First() throws on an empty list. That exception is caught below and gives
                // customer 0.
                int onehour = hours.First();
                string sqlcommand = $" SELECT CustomerRef FROM ty..TransMain WHERE ID = {onehour}";
                return Connection.GetList<int>(sqlcommand).First();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("GetCustomerRef : \n\n" + e.Message);
                return 0;
            }
        }

        private void AddOrdreNrToThoseRecords(int ordrenr, string strIds)
        {
            try
            {
                // The ISNULL(OrderRef,0)=0 condition leaves any record that already holds an order
                // number unchanged.
                string sqlupdate = $"UPDATE ty..TransMain " +
                    $" SET OrderRef={ordrenr} " +
                    $" WHERE ID in ({strIds}) AND ISNULL(OrderRef,0)=0";
                Connection.Execute(sqlupdate);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("AddOrdreNrToThoseRecords : \n\n"+e.Message);
                // The error is rethrown after the message so that MainFunction stops before
                // approving the hours.
                throw;
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns the message of the first one that fails.
        /// The checks are: exactly one customer, that customer is non-zero, no existing order
        /// number, no non-invoiceable rows, and employee and date both set.
        /// </summary>
        private string CheckThatRecordsAreValid(string strIds)
        {
            string getCustomer = $" SELECT DISTINCT ISNULL(CustomerRef, 0) FROM ty..TransMain WHERE ID in ({strIds})";
            string sqlcheckeddefined = $" SELECT DISTINCT ISNULL(OrderRef, 0) FROM ty..TransMain WHERE ID in ({strIds})";
            string sqlCountTt1WhereFakturerbar= $"SELECT COUNT(*) FROM ty..Transmain TM" +
                $" LEFT JOIN t..Activities A on A.ActivityID=TM.ActivitiesRef" +
                $" WHERE ISNULL(toinvoice, 0)=0 AND ID in ({strIds})";
            string sqlCountInvalidDates = $"SELECT count(*) FROM ty..Transmain" +
                $" WHERE (ISNULL(tl_EmployeeRef, 0)=0 OR ISNULL(Date, 0)=0)" +
                $" AND ID in ({strIds})";

            try
            {
                var sqlrequest = Connection.GetList<int>(getCustomer);
                // DISTINCT makes this a count of different customers. Customers 10 and 12 give two
                // rows and fail here. A mix of 10 and null gives 10 and 0, so it also fails here
                // rather than at the zero check.
                if (sqlrequest.Count() != 1)
                {
                    return "Utvalg kan kun inneholde timer for 1 kunde pr. ordre.";
                }
                else if (sqlrequest.First() == 0)
                {
                    return "Noen registreringer i utvalg mangler kundenummer. Legg på dette før du fortsetter.";
                }

                var listofOrdreNrDone = Connection.GetList<int>(sqlcheckeddefined);
                // Passes only when the single distinct value is 0, meaning no record in the
                // selection has an order number yet.
                if (listofOrdreNrDone.Count() != 1 || listofOrdreNrDone.First() != 0)
                {
                    return "Noen registreringer inneholder allerede et ordrenummer. Ta bort disse i utvalget. ";
                }
                // Counts rows where toinvoice is null or zero. Because of the LEFT JOIN, a missing
                // activity match yields a null toinvoice.
                if(Connection.GetSQL<int>(sqlCountTt1WhereFakturerbar) > 0)
                { 
                    return "Noen registreringer inneholder timearter som ikke er fakturerbar. Ta bort disse eller korriger før du fortsetter.";
                }
                if(Connection.GetSQL<int>(sqlCountInvalidDates) > 0)
                {
                    return "Utvalg inneholder ugyldige registreringer, manglende ansattnummer eller dato.";
                }
                return "";
            }
            catch (Exception e)
            {
                // A query error is returned as message text, so the selection is treated as
                // invalid and the flow stops.
                return "CheckThatCustomerIsAllSame: Error with sql\n\n"+e.Message;
            }
        }
    }
}
