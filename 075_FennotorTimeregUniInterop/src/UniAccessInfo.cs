/*
 * Looks up the current user's admin status and employee link once, in the constructor over one
 * connection, and exposes them as read-only properties.
 */
using Fennotor.Common.UniInterop;
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.UniInterop
{
    public class UniAccessInfo : IUniAccessInfo
    {
        private readonly ITimeregDbConnectionFactory _connectionFactory;
        private readonly IUniLoginInfo _uniLoginInfo;

        public UniAccessInfo(
            ITimeregDbConnectionFactory connectionFactory,
            IUniLoginInfo uniLoginInfo)
        {
            _connectionFactory = connectionFactory;
            _uniLoginInfo = uniLoginInfo;

            using (var conn = _connectionFactory.OpenConnection())
            {
                // The query selects 1 only when a matching group link exists, so any non-null
                // result means admin.
                IsAdmin = conn.ExecuteScalar(@"SELECT 1 WHERE EXISTS(SELECT * FROM uniadmin..adm_UGlink WHERE UserID = @0 AND GroupID = 1);", _uniLoginInfo.UserId) != null;
                // A null result, meaning no employee row for the user, becomes 0.
                EmployeeRef = (int)(conn.ExecuteScalar(@"SELECT TOP 1 EmployeeNumber FROM c..tl_Employee WHERE adm_UserRef = @0;", _uniLoginInfo.UserId) ?? 0);
                // Same user lookup as above, so a missing employee row reads as not locked.
                IsEmployeeLocked = (bool)(conn.ExecuteScalar(@"SELECT TOP 1 LockEmployeeToUser FROM c..tl_Employee WHERE adm_UserRef = @0;", _uniLoginInfo.UserId) ?? false);
            }
        }

        public bool IsAdmin { get; }

        public int EmployeeRef { get; }

        public bool IsEmployeeLocked { get; }
    }
}
