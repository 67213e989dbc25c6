/*
 * Exposes the current Uni user's id, client number and year straight from the connection info. The
 * user's name is looked up in the admin user table on first read.
 */
using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;

namespace Fennotor.Timereg.UniInterop
{
    public class UniLoginInfo : IUniLoginInfo
    {
        private readonly IUniConnectionInfo uniConnectionInfo;

        private string userName;

        public UniLoginInfo(IUniConnectionInfo uniConnectionInfo)
        {
            this.uniConnectionInfo = uniConnectionInfo;
        }

        public int UserId {
            get {return uniConnectionInfo.UniUserId;}
        }

        public int ClientNo
        {
            get { return uniConnectionInfo.ClientNo; }
        }

        public int ClientYear
        {
            get { return uniConnectionInfo.ClientYear; }
        }

        public string UserName
        {
            get
            {
                // The name is cached after the first query. If no row matches, the result is null,
                // nothing is cached, and the next read queries the database again.
                if (userName == null)
                {
                    using (var dbConnection = uniConnectionInfo.CreateConnectionFactory().CreateConnection())
                    {
                        dbConnection.Open();
                        // The "as string" cast leaves null when the scalar is not a string.
                        userName = dbConnection.ExecuteScalar("SELECT Name FROM uniadmin..adm_User WHERE ID = @0;", UserId) as string;
                    }
                }
                return userName;
            }
        }
    }
}
