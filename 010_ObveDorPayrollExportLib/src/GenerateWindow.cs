/*
 * Opens a MainForm window for one record number given as text, using a connection set either
 * directly or built from a dynamic US object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Interop;

using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.PayrollExport.GUI;

namespace ObveDorPayrollExportLib
{
    [ComVisible(true)]
    [Guid("CC570961-5128-4AA5-AF03-69992DC28EAA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GenerateWindow
    {
        /// <summary>
        /// Holds the last form shown, and each Activate call replaces it.
        /// </summary>
        private MainForm Window;

        /// <summary>
        /// sets unicconnection given with US parameter
        /// USE THIS FOR PYTHON INTERFACE!
        /// </summary>
        public dynamic us
        {
            get
            {
                // Reads US back from Connection, so Connection must be set before this getter is
                // used.
                return Connection.US;
            }
            set
            {
                Connection = Fennotor.Interop.UniV3.UserConnections.ConnectionHelper.CreateUniClientConnectionFromUS(value);
            }
        }

        public IUniClientConnection Connection { get; set; }

        public string Invoicesnrs { get; set; }

        //executes the window, NOT THREADED!
        public bool Activate(string id)
        {
            try
            {
                // A text such as "42" gives 42, while non-numeric text throws and lands in the
                // catch below.
                int internalnr = Convert.ToInt32(id);
                Window = new MainForm(Connection, internalnr);
                Window.Show();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("PayrollExport, GenerateWindow, Activate: Have you selected any item? \n" + e.Message);
            }
            // True is returned on success and failure alike, so failures show only in the message
            // box.
            return true;
        }
        
    }

}
