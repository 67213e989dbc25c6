/*
 * Exposes a COM-visible entry point through which a host opens a modal window for an order number.
 * The host must first assign us, which builds the connection the window uses. Activate then shows
 * the window while a handler loads missing assemblies from this library's folder. CheckSave and
 * Clear report true, and SaveData reports false, without doing other work.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;

namespace ObveDorOrderInvoiceGroupsLib
{
    [Guid("8876F691-5555-4FD0-9C16-A1DF2700FD16")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ObveDorOrderInvoiceGroups
    {
        private MainWindow Window;

        private IUniClientConnection Connection { get; set; }

        /// <summary>
        /// The setter wraps the host's object in a new connection; the getter reads back through
        /// Connection, so it needs a prior set.
        /// </summary>
        public dynamic us
        {
            get { return Connection.US; }
            set { Connection = ConnectionHelper.CreateUniClientConnectionFromUS(value); }
        }


        /// <summary>
        /// Runs once before first use of the class, so the grid license is in place before any
        /// window is built.
        /// </summary>
        static ObveDorOrderInvoiceGroups()
        {
            XceedDataGridLicense.Install();
        }


        public bool CheckSave()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Check save: " + ex.Message);
                return true;
            }
        }


        public bool SaveData(int number)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save data: " + ex.Message);
                return false;
            }
        }


        public bool Clear()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Clear: " + ex.Message);
                return false;
            }
        }



        public bool Activate(int no)
        {
            try
            {
                // Without a connection from us, no window opens and the call reports false.
                if (Connection == null) return false;

                // The resolver is hooked only around ShowDialog, which blocks until the window
                // closes.
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

                Window = new MainWindow(Connection);
                Window.Title = "©Nordvik Data AS - TimeregV3 - Fakturerte timer på ordre " + no;
                Window.SetOrder(no);
                Window.ShowDialog();

                AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Activate: " + ex.Message);
                return false;
            }
        }


        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AssemblyName assemblyName = new AssemblyName(args.Name);
            string dllName = assemblyName.Name;
            // Xceed Aero2 theme assemblies get null, so their load fails as it would unhandled.
            if (dllName.StartsWith("Xceed.Wpf.Controls.") && dllName.EndsWith(".Aero2"))
                return null;
            string assemblyPath = Path.Combine(folderPath, string.Format("{0}.dll", dllName));
            try
            {
                return Assembly.LoadFrom(assemblyPath);
            }
            catch (Exception ex)
            {
                // Satellite resource and serializer assemblies are often probed and may be absent,
                // so their failure stays silent; any other failure shows an error box.
                if (dllName.EndsWith(".resources") || dllName.EndsWith(".XmlSerializers"))
                    return null;
                MessageBox.Show("Error loading assembly " + args.Name + ": " + ex.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
        }
    }
}
