/*
 * Reads order lines with anbudtype 1 from c..VareLnOrdre and the amounts booked against them in
 * ty..TransMain, all through one connection held in a static field. The two list methods join each
 * line with its summed TransMain amounts in SQL and turn each returned row into a tabsInfoItem.
 * The window calls one of them, depending on whether an order number is set. The remaining methods
 * each fetch one column or one aggregate for a single line ID or for an item and order pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.Gui.OrderItem
{
    class DBmgmt
    {
        /// <summary>
        /// Static, so constructing any DBmgmt replaces the connection used by every instance; it
        /// must be set before any query method runs.
        /// </summary>
        public static IUniClientConnection Connection;

        public DBmgmt(IUniClientConnection connection)
        {
            Connection = connection;
        }

        /// <summary>
        /// Returns the lines of one order, each with its ordered quantity, amount worked and amount
        /// remaining as computed by the query; an order with no matching lines gives an empty list.
        /// </summary>
        public List<tabsInfoItem> getDataReferedToAnOrder(int ordrenr)
        {

            List<tabsInfoItem> items = new List<tabsInfoItem>();
            string ItemNr = "";
            string Varetekst = "";

            decimal Antall = 0;
            double AmountWorked = 0;
            double AmountRemaining = 0;

            int Anbudtype = 0;
            // Column 4 sums TransMain.Amount for the same order and item, or gives 0 when nothing
            // is booked; column 5 is Antall minus that sum. Example: Antall 10 with bookings of 3
            // and 4 gives worked 7 and remaining 3.
            string query = @"SELECT VN.itemnr
                , VN.Ordrenr
                , VN.varetekst
                , VN.Antall
                , ISNULL((select SUM(TM.Amount) from ty..TransMain as TM where TM.orderref=VN.Ordrenr and TM.ItemNr=VN.itemnr),0)
                , VN.ANTALL-ISNULL((select SUM(TM.Amount) from ty..TransMain as TM where TM.orderref=VN.Ordrenr and TM.ItemNr=VN.itemnr),0)
                FROM c..VareLnOrdre as VN
                where anbudtype=1
                and VN.Ordrenr=@1
                and VN.ItemNr<>'null'
                ORDER BY VN.itemnr, VN.ordrenr";

            // The order number fills @1 in the query.
            DataTable tab = Connection.ExecuteDataTable(query, ordrenr);

            if (tab.Rows.Count != 0)
            {
                foreach (DataRow row in tab.Rows)
                {
                    if (!row.ItemArray[0].Equals(DBNull.Value))
                    {
                        ItemNr = row.ItemArray[0]?.ToString() ?? "";
                        ordrenr = (int)row.ItemArray[1];
                        Varetekst = row.ItemArray[2]?.ToString() ?? "";
                        // These are unboxing casts, so each value must already have exactly the
                        // cast type (decimal for Antall, double for the two computed columns), or
                        // an InvalidCastException is thrown.
                        Antall = (decimal)row.ItemArray[3];
                        AmountWorked = (double)row.ItemArray[4];
                        AmountRemaining = (double)row.ItemArray[5];
                    }
                    tabsInfoItem item1 = new tabsInfoItem(ItemNr, Varetekst, Anbudtype, Antall, AmountWorked, AmountRemaining, ordrenr);
                    items.Add(item1);
                }
            }

            if (items != null) {
                return items;
            } else {
                MessageBox.Show("The list is empty");

                tabsInfoItem item1 = new tabsInfoItem(ItemNr, Varetekst, Anbudtype, Antall, AmountWorked, AmountRemaining, ordrenr);
                items.Add(item1);

                return items;
            }
         
        }

        /// <summary>
        /// Runs the same query and row mapping as getDataReferedToAnOrder but without the order
        /// filter, so it returns every matching line across all orders, sorted by item and then by
        /// order.
        /// </summary>
        public List<tabsInfoItem> getAllData()
        {
            List<tabsInfoItem> items = new List<tabsInfoItem>();
            string ItemNr = "";
            string Varetekst = "";

            int Ordrenr = 0;
            decimal Antall = 0;
            double AmountWorked = 0;
            double AmountRemaining = 0;

            int Anbudtype = 0;
            string query = @"SELECT VN.itemnr
                , VN.Ordrenr
                , VN.varetekst
                , VN.Antall
                , ISNULL((select SUM(TM.Amount) from ty..TransMain as TM where TM.orderref=VN.Ordrenr and TM.ItemNr=VN.itemnr),0)
                , VN.ANTALL-ISNULL((select SUM(TM.Amount) from ty..TransMain as TM where TM.orderref=VN.Ordrenr and TM.ItemNr=VN.itemnr),0)
                FROM c..VareLnOrdre as VN
                where anbudtype=1
                and VN.ItemNr<>'null'
                ORDER BY VN.itemnr, VN.ordrenr";

            DataTable tab = Connection.ExecuteDataTable(query);

            if (tab.Rows.Count != 0)
            {
                foreach (DataRow row in tab.Rows)
                {
                    if (!row.ItemArray[0].Equals(DBNull.Value))
                    {
                        ItemNr = row.ItemArray[0]?.ToString() ?? "";
                        Ordrenr = (int)row.ItemArray[1];
                        Varetekst = row.ItemArray[2]?.ToString() ?? "";
                        Antall = (decimal)row.ItemArray[3];
                        AmountWorked = (double)row.ItemArray[4];
                        AmountRemaining = (double)row.ItemArray[5];
                    }
                    tabsInfoItem item1 = new tabsInfoItem(ItemNr, Varetekst, Anbudtype, Antall, AmountWorked, AmountRemaining, Ordrenr);
                    items.Add(item1);
                }
            }

            if (items != null)
            {
                return items;
            }
            else
            {
                MessageBox.Show("The list is empty");

                tabsInfoItem item1 = new tabsInfoItem(ItemNr, Varetekst, Anbudtype, Antall, AmountWorked, AmountRemaining, Ordrenr);
                items.Add(item1);

                return items;
            }
        }

        /// <summary>
        /// Collects the IDs of the same set of lines that the list methods read, skipping null IDs;
        /// the list is empty when none match.
        /// </summary>
        public List<int> getIDs()
        {
            List<int> listIDs = new List<int>();

            string query = @"SELECT ID FROM c..VareLnOrdre where anbudtype=1 and ItemNr<>'null'";

            DataTable tab = Connection.ExecuteDataTable(query);
            if (tab.Rows.Count != 0)
            {
                foreach (DataRow row in tab.Rows)
                {
                    if (!row.ItemArray[0].Equals(DBNull.Value))
                    {
                        listIDs.Add((int)row.ItemArray[0]);
                    }
                }
            }

            return listIDs;
        }

        /// <summary>
        /// Reads the quantity of one line; Rows[0] throws when no line has this ID, and the cast
        /// requires a decimal value.
        /// </summary>
        public decimal getAntallFraItem(int ID)
        {
            string query = @"SELECT antall FROM c..VareLnOrdre where ID=@1";
            object[] p = { ID };

            DataTable tab = Connection.ExecuteDataTable(query, p);

            decimal antall = (decimal)tab.Rows[0].ItemArray[0];

            return antall;
        }

        /// <summary>
        /// Sums the booked amounts for one item on one order; this is the same figure as column 4
        /// of the list queries, but without the ISNULL wrapper.
        /// </summary>
        public double getAmountWorked(string ItemNr, int OrderRef)
        {
            double AmountWorked = 0;

            string query = @"select SUM(Amount) from ty..TransMain where orderref=@1 and ItemNr=@2";
            // The array order follows @1 and @2 in the query text.
            object[] p = { OrderRef, ItemNr };

            AmountWorked = Connection.GetSQL<double>(query, p);

            return AmountWorked;
        }

        /// <summary>
        /// Antall is passed in rather than read here, so the caller decides which quantity the
        /// booked sum is subtracted from.
        /// </summary>
        public double getAmountRemaining(decimal Antall, string ItemNr, int OrderRef)
        {
            double AmountWorked = 0;

            // When no transactions match, ISNULL makes the subtraction give Antall, as in the
            // joined queries above.
            string query = @"select @1-ISNULL(SUM(Amount),0) as Soustraction from ty..TransMain where orderref=@2 and ItemNr=@3";
            // The array order follows @1, @2 and @3 in the query text.
            object[] p = { Antall, OrderRef, ItemNr };

            AmountWorked = Connection.GetSQL<double>(query, p);

            return AmountWorked;
        }

        /// <summary>
        /// Returns an empty string when the ID is not found; the string cast throws if the column
        /// holds NULL.
        /// </summary>
        public string getVaretekst(int ID)
        {
            string Varetekst = "";
            string query = @"SELECT Varetekst FROM c..VareLnOrdre where ID=@1";
            object[] ar = { ID };

            DataTable tab = Connection.ExecuteDataTable(query, ar);
            if (tab.Rows.Count > 0)
            {
                Varetekst = (string)tab.Rows[0].ItemArray[0];
            }

            return Varetekst;
        }

        public string getItemNr(int ID)
        {
            string ItemNr = "";

            string query = @"SELECT ItemNr FROM c..VareLnOrdre where ID=@1";
            object[] ar = { ID };

            DataTable tab = Connection.ExecuteDataTable(query, ar);
            if (tab.Rows.Count > 0)
            {
                // DBNull.ToString() gives an empty string, so a NULL item number also yields "".
                ItemNr = tab.Rows[0].ItemArray[0]?.ToString() ?? "";
            }

            return ItemNr;
        }

        /// <summary>
        /// Like getAntallFraItem, this throws when no line has this ID, and the cast requires an
        /// int value.
        /// </summary>
        public int getOrdrenr(int ID)
        {
            string query = @"SELECT Ordrenr FROM c..VareLnOrdre where ID=@1";
            object[] p = { ID };

            DataTable tab = Connection.ExecuteDataTable(query, p);
            int OrdreNr = (int)tab.Rows[0].ItemArray[0];

            return OrdreNr;
        }

        public int getAnbudtype(int ID)
        {
            string query = @"SELECT anbudtype FROM c..VareLnOrdre where ID=@1";
            object[] p = { ID };

            DataTable tab = Connection.ExecuteDataTable(query, p);

            int anbud= Connection.GetSQL<int>(query, p);

            return anbud;
        }
    }
}
