/*
 * One instance is shared across a whole Validate or Import run; counters accumulate and Cancel is
 * read before each row.
 */
using System;

namespace EvmeRio
{
	public class ImportProgressEventArgs : EventArgs
	{
		public int RowsTotal { get; set; }
		public int RowsImported { get; set; }
		public int RowsSkipped { get; set; }
		public int RowsFailed { get; set; }
		public int RowsProcessed { get { return RowsImported + RowsSkipped + RowsFailed; } }
		public bool Cancel { get; set; }
	}
}
