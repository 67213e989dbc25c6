/*
 * Event data holding settable counts of total, saved and failed rows.
 */
using System;

namespace CyteDex
{
	public class SaveProgressEventArgs : EventArgs
	{
		public int RowsTotal { get; set; }
		public int RowsSaved { get; set; }
		public int RowsFailed { get; set; }
	}
}
