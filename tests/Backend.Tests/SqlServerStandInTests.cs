using System.Data.SqlClient;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Connections.USInterop;
using Fennotor.Interop.UniV3.UserConnections;
using Xunit;

namespace Backend.Tests
{
    [Collection("sql")]
    public class SqlServerStandInTests
    {
        private readonly SqlServerFixture sql;

        public SqlServerStandInTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void SqlClient_WritesAndReadsInATransaction_AndGetsErrors()
        {
            using (var connection = new SqlConnection(sql.ConnectionString("unit_1")))
            {
                connection.Open();
                new SqlCommand("CREATE TABLE Item (ID INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(50), Amount DECIMAL(10,2))", connection).ExecuteNonQuery();
                using (var transaction = connection.BeginTransaction())
                {
                    var insert = new SqlCommand("INSERT INTO unit_1..Item (Name, Amount) VALUES (@Name, @Amount)", connection, transaction);
                    insert.Parameters.AddWithValue("@Name", "first");
                    insert.Parameters.AddWithValue("@Amount", 12.5m);
                    Assert.Equal(1, insert.ExecuteNonQuery());
                    transaction.Commit();
                }
                using (var transaction = connection.BeginTransaction())
                {
                    new SqlCommand("DELETE FROM Item", connection, transaction).ExecuteNonQuery();
                    transaction.Rollback();
                }
                var select = new SqlCommand("SELECT Amount FROM unit_1.dbo.Item WHERE Name = @Name", connection);
                select.Parameters.AddWithValue("@Name", "first");
                Assert.Equal(12.5m, select.ExecuteScalar());

                var error = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM Missing", connection).ExecuteNonQuery());
                Assert.Equal(208, error.Number);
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
            Assert.Equal(2, connection.Execute("INSERT INTO t..Note (ID, Text) VALUES (@1, @2), (@1 + 1, @2)", 7, "x"));
            Assert.Equal(new[] { 7, 8 }, connection.GetList<int>("SELECT ID FROM unit_2..Note ORDER BY ID"));
            Assert.Equal("x", connection.GetSQL<string>("SELECT TOP 1 Text FROM t..Note WHERE ID = @1", 8));

            var sameSession = ConnectionHelper.CreateUniClientConnectionFromUS(connection.US);
            Assert.Equal(1, sameSession.GetSQL<int>("SELECT COUNT(*) FROM t..Note WHERE ID > @1", 7));
        }
    }
}
