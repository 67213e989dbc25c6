/*
 * Carries row counts for an import in progress, plus a Cancel flag that the receiver can set.
 */
using System;

namespace CyteDex
{
    public class ImportProgressEventArgs : EventArgs
    {
        public int RowsTotal { get; set; }
        public int RowsImported { get; set; }
        public int RowsSkipped { get; set; }
        public int RowsFailed { get; set; }
        /// <summary>
        /// The total is derived from the three counts: 10 imported, 2 skipped and 1 failed gives
        /// 13.
        /// </summary>
        public int RowsProcessed { get { return this.RowsImported + this.RowsSkipped + this.RowsFailed; } }
        public bool Cancel { get; set; }
    }
}
