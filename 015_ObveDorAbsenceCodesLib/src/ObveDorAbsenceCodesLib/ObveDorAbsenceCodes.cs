/*
 * COM-visible entry point that a host activates to show the absence-code window. The static
 * constructor installs the data grid license before any instance exists. The host must set `us`
 * before calling Activate. During activation an assembly-resolve hook loads dependencies from this
 * library's folder, and the window is built from the connection details carried by `us`.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Runtime.InteropServices;

using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.USInterop;
using Fennotor.Connections.Uni;
using Fennotor.Timereg.AbsenceCodes;

namespace ObveDorAbsenceCodesLib
{
    
    /// <summary>
    /// The fixed GUID gives COM clients a stable class id, and ClassInterfaceType.None stops an
    /// automatic class interface being generated.
    /// </summary>
    [ComVisible(true)]
    [Guid("49C92EFF-45E4-4EB6-B0A9-619141AA0C77")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObveDorAbsenceCodes
    {

        static ObveDorAbsenceCodes()
        {
            XceedDataGridLicense.Install();
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string dllPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), new AssemblyName(args.Name).Name + ".dll");
            try
            {
                return Assembly.LoadFrom(dllPath);
            }
            catch (Exception)
            {
                // Returning null leaves resolution to the runtime's default failure.
                return null;
            }
        }
           
        public object us { get; set; }

        public void Activate()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            try
            {
                var usConnectionInfo = new USUniConnectionInfo(us);
                var uniConnectionInfo = new UniConnectionInfo
                {
                    DataSource = usConnectionInfo.DataSource,
                    UserId = usConnectionInfo.UserId,
                    Password = usConnectionInfo.Password,
                    ClientNo = usConnectionInfo.ClientNo,
                    ClientYear = usConnectionInfo.ClientYear,
                    UniUserId = usConnectionInfo.UniUserId,
                    ModuleId = usConnectionInfo.ModuleId,
                };

                var absenceCodesWindow = new MainWindow(usConnectionInfo.CreateUniConnectionFactory());
                // ShowDialog blocks until the window closes, so the resolve hook stays attached
                // while the window runs.
                absenceCodesWindow.ShowDialog();
            }
            catch (Exception e)
            {
                // Startup errors are shown here instead of propagating to the COM caller.
                MessageBox.Show($"ObveDorAbsenceCodesLib - Det oppstod en feil ved oppstart av fraværskode-visningen: {e.ToString()}");
            }
            finally
            {   
                // Detaching in finally removes the hook even after an error, so repeated
                // activations don't stack handlers.
                AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            }
        }
    }
}
