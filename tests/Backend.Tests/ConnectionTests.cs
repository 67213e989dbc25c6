/*
 * Checks the client connection layer against the shared SQL Server fixture. The first test reads a
 * factory command's rewritten text without running it. The second opens a client connection from a
 * fixture client and runs real SQL through it. The sql collection keeps these tests from running
 * in parallel with the other fixture users.
 */
using Fennotor.Connections.ConnectionWrapper;
using Fennotor.Connections.Uni;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Connections.USInterop;
using Fennotor.Interop.UniV3.UserConnections;
using Xunit;

namespace Backend.Tests
{
    [Collection("sql")]
    public class ConnectionTests
    {
        private readonly SqlServerFixture sql;

        public ConnectionTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void UniConnectionFactory_RewritesTheAliasesOfItsCommands()
        {
            var factory = new FennotorUniConnectionFactory(new UniConnectionInfo("127.0.0.1", 4, 5, 2024, 2));
            using (var connection = factory.CreateConnection())
            using (var command = connection.CreateCommand())
            {
                // In the expected text, t.. becomes [unit_5], ty. becomes [unit_5_2024], c..
                // becomes [uni_5] and y.. becomes [uni_5_2024], also inside a subquery and after a
                // comma; of the info's numbers only 5 and 2024 appear.
                command.CommandText = "SELECT * FROM t..A JOIN ty.dbo.B ON 1=1 JOIN (SELECT * FROM c..C) x ON 1=1, y..D";
                Assert.Equal("SELECT * FROM [unit_5]..A JOIN [unit_5_2024].dbo.B ON 1=1 JOIN (SELECT * FROM [uni_5]..C) x ON 1=1, [uni_5_2024]..D",
                    ((DbCommandWrapper)command).InnerCommand.CommandText);
            }
        }

        [Fact]
        public void UniClientConnection_FromTheUniSession_RunsItsSqlWithTheClientAliases()
        {
            var info = sql.CreateClient(2, 2024);
            var connection = info.CreateUniClientConnection();
            Assert.Equal(2, connection.ClientNo);
            Assert.Equal(2024, connection.ClientYear);
            Assert.Equal(2, connection.UniUserID);
            Assert.Equal("Test User", connection.UniUserName);

            connection.Execute("CREATE TABLE t..Note (ID INT, Text NVARCHAR(20))");
            // The second tuple inserts ID 7 + 1 = 8, so Execute returns the affected count 2.
            Assert.Equal(2, connection.Execute("INSERT INTO t..Note (ID, Text) VALUES (@1, @2), (@1 + 1, @2)", 7, "x"));
            // Naming unit_2 directly shows that t.. resolves to client 2's unit database.
            Assert.Equal(new[] { 7, 8 }, connection.GetList<int>("SELECT ID FROM unit_2..Note ORDER BY ID"));
            Assert.Equal("x", connection.GetSQL<string>("SELECT TOP 1 Text FROM t..Note WHERE ID = @1", 8));

            // A connection built from the first one's US sees the same rows: only ID 8 is above 7,
            // so the count is 1.
            var sameSession = ConnectionHelper.CreateUniClientConnectionFromUS(connection.US);
            Assert.Equal(1, sameSession.GetSQL<int>("SELECT COUNT(*) FROM t..Note WHERE ID > @1", 7));
        }
    }
}
