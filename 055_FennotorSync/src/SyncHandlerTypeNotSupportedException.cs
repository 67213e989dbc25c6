/*
 * Raised with a fixed message when a manager can't handle a handler type; it derives from
 * ApplicationException, not SyncException.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncHandlerTypeNotSupportedException : ApplicationException
    {
        public SyncHandlerTypeNotSupportedException()
            : base("SyncHandler type is not supported by this SyncManager implementation.")
        {
        }
    }

}
