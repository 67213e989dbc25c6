/*
 * Carries one row's outcome from DataImporter.Import to RowImported subscribers: the database row
 * ID, the Description column, the numeric status and its text, and the external and internal IDs.
 * Properties can only be set through the constructors, and the four-argument constructor leaves
 * both IDs null.
 */
using System;

namespace EvmeRio
{
    public class ImportDataRowEventArgs : System.EventArgs
    {
        public int RowID { get; protected set; }
        public string ExternalID { get; protected set; }
        public string InternalID { get; protected set; }
        public string Description { get; protected set; }
        public short Status { get; protected set; }
        /// <summary>
        /// Holds the status description, so it reads "Success" for imported rows too.
        /// </summary>
        public string Error { get; protected set; }

        public ImportDataRowEventArgs(int row, string description, short status, string error)
        {
            this.RowID = row;
            this.Description = description;
            this.Status = status;
            this.Error = error;
        }

        public ImportDataRowEventArgs(int row, string description, short status, string error, string externalid, string internalid)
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
