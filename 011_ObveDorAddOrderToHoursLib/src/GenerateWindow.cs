/*
 * Builds an AddOrder from a connection and a list of hour ids, for callers using COM. The
 * connection is set through us or Connection, and the hour ids arrive as one string split on the
 * bell character '\a'. Activate passes whatever Connection holds at that moment, so it is set
 * first, and it reports any failure with a message box and a false result.
 */
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.AddOrderToHours;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObveDorAddOrderToHoursLib
{
    [ComVisible(true)]
    [Guid("ECF1BA16-C6A3-4A5A-B748-20C95D91F320")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GenerateWindow
    {
        AddOrder ClassInstance;
        public object us
        {
            get
            {
                return Connection.US;
            }
            set
            {
                // The value is dispatched dynamically, so the overload of
                // CreateUniClientConnectionFromUS is chosen at run time from the value's actual
                // type.
                this.Connection = ConnectionHelper.CreateUniClientConnectionFromUS((dynamic)value);
            }
        }
        public IUniClientConnection Connection { get; set; }
        public string HoursIds { get; set; }
        public bool Activate(string strHours)
        {
            try
            {
                // For example, "12\a\a34\ax" gives [12, 34]: the empty piece is skipped and "x"
                // fails Convert.ToInt32 and is silently dropped by the inner catch.
                List<string> lstStr = strHours.Split('\a').ToList();
                List<int> hourIds = new List<int>(); 
                foreach (var row in lstStr)
                {
                    try
                    {
                        if (row != "")
                        {
                            int id = Convert.ToInt32(row);
                            hourIds.Add(id);
                        }
                    }
                    catch { }
                }
                // Each call replaces the previous AddOrder.
                ClassInstance = new AddOrder(Connection, hourIds);
                return true;
            }
            catch(Exception e)
            {
                // A null strHours also ends up here, because Split throws before any id is parsed.
                System.Windows.MessageBox.Show("ObveDorAddOrderToHoursLib.GenerateWindow " + e.Message);
                return false;
            }
        }
    }
}
