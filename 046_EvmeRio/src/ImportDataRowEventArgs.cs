/*
 * Carries the per-row result that DataImporter.Import sends through RowImported: row ID,
 * description, status code, result text and both IDs.
 */
using System;

namespace EvmeRio
{
	public class ImportDataRowEventArgs : EventArgs
	{

		/// <summary>
		/// The setters are protected, so values are fixed at construction unless a subclass changes
		/// them.
		/// </summary>
		public int RowID { get; protected set; }
		public string ExternalID { get; protected set; }
		public string InternalID { get; protected set; }
		public string Description { get; protected set; }
		public short Status { get; protected set; }
		public string Error { get; protected set; }

		/// <summary>
		/// This constructor leaves ExternalID and InternalID null.
		/// </summary>
		public ImportDataRowEventArgs(int row, string description, short status, string error)
		{
			this.RowID = row;
			this.Description = description;
			this.Status = status;
			this.Error = error;
		}
		public ImportDataRowEventArgs(int row, string description, short status, string error,string externalid, string internalid)
		{
			this.RowID = row;
			this.Description = description;
			this.Status = status;
			this.Error = error;
			this.ExternalID = externalid;
			this.InternalID = internalid;
		}
	}
}
