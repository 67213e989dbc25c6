/*
 * Lets a COM client open a modal settings dialog: the client assigns US, then calls Activate,
 * which builds a connection from it and shows the dialog. Any failure is reported in a message
 * box. While an instance lives, its AppDomain handler loads unresolved assemblies from this
 * assembly's folder.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;

namespace ObveDorSettingsLib
{
    [Guid("ADA33AD2-FFFA-481F-A9F8-6C707B5B22E1")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComPublishingPreferences
    {
        public object US { get; set; }

        public ComPublishingPreferences()
        {
            // Each new instance adds its own subscription, which is removed only when the
            // finalizer runs.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        ~ComPublishingPreferences()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }

        public bool Activate()
        {
            try
            {
                // US must be assigned first; the dynamic cast defers binding of this call to run
                // time.
                dynamic us = ConnectionHelper.CreateUniClientConnectionFromUS((dynamic)this.US);
                var frm = new Fennotor.Timereg.UserInterfaces.Settings.PublishingPreferences
                {
                    Connection = us,
                };

                return frm.ShowDialog();
            }
            catch (Exception ex)
            {
                OnError("Feil ved lasting av grensesnitt.", ex);
                // Any failure while building the connection or showing the dialog returns false
                // after the message.
                return false;
            }
        }

        static void OnError(string message, Exception ex)
        {
            MessageBox.Show(message + "\n" + ex.ToString(), "Feil",
                MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Based on answer in http://stackoverflow.com/a/3501742

            var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var assemblyName = new AssemblyName(args.Name);
            var name = assemblyName.Name;

            // Workaround for missing Aero2 components, which will give fallback to Aero
            if (name.StartsWith("Xceed.Wpf.Controls.") && name.EndsWith(".Aero2"))
                return null;

            var path = Path.Combine(assemblyPath, string.Format("{0}.dll", name));
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (Exception ex)
            {
                // These satellite or optional theme assemblies fail silently with null, so the
                // runtime applies its own fallback without a message box.
                if (name.EndsWith(".resources") || name.EndsWith(".XmlSerializers") ||
                    name.EndsWith(".AeroLite") || name.EndsWith(".classic"))
                    return null;

                OnError("Error loading assembly " + args.Name + ".", ex);
                return null;
            }
        }
    }
}
