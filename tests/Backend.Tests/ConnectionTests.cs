using Fennotor.Connections.ConnectionWrapper;
using Fennotor.Connections.Uni;
using Xunit;

namespace Backend.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void UniConnectionFactory_RewritesTheAliasesOfItsCommands()
        {
            var factory = new FennotorUniConnectionFactory(new UniConnectionInfo("127.0.0.1", 4, 5, 2024, 2));
            using (var connection = factory.CreateConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM t..A JOIN ty.dbo.B ON 1=1 JOIN (SELECT * FROM c..C) x ON 1=1, y..D";
                Assert.Equal("SELECT * FROM [unit_5]..A JOIN [unit_5_2024].dbo.B ON 1=1 JOIN (SELECT * FROM [uni_5]..C) x ON 1=1, [uni_5_2024]..D",
                    ((DbCommandWrapper)command).InnerCommand.CommandText);
            }
        }
    }
}
