/*
 * Lets a COM client open the order hour activity inclusion dialog. The client sets us, which
 * GetStartupInfo turns into connection settings for a Bootstrapper; the Bootstrapper supplies the
 * view, which is shown modally. Each instance hooks a static assembly-resolve handler that loads
 * missing dependencies from this library's own folder, and unhooks it in the finalizer.
 */
using Fennotor.Connections.USInterop;
using Fennotor.Timereg;
using Fennotor.Timereg.Logging;
using Fennotor.Timereg.Logging.Log4Net;
using Fennotor.Timereg.Main;
using Fennotor.Timereg.UI;
using Fennotor.Timereg.UI.Views;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CTimeregV3Lib
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1863E962-6CE2-4B54-880D-BAC430479173")]
    public class CTimeregV3
    {
        private static readonly ILoggingProvider LoggingProvider = new Log4NetLoggingProvider();
        /// <summary>
        /// Static, so the static resolve handler can log without an instance.
        /// </summary>
        private static readonly ILogger Logger = LoggingProvider.GetLogger(typeof(CTimeregV3).FullName);

        public CTimeregV3()
        {
            // Every construction adds another subscription of the same static handler, and each
            // finalizer removes one.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// Must be set before OpenOrderHourActivityInclusion, because GetStartupInfo passes it to
        /// USUniConnectionInfo.
        /// </summary>
        public object us { get; set; }

        ~CTimeregV3()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Logger.Log(LogLevel.Test, "AssemblyResolve: " + args.Name + " (requested by: " + (args.RequestingAssembly?.FullName ?? "-") + ")");
            var directory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var name = new AssemblyName(args.Name);
            var n = name.Name;
            // These Xceed theme assemblies are declined without any load attempt.
            if (n.StartsWith("Xceed.Wpf.Controls.") && n.EndsWith(".Aero2")) return null;

            var path = System.IO.Path.Combine(directory, $"{n}.dll");
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (Exception ex)
            {
                // Failed loads of resource, serializer and theme assemblies return null without
                // logging; any other failure is logged first.
                if (n.EndsWith(".resources")
                    || n.EndsWith(".XmlSerializers")
                    || n.EndsWith(".AeroLite")
                    || n.EndsWith(".classic"))
                {
                    return null;
                }

                Logger.Log(LogLevel.Error, "Error loading assembly " + args.Name + ": " + ex);
            }

            return null;
        }

        private TimeregStartupInfo GetStartupInfo()
        {
            var connectionInfo = new USUniConnectionInfo(us);

            var startupInfo = new TimeregStartupInfo
            {
                Connection = new TimeregStartupInfo.ConnectionInfo
                {
                    DataSource = connectionInfo.DataSource,
                    UserId = connectionInfo.UserId,
                    Password = connectionInfo.Password,
                    UniClientNo = connectionInfo.ClientNo,
                    UniClientYear = connectionInfo.ClientYear,
                    UniUserId = connectionInfo.UniUserId,
                }
            };

            return startupInfo;
        }

        public void OpenOrderHourActivityInclusion(int orderNo)
        {
            var bootstrapper = new Bootstrapper(GetStartupInfo());

            var window = bootstrapper.Get<OrderHourActivityInclusionView>();

            window.OrderNo = orderNo;

            // Blocks the COM caller until the dialog closes.
            window.ShowDialog();
        }
    }
}
