/*
 * Reads time-registration rows from TransMain by ID into HourItem objects and stamps an order
 * number onto those rows. GetHours feeds the window's grid, and the window calls
 * CheckThatCustomerIsAllSame before AddOrdreNrToThoseRecords so that one order number covers one
 * customer's hours. Both the query and the update build a comma-separated ID list inside the SQL
 * text. The update reports its outcome through message boxes rather than a return value.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    public class DBmanagement
    {
        private readonly IUniClientConnection Connection;
        private List<int> Records;

        public DBmanagement(IUniClientConnection conn, List<int> records)
        {
            Records = records;
            Connection = conn;
        }

        public List<HourItem> GetHours(List<int> ids)
        {
            List<HourItem> hours = new List<HourItem>();
            // Null or empty input returns an empty list without touching the database, which also
            // guarantees the ID list built below is never empty.
            if (ids == null || ids.Count == 0)
            {
                return hours;
            }
            // Builds the IN list: for ids [5, 7, 9] the loop yields "5,7,9," and the Remove below
            // strips the trailing comma to give "5,7,9".
            string entitylist = "";
            foreach (var id in ids)
            {
                entitylist += id.ToString() + ",";
            }
            try
            {
                entitylist = entitylist.Remove(entitylist.Length - 1, 1);
            }
            catch
            {
            }

            // IDs with no matching row are simply absent from the result, and with no ORDER BY the
            // rows come back in whatever order the server returns them. The correlated subquery
            // takes the first name found for the employee number, and the LEFT JOIN lets it be
            // NULL.
            var sql = @"
SELECT TM.ID, TM.Amount, TM.Date, TM.ActivitiesRef, TM.OrderRef,
TM.tl_EmployeeRef as EmployeeRef,
    (SELECT TOP 1 n1.Name FROM c..tl_Employee e1 LEFT JOIN c..c_Name n1 ON e1.NameID=n1.ID
    WHERE e1.EmployeeNumber=TM.tl_EmployeeRef) AS EmployeeName,
TM.CustomerRef
FROM ty..TransMain TM
WHERE TM.ID in (" + entitylist + ")";

            // Each column except OrderRef and EmployeeName is cast directly, so a NULL in any
            // other selected column throws instead of being defaulted.
            using (SqlDataReader dataReader = Connection.ExecuteReader(sql))
            {
                while (dataReader.Read())
                {
                    var id = (int)dataReader["ID"];
                    DateTime date = (DateTime)dataReader["Date"];
                    // Unboxing needs the column to arrive as a SQL float; any other numeric type
                    // throws InvalidCastException.
                    double amount = (double)dataReader["Amount"];
                    var actref = (int)dataReader["ActivitiesRef"];
                    // A missing order becomes 0, which the ISNULL test in AddOrdreNrToThoseRecords
                    // also treats as having no order.
                    var orderref = dataReader["OrderRef"] is DBNull ? 0 : (int)dataReader["OrderRef"];
                    var employeeref = (int)dataReader["EmployeeRef"];
                    // A NULL from the subquery becomes an empty string.
                    var employeename = dataReader["EmployeeName"] as string ?? "";
                    var customerref = (int)dataReader["CustomerRef"];
                    var item = new HourItem(id, date, amount, orderref, actref, employeeref, employeename, customerref);
                    hours.Add(item);
                }
            }
            return hours;
        }

        /// <summary>
        /// Sets OrderRef to ordrenr on the given rows, but only where OrderRef is NULL or 0, so
        /// rows already tied to an order keep it. Any exception, including one from a null list, is
        /// caught and shown in a message box instead of propagating.
        /// </summary>
        public void AddOrdreNrToThoseRecords(int ordrenr, List<HourItem> items)
        {
            try
            {
                string entitylist = "";

                foreach (var item in items)
                {
                    entitylist += item.ID.ToString() + ",";
                }
                try
                {
                    // With an empty list this becomes Remove(-1, 1), which throws and is
                    // swallowed; the Count check below then skips the update.
                    entitylist = entitylist.Remove(entitylist.Length - 1, 1);
                }
                catch
                {
                }

                var sql = @" UPDATE ty..TransMain " +
                    " SET OrderRef=@1 " +
                    " WHERE ID in (" + entitylist + ") AND ISNULL(OrderRef,0)=0";

                if (items.Count != 0)
                {
                    // ordrenr is handed to Execute along with the statement, whose text refers to
                    // it as @1.
                    Connection.Execute(sql, ordrenr);
                }
                // Shown whenever no exception occurred, including when items was empty or no row
                // still had an empty OrderRef.
                MessageBox.Show("Order ref has been succesfully set to " + ordrenr.ToString() + " for the selected records");
            }
            catch (Exception e)
            {
                MessageBox.Show("AddOrdreNrToThoseRecords : \n\n" + e.Message);
            }
        }

        /// <summary>
        /// Compares every item's CustomerRef with the first one's. An empty or null list makes
        /// First throw, which is swallowed, so such input yields true.
        /// </summary>
        public bool CheckThatCustomerIsAllSame(List<HourItem> items)
        {
            try
            {
                var customer = items.First().CustomerRef;
                foreach (var item in items)
                {
                    if (item.CustomerRef != customer)
                    {
                        return false;
                    }
                }
            }
            catch
            {
            }
            return true;
        }
    }
}
