/*
 * Defines an exception family in which three specialized types derive from SyncException, itself
 * an ApplicationException, so a single catch of SyncException handles every one of them.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncException : ApplicationException
    {
        /// <summary>
        /// The inner exception defaults to null, so callers may pass only a message; each subclass
        /// constructor forwards both arguments unchanged to this one.
        /// </summary>
        public SyncException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class ErrorCreatingManagerException : SyncException
    {
        public ErrorCreatingManagerException(string message, Exception innerException = null) : base(message, innerException) {}
    }

    public class SyncConnectionErrorException : SyncException
    {
        public SyncConnectionErrorException(string message, Exception innerException = null) : base(message, innerException) {}
    }

    public class SyncLoginErrorException : SyncException
    {
        public SyncLoginErrorException(string message, Exception innerException = null) : base(message, innerException) {}
    }
}
