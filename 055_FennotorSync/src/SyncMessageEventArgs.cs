/*
 * Event data for a sync text message. It also records the Windows user name and domain of the
 * running process at construction time.
 */
using System;

namespace Fennotor.Sync
{
    public class SyncMessageEventArgs : System.EventArgs
    {
        public string Message { get; set; }

        public string UserDomainName { get; set; }

        public string UserName { get; set; }

        public SyncMessageEventArgs(string message)
        {
            this.Message = message;
            this.UserDomainName = Environment.UserDomainName;
            this.UserName = Environment.UserName;
        }
    }
}
