// Stand-in for SQL Server written for this project's tests and runs (not a general SQL Server).
// Usage: SqlServerStandIn <port> [datadir]
// Listens on 127.0.0.1:<port>, prints "listening on 127.0.0.1:<port>" when ready and runs until it
// is killed. Each Uni database is the SQLite file <datadir>/<dbname>.sqlite (created on first use);
// without a datadir a new temp folder is used.
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

if (args.Length < 1 || !int.TryParse(args[0], out var port))
{
    Console.Error.WriteLine("usage: SqlServerStandIn <port> [datadir]");
    return 2;
}
var dataDir = args.Length > 1 ? Path.GetFullPath(args[1]) : Directory.CreateTempSubdirectory("sqlstandin-").FullName;
Directory.CreateDirectory(dataDir);
SQLitePCL.Batteries_V2.Init();
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port} (data in {dataDir})");
int spid = 50;
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    var connection = new TdsConnection(client, dataDir, Interlocked.Increment(ref spid));
    new Thread(connection.Run) { IsBackground = true }.Start();
}
