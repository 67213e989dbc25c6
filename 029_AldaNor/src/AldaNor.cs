/*
 * Runs a Windows service that repeatedly imports data for every client number listed in the
 * configuration. The constructor prepares a worker thread, and OnStart runs Run on it. OnStop,
 * OnPause and OnContinue only set the shared stopping and paused flags, which Run checks between
 * steps. Run first loads the configuration and looks up each client's latest year to build one
 * ImportClient per server and client pair. It then loops: it runs a TransImport for each client
 * and sleeps for the configured interval between passes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;
using UniConnectionInfo = Fennotor.Connections.Uni.UniConnectionInfo;
using CyteDex;

namespace AldaNor
{
    public partial class AldaNor : ServiceBase
    {
        public const string DefaultServiceName = "AldaNor";
        public const string DefaultDisplayName = "Fennotor Timeimport";
        /// <summary>
        /// A Thread can be started only once, so this service instance supports a single OnStart.
        /// </summary>
        private readonly Thread workerThread;
        /// <summary>
        /// The service control callbacks and the worker thread share these flags; Run resets all
        /// three when it starts and when it ends.
        /// </summary>
        private bool running, stopping, paused;

        public AldaNor()
        {
            InitializeComponent();

            ServiceName = DefaultServiceName;
            CanPauseAndContinue = true;
            CanShutdown = true;
            CanStop = true;
            running = false;
            stopping = false;
            paused = false;

            // The thread is created but not started; OnStart starts it.
            workerThread = new Thread(Run);
        }

        protected override void OnStart(string[] args)
        {
            workerThread.Start();
        }

        protected override void OnStop()
        {
            // Only requests a stop; Run notices it before the next client, within 5 seconds while
            // paused, or after a pass, but an interval sleep already under way runs to its end.
            stopping = true;
        }

        protected override void OnPause()
        {
            // Takes effect before the next client is imported, not in the middle of an import.
            paused = true;
        }

        protected override void OnContinue()
        {
            paused = false;
        }

        private void LogEvent(string message, EventLogEntryType type = EventLogEntryType.Information)
        {
            EventLog.WriteEntry(message, type);
        }

        public void Run()
        {
            // A second call while a run is active returns at once instead of starting another
            // loop.
            if (running)
            {
                return;
            }

            running = true;
            stopping = false;
            paused = false;

            LogEvent("Loading configuration...", EventLogEntryType.Information);
            int interval;
            var clients = new List<ImportClient>();
            try
            {
                var config = ConfigHelper.GetConfig();
                // The configuration gives seconds and Thread.Sleep takes milliseconds, so the
                // default of 30 becomes 30000.
                interval = config.Interval * 1000;

                foreach (var server in config.Servers)
                {
                    // Decrypted once per server and reused for each of its clients.
                    var password = server.GetDecryptedPassword();
                    foreach (var clientNo in server.Clients)
                    {
                        short year;

                        var builder = new SqlConnectionStringBuilder();
                        builder.DataSource = server.DataSource;
                        // A missing or empty UserId switches to Windows integrated authentication,
                        // and the password is not used.
                        if (!string.IsNullOrEmpty(server.UserId))
                        {
                            builder.UserID = server.UserId;
                            builder.Password = password;
                        }
                        else
                        {
                            builder.IntegratedSecurity = true;
                        }

                        using (DbConnection dbcon = new FennotorConnectionFactory(builder.ToString()).CreateConnection())
                        {
                            dbcon.Open();
                            // Takes the highest year recorded for this client number; a result
                            // that is not a short makes the cast throw, which ends startup through
                            // the catch below.
                            year = (short)dbcon.ExecuteScalar("SELECT MAX(Year) FROM uniadmin..adm_Client WHERE Number = @0;", clientNo);
                        }

                        var connectionInfo = new UniConnectionInfo(server.DataSource, 4, clientNo, year, 2)
                        {
                            UserId = server.UserId,
                            Password = password
                        };

                        var client = new ImportClient
                        {
                            connectionInfo = connectionInfo
                        };

                        clients.Add(client);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading the configuration or resolving any client aborts the
                // whole startup; running is cleared so Run can be called again.
                LogEvent("Startup failed:" + Environment.NewLine + ex, EventLogEntryType.Error);
                running = false;
                return;
            }
            LogEvent("Started.", EventLogEntryType.Information);

            while (!stopping)
            {
                foreach (var client in clients)
                {
                    // While paused, checks for a stop request every 5 seconds.
                    while (paused)
                    {
                        if (stopping)
                        {
                            // This break leaves only the wait loop; the check below leaves the
                            // client loop.
                            break;
                        }
                        Thread.Sleep(5 * 1000);
                    }

                    if (stopping)
                    {
                        break;
                    }

                    // A failure affects only this client: it is logged with the data source and
                    // client number, and the loop goes on to the next client.
                    try
                    {
                        // A new import is built on each pass, filtered to rows whose Status is 0
                        // or -1.
                        var import = new TransImport(client.connectionInfo);
                        import.Where = new[] { "Status IN (0,-1)" };

                        import.FetchData();
                        import.Import();
                    }
                    catch (Exception ex)
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("DataSource: " + client.connectionInfo.DataSource);
                        sb.AppendLine("Client: " + client.connectionInfo.ClientNo);
                        sb.AppendLine();
                        sb.AppendLine(ex.ToString());

                        LogEvent(sb.ToString(), EventLogEntryType.Error);
                    }
                }
                // Skips the interval sleep once a stop has been requested.
                if (stopping)
                {
                    break;
                }
                Thread.Sleep(interval);
            }

            LogEvent("Stopped.", EventLogEntryType.Information);

            // Resetting the flags lets a later Run call start cleanly.
            running = false;
            stopping = false;
            paused = false;
        }
    }
}
