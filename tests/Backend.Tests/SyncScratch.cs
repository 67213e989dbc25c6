using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Fennotor.Connections.Uni;

namespace Backend.Tests
{
    /// <summary>
    /// Temporary: starts the SQL Server stand-in and creates a client from sql/schema.sql, until
    /// the shared SqlServerFixture is merged and takes its place.
    /// </summary>
    public static class SyncScratch
    {
        static readonly Lazy<string> dataSource = new Lazy<string>(Start);

        static string Root => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        static string Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Process.Start(new ProcessStartInfo("dotnet", "build -c Release stubs/SqlServer/SqlServerStandIn.csproj") { WorkingDirectory = Root, UseShellExecute = false }).WaitForExit();
            var data = Path.Combine(Path.GetTempPath(), "sync-tests-" + Guid.NewGuid());
            var server = Process.Start(new ProcessStartInfo("dotnet", "stubs/SqlServer/bin/Release/net10.0/SqlServerStandIn.dll " + port + " " + data) { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            return "127.0.0.1," + port;
        }

        public static UniConnectionInfo Client(int clientNo, int year)
        {
            var pre = "CREATE TABLE uniadmin..adm_Client (Number int, Year smallint)\nGO\nCREATE TABLE uniadmin..adm_User (ID int, Name varchar(50))\nGO\nINSERT INTO uniadmin..adm_User (ID, Name) VALUES (2, 'tester')\nGO\nCREATE TABLE t..Company (BranchTypesRef int)\nGO\nINSERT INTO t..Company (BranchTypesRef) VALUES (0)\nGO\n";
            using (var c = new SqlConnection("Data Source=" + dataSource.Value + ";User ID=sa;Password=x"))
            {
                c.Open();
                foreach (var b in Regex.Split(pre + File.ReadAllText(Path.Combine(Root, "sql/schema.sql")), @"^\s*GO\s*$", RegexOptions.Multiline).Where(x => x.Trim().Length > 0))
                {
                    var sql = Regex.Replace(b, @"\bt\.\.", "unit_" + clientNo + "..");
                    sql = Regex.Replace(sql, @"\by\.\.", "uni_" + clientNo + "_" + year + "..");
                    sql = Regex.Replace(sql, @"\bc\.\.", "uni_" + clientNo + "..");
                    sql = Regex.Replace(sql, @"^USE t$", "USE unit_" + clientNo, RegexOptions.Multiline);
                    try { new SqlCommand(sql, c).ExecuteNonQuery(); } catch (SqlException e) when (e.Message.Contains("already")) { }
                }
            }
            return new UniConnectionInfo(dataSource.Value, 4, clientNo, year, 2) { UserId = "sa", Password = "x" };
        }
    }
}
