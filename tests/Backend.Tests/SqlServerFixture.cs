/*
 * Runs one SQL Server process for the whole "sql" test collection and hands out connection details
 * for it. The constructor finds the solution root, starts the server with a fresh data folder, and
 * learns its port from the first line the server prints. CreateClient then loads the schema script
 * batch by batch and registers the client and test user, so each test class works in a client of
 * its own number. Dispose ends the server when the collection is done.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Fennotor.Connections.Uni;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer, built with the test project) once for the tests of the "sql"
    /// collection. Each test class works in a Uni client of its own number.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        /// <summary>
        /// These credentials go both into the plain connection strings and into every
        /// UniConnectionInfo that CreateClient builds.
        /// </summary>
        public const string UserId = "sa", Password = "standin";
        private readonly Process server;

        public SqlServerFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until the folder holding Backend.sln is found;
            // if no folder up to the root holds it, the directory becomes null and Path.Combine
            // throws.
            while (!File.Exists(Path.Combine(root, "Backend.sln")))
                root = Path.GetDirectoryName(root);
            var project = Path.Combine(root, "stubs", "SqlServer");
            // A new GUID-named temp folder per run, so no run starts from an earlier run's data.
            var dataDir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
            // The server gets 0 and the data folder as its arguments; the port actually used is
            // read from its output below.
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(project, "bin", "Release", "net10.0", "SqlServerStandIn.dll")}\" 0 \"{dataDir}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the server prints its first line; a null means the process
            // ended without printing, and the fixture fails here.
            var line = server.StandardOutput.ReadLine() ?? throw new InvalidOperationException("The SQL Server stand-in did not start.");
            DataSource = "127.0.0.1," + Regex.Match(line, @"127\.0\.0\.1:(\d+)").Groups[1].Value;
            SchemaScript = File.ReadAllText(Path.Combine(root, "sql", "schema.sql"));
        }

        public string DataSource { get; }
        public string SchemaScript { get; }

        /// <summary>
        /// The default database is uniadmin, where clients and users are registered.
        /// </summary>
        public string ConnectionString(string database = "uniadmin") =>
            new SqlConnectionStringBuilder { DataSource = DataSource, InitialCatalog = database, UserID = UserId, Password = Password }.ToString();

        /// <summary>
        /// Creates the schema for a client and year, registers the client in uniadmin and returns
        /// the connection info that the programs build for it (module 4, Uni user 2).
        /// </summary>
        public UniConnectionInfo CreateClient(int clientNo, short year)
        {
            var info = new UniConnectionInfo(DataSource, 4, clientNo, year, 2) { UserId = UserId, Password = Password };
            using (var connection = new FennotorUniConnectionFactory(info).CreateConnection())
            {
                connection.Open();
                // GO separates batches for SQL tools and is not T-SQL, so the script is cut at
                // lines holding only GO; Multiline lets ^ and $ match each line, and blank pieces
                // are skipped.
                foreach (var batch in Regex.Split(SchemaScript, @"^\s*GO\s*$", RegexOptions.Multiline))
                    if (batch.Trim().Length > 0)
                        Execute(connection, batch);
                // This Name is the one the sync log messages later show, as "Client 1061 (2024)".
                Execute(connection, $"INSERT INTO uniadmin..adm_Client (Number, Year, Name) VALUES ({clientNo}, {year}, 'Client {clientNo}')");
                // User 2 lives in uniadmin, which all clients share, so only the first
                // CreateClient inserts it.
                Execute(connection, "IF NOT EXISTS (SELECT * FROM uniadmin..adm_User WHERE ID = 2) INSERT INTO uniadmin..adm_User (ID, Name) VALUES (2, 'Test User')");
                Execute(connection, "INSERT INTO t..Company (BranchTypesRef) VALUES (0)");
            }
            return info;
        }

        /// <summary>
        /// Runs one statement or batch without reading results and disposes the command each time.
        /// </summary>
        private static void Execute(System.Data.Common.DbConnection connection, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }

    /// <summary>
    /// Ties the "sql" name to the fixture, so xUnit builds a single SqlServerFixture for every
    /// class marked [Collection("sql")] and does not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
