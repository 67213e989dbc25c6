/*
 * Adds parameters to an IDbCommand. Each parameter is either named explicitly or named from the
 * current parameter count, so positional values map to @0, @1 and so on.
 */
using System.Data;

namespace Fennotor.Connections.Extensions
{
    public static class DbCommandExtensions
    {
        public static IDbDataParameter AddParameter(this IDbCommand command, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            // The name is taken before the parameter is added: an empty collection gives @0, then
            // @1. Parameters already present shift the starting number.
            parameter.ParameterName = $"@{command.Parameters.Count}";
            parameter.Value = value;
            command.Parameters.Add(parameter);

            return parameter;
        }

        public static IDbDataParameter AddParameter(this IDbCommand command, string parameterName, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            command.Parameters.Add(parameter);

            return parameter;
        }

        public static void AddParameters(this IDbCommand command, params object[] values)
        {
            // Values are numbered in array order, so the first value matches @0 when the command
            // has no parameters yet.
            foreach (var value in values)
                command.AddParameter(value);
        }
    }
}
