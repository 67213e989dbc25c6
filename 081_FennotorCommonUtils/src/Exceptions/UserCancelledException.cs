using System;

namespace Fennotor.Common.Exceptions
{
    /// <summary>
    /// Thrown when the user cancels a dialog that was to return a value.
    /// </summary>
    public class UserCancelledException : Exception
    {
        public UserCancelledException(string message) : base(message)
        {
        }
    }
}
