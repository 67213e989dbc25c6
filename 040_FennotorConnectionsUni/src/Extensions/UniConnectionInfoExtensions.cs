/*
 * Extensions that turn connection info into a Uni connection factory or connection; each call
 * builds a new factory and reruns its setup, including any client-year lookup.
 */
using System.Data.Common;

namespace Fennotor.Connections.Uni.Extensions
{
    public static class UniConnectionInfoExtensions
    {
        public static IFennotorUniConnectionFactory CreateUniConnectionFactory(this IUniConnectionInfo connectionInfo)
            => new FennotorUniConnectionFactory(connectionInfo);

        public static DbConnection CreateConnection(this IUniConnectionInfo connectionInfo)
            => connectionInfo.CreateUniConnectionFactory().CreateConnection();

        /// <summary>
        /// Opens before returning; disposing it falls to the caller.
        /// </summary>
        public static DbConnection OpenConnection(this IUniConnectionInfo connectionInfo)
        {
            var con = connectionInfo.CreateConnection();
            con.Open();
            return con;
        }
    }
}
