/*
 * Holds the running counters for one Validate or Import pass. RowsProcessed is derived from the
 * other counts, and a subscriber sets Cancel to stop the pass before the next row.
 */
using System;

namespace EvmeRio
{
    public class ImportProgressEventArgs : System.EventArgs
    {
        public int RowsTotal { get; set; }
        public int RowsImported { get; set; }
        public int RowsSkipped { get; set; }
        public int RowsFailed { get; set; }
        public int RowsProcessed { get { return RowsImported + RowsSkipped + RowsFailed; } }

        public bool Cancel { get; set; }
    }
}
