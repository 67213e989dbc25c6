/*
 * Exposes an order-item window to a COM host. The host first assigns `us`, which builds the
 * connection that both activation methods need; without it they return false or a zero handle.
 * `Activate` shows a modal window that is not kept. `ActivateForDx` keeps its window in `Window`,
 * which `SetCurrent`, `SetOrderNumber` and `Clear` then act on, so it must be called before them.
 */
using Fennotor.Timereg.Gui.OrderItem;
using System;
using System.Runtime.InteropServices;
using Fennotor.Interop.UniV3.UserConnections;
using System.Windows.Interop;
using System.Windows;

namespace ObveDorOrderItemLib
{
    [ComVisible(true)]
    [Guid("FB710B57-81E3-446D-828D-F4C47F917263")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObveDorOrderItem
    {
        /// <summary>
        /// Runs once, before the first instance is made, so the grid licence is set before any
        /// window opens.
        /// </summary>
        static ObveDorOrderItem()
        {
            XceedDataGridLicense.Install();
        }

        private MainWindow Window;
        private IUniClientConnection Connection { get; set; }

        /// <summary>
        /// The setter replaces the connection with one built from the host's object; the `dynamic`
        /// cast makes overload selection happen at runtime.
        /// </summary>
        public object us
        {
            get
            {
                return Connection.US;
            }
            set
            {
                Connection = ConnectionHelper.CreateUniClientConnectionFromUS((dynamic)value);
            }
        }

        public ObveDorOrderItem()
        {
        }

        public Boolean CheckSave()
        {
            return true;
        }

        public Boolean SaveData(int currentNo)
        {
            return true;
        }

        /// <summary>
        /// Blocks until the modal window closes and returns true whatever happened inside it.
        /// </summary>
        public Boolean Activate()
        {
            if (Connection == null)
                return false;
            MainWindow window = new MainWindow(Connection);
            window.ShowDialog();
            return true;
        }

        /// <summary>
        /// Shows a non-modal 100x100 window and returns its native handle; any failure is shown in
        /// a message box and yields `IntPtr.Zero`.
        /// </summary>
        public IntPtr ActivateForDx()
        {
            if (Connection == null)
                return IntPtr.Zero;
            try
            {
                this.Window = new MainWindow(Connection);
                Window.Width = 100;
                Window.Height = 100;
                Window.HorizontalAlignment = HorizontalAlignment.Left;
                Window.VerticalAlignment = VerticalAlignment.Top;
                Window.Show();
                var helper = new WindowInteropHelper(Window);
                return helper.EnsureHandle();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return IntPtr.Zero;
        }

        public Boolean SetCurrent(int no)
        {
            return this.SetOrderNumber(no);
        }

        /// <summary>
        /// Returns false even when clearing succeeds.
        /// </summary>
        public Boolean Clear()
        {
            Window.Clear();
            return false;
        }

        /// <summary>
        /// Any exception from `SetOrder` is reported in a message box and turned into false.
        /// </summary>
        public Boolean SetOrderNumber(int orderNr)
        {
            try
            {
                Window.SetOrder(orderNr);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
