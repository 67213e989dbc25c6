/*
 * Exposes a COM entry point that opens a WPF MainWindow for a set of hour ids. Callers assign `us`
 * to build Connection, then call Activate with ids separated by the BEL character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.HoursWithoutOrder;

namespace ObveDorHoursWithoutOrderLib
{
    [ComVisible(true)]
    [Guid("6EFA3138-F416-4394-A53F-15D37140E602")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GenerateWindow
    {
        private MainWindow Window;
        /// <summary>
        /// Runs once, before first use of the class, so the grid license is set before any
        /// MainWindow exists.
        /// </summary>
        static GenerateWindow()
        {
            XceedDataGridLicense.Install();
        }
        public object us
        {
            get { return Connection.US; }
            set { Connection = ConnectionHelper.CreateUniClientConnectionFromUS((dynamic)value); }
        }
        public IUniClientConnection Connection { get; set; }
        public string HoursIds { get; set; }

        public bool Activate(string strHours)
        {
            List<string> strHoursList = strHours.Split('\u0007').ToList();
            List<int> intHoursList = new List<int>();
            foreach (string strHour in strHoursList)
            {
                try
                {
                    int hour = Convert.ToInt32(strHour);
                    intHoursList.Add(hour);
                }
                catch { }
            }
            // Each call opens a new window.
            Window = new MainWindow(Connection, intHoursList);
            Window.Show();
            return true;
        }
    }
}
