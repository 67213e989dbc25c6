/*
 * Opens the payroll defaults main window as a modal dialog for a COM caller. The static
 * constructor installs the grid license. Each instance also hooks assembly resolution so that
 * dependencies load from this library's own folder. Callers set us or Connection before calling
 * Activate.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.PayrollDefaults;

namespace ObveDorPayrollDefaultsLib
{
    [ComVisible(true)]
    [Guid("0B5CD460-2E91-4785-AD0E-DA1694A7EE36")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GenerateWindow
    {
        static GenerateWindow()
        {
            XceedDataGridLicense.Install();
        }

        public GenerateWindow()
        {
            // Each instance adds this handler, and the finalizer removes it.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        public object us
        {
            get => Connection.US;
            // Wraps the raw US object in a new client connection. The getter throws if Connection
            // is still null.
            set => Connection = ConnectionHelper.CreateUniClientConnectionFromUS(value, null);
        }

        public IUniClientConnection Connection { get; set; }

        ~GenerateWindow()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var assemblyName = new AssemblyName(args.Name);
            var simpleName = assemblyName.Name;

            // Aero2 theme assemblies are declined without probing for a file.
            if (simpleName.StartsWith("Xceed.Wpf.Controls.") && simpleName.EndsWith(".Aero2"))
                return null;

            var filePath = Path.Combine(directory, $"{simpleName}.dll");

            try
            {
                return Assembly.LoadFrom(filePath);
            }
            catch (Exception e)
            {
                // Satellite, serializer and optional theme assemblies fail quietly, while any
                // other load failure is shown to the user.
                if (simpleName.EndsWith(".resources") || simpleName.EndsWith(".XmlSerializers") ||
                    simpleName.EndsWith(".AeroLite") || simpleName.EndsWith(".classic"))
                    return null;

                MessageBox.Show(e.ToString(), "Error loading assembly", MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
        }

        public bool Activate()
        {
            try
            {
                var window = new MainWindow(Connection);
                // This blocks until the dialog closes. False means an exception was reported
                // instead.
                window.ShowDialog();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("ObveDorPayrollDefaultsLib.GenerateWindow " + e.Message);
                return false;
            }
        }
    }
}
