/*
 * Input for a register sync: a nullable change time and the IDs to include.
 */
using System;
using System.Collections.Generic;

namespace Fennotor.Sync
{
    public class SyncRegisterArgs
    {
        /// <summary>
        /// Copies includeIDs into a new list; null gives an empty list, never null.
        /// </summary>
        public SyncRegisterArgs(DateTime? lastChange, IEnumerable<object> includeIDs)
        {
            this.LastChange = lastChange;
            this.IncludeIDs = includeIDs != null ? new List<object>(includeIDs) : new List<object>();
        }

        public DateTime? LastChange { get; set; }

        public List<object> IncludeIDs { get; set; }
    }
}
