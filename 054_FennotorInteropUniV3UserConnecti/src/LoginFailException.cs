/*
 * Exception whose message combines the user name with the given reason for a failed login.
 */
using System;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class LoginFailException : ApplicationException
    {
        public LoginFailException(string username, string message) : base(string.Format("Uni Login failed for user '{0}': {1}", username, message)) { }
    }
}
