/*
 * Exposes a WPF window to COM callers as a late-bound component. Activate turns the
 * caller-supplied `us` object into connection info, then creates and shows MainWindow for the
 * given reference. While it runs, missing dependency assemblies are loaded from this library's own
 * folder. SetMother and SetCurrent act on that window, so they need a successful Activate first.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Fennotor.Connections.USInterop;
using Fennotor.Connections.Uni;
using Fennotor.Timereg.Key.EmployeeDay;
using System.Windows.Interop;
using System.Windows;
using System;

namespace ObveDorKeyEmpDayLib
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3F501CA7-A909-40A5-9FE9-989FEBD76418")]
    public class ObveDorKeyEmpDay
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetForegroundWindow(IntPtr hWndNewParent);

        /// <summary>
        /// A static constructor runs once, before the first instance is created, so the grid
        /// licence is set before MainWindow can build any grid.
        /// </summary>
        static ObveDorKeyEmpDay()
        {
            XceedDataGridLicense.Install();
        }

        /// <summary>
        /// Null until Activate creates the window; SetMother and SetCurrent dereference it.
        /// </summary>
        private MainWindow m_window = null;

        /// <summary>
        /// Must be set by the COM caller before Activate, which passes it to USUniConnectionInfo.
        /// </summary>
        public object us { get; set; }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Specify the path to the dependency assembly.
            var folder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var assemblyPath = System.IO.Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");

            try
            {
                // Load the dependency assembly.
                return Assembly.LoadFrom(assemblyPath);
            }
            catch (Exception)
            {
                // Returning null lets the runtime report its usual load failure.
                return null;
            }

        }

        public bool Activate(int transmainref)
        {
            if (transmainref < 1)
                return false;
            // The resolver is attached only while Activate runs; the finally block detaches it on
            // success and on failure alike.
            System.AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            try
            {

                USUniConnectionInfo ui = new USUniConnectionInfo(us);

                Fennotor.Connections.Uni.UniConnectionInfo uci = new Fennotor.Connections.Uni.UniConnectionInfo();

                uci.DataSource = ui.DataSource;
                uci.UserId = ui.UserId;
                uci.Password = ui.Password;
                uci.ClientNo = ui.ClientNo;
                uci.ClientYear = ui.ClientYear;
                uci.UniUserId = ui.UniUserId;
                uci.ModuleId = ui.ModuleId;

                m_window = new MainWindow((IUniConnectionInfo)ui, transmainref);

                m_window.Show();

            }
            catch (Exception e)
            {
                // Any startup failure is shown to the user, and Activate then returns false.
                MessageBox.Show(string.Format("ObveDorKeyEmpDay - Det oppstod en feil ved oppstart av fraværskode-visningen: {0}", e.ToString()));
                return false;
            }
            finally
            {
                System.AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            }

            return true;
        }

        public void SetMother(int parentWindowHandle)
        {
            // EnsureHandle creates the native window handle even if the window has not been shown.
            var helper = new WindowInteropHelper(m_window);

            // Ensure the window is created
            helper.EnsureHandle();

            m_window.Topmost = true;

        }

        public bool SetCurrent(int no)
        {
            if (no < 1)
                return false;

            try
            {
                m_window.SetCurrent(no);
                return true;
            }
            catch (Exception e)
            {
                // The null-conditional operator keeps an exception without an inner exception from
                // failing here.
                MessageBox.Show("Set project number: " + e.Message + e.InnerException?.Message);
                return false;
            }

        }
    }
}
