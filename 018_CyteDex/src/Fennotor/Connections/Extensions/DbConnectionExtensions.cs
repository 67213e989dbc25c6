/*
 * Runs SQL text on an IDbConnection in one call. Each method creates a command, binds the values
 * positionally as @0, @1 and so on through AddParameters, runs it, and disposes the command. The
 * connection is not opened here, so it must already be open.
 */
using System.Data;

namespace Fennotor.Connections.Extensions
{
    public static class DbConnectionExtensions
    {
        public static int ExecuteNonQuery(this IDbConnection connection, string text, params object[] parameters)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = text;
                // Example: ExecuteScalar(conn, "SELECT Name FROM T WHERE Id = @0", 5) binds 5 as
                // @0.
                command.AddParameters(parameters);

                return command.ExecuteNonQuery();
            }
        }

        public static IDataReader ExecuteReader(this IDbConnection connection, string text, params object[] parameters)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = text;
                command.AddParameters(parameters);

                // The command is disposed on return, and the returned reader belongs to the caller
                // to close.
                return command.ExecuteReader();
            }
        }

        public static object ExecuteScalar(this IDbConnection connection, string text, params object[] parameters)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = text;
                command.AddParameters(parameters);

                return command.ExecuteScalar();
            }
        }
    }
}
