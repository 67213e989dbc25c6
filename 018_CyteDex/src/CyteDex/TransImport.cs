using CyteDex.Batch;
using Fennotor.Connections.Uni;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CyteDex
{
    /// <summary>
    /// Imports hours staged in t..Import_TransMain, with their t..Import_TransInvoice and
    /// t..Import_TransPayroll lines, into the client year's ty..TransMain, TransInvoice and
    /// TransPayroll. Each staged row is claimed as Processing and ends as Imported or Failed; the
    /// staged rows keep the ID of the row written (TransMainRef, TransInvoiceRef, TransPayrollRef),
    /// so a row imported again updates that row instead of inserting a new one.
    /// </summary>
    public class TransImport
    {
        public event EventHandler<ImportProgressEventArgs> ImportProgress;

        protected void OnImportProgress(ImportProgressEventArgs e)
        {
            if (this.ImportProgress != null) { ImportProgress(this, e); }
        }

        /// <summary>
        /// Staged column (Name) to destination column (TableField); a staged NULL in a column
        /// without AllowNull fails the row.
        /// </summary>
        static readonly ImportColumnInfoCollection TransMainColumns = new ImportColumnInfoCollection
        {
            new ImportColumnInfo { Name = "ID", TableField = "Import_TransMainRef" },
            new ImportColumnInfo { Name = "TransType", TableField = "TransType" },
            new ImportColumnInfo { Name = "EmployeeRef", TableField = "tl_EmployeeRef" },
            new ImportColumnInfo { Name = "Date", TableField = "Date" },
            new ImportColumnInfo { Name = "FromTime", TableField = "FromTime", AllowNull = true },
            new ImportColumnInfo { Name = "ToTime", TableField = "ToTime", AllowNull = true },
            new ImportColumnInfo { Name = "Amount", TableField = "Amount" },
            new ImportColumnInfo { Name = "HourActivityRef", TableField = "ActivitiesRef", AllowNull = true },
            new ImportColumnInfo { Name = "CustomerRef", TableField = "CustomerRef", AllowNull = true },
            new ImportColumnInfo { Name = "OrderRef", TableField = "OrderRef", AllowNull = true },
            new ImportColumnInfo { Name = "Remark", TableField = "Remarks", AllowNull = true },
        };

        static readonly ImportColumnInfoCollection TransInvoiceColumns = new ImportColumnInfoCollection
        {
            new ImportColumnInfo { Name = "Amount", TableField = "Amount" },
            new ImportColumnInfo { Name = "ArticleRef", TableField = "ArticleRef" },
            new ImportColumnInfo { Name = "ArticleName", TableField = "ArticleName", AllowNull = true },
            new ImportColumnInfo { Name = "Price", TableField = "ArticlePrice", AllowNull = true },
            new ImportColumnInfo { Name = "GridColRef", TableField = "GridColRef", AllowNull = true },
        };

        static readonly ImportColumnInfoCollection TransPayrollColumns = new ImportColumnInfoCollection
        {
            new ImportColumnInfo { Name = "Amount", TableField = "Amount" },
            new ImportColumnInfo { Name = "GridColRef", TableField = "GridColRef" },
            new ImportColumnInfo { Name = "Rate", TableField = "Sats", AllowNull = true },
            new ImportColumnInfo { Name = "Cost", TableField = "Cost", AllowNull = true },
        };

        public IUniConnectionInfo ConnectionInfo { get; private set; }
        public IUniClientConnection Connection { get; set; }
        public DataTable CurrentData { get; set; }
        /// <summary>
        /// Conditions on t..Import_TransMain, joined with AND into the text of FetchData's query.
        /// </summary>
        public IList<string> Where { get; set; }

        public TransImport(IUniConnectionInfo connectionInfo)
        {
            this.ConnectionInfo = connectionInfo;
            this.Connection = connectionInfo.CreateUniClientConnection();
            this.Where = new List<string>();
        }

        /// <summary>
        /// Fills CurrentData with the staged rows matching Where, oldest first, plus the client-side
        /// columns IsSelected and ImportStatus.
        /// </summary>
        public void FetchData()
        {
            try
            {
                string where = Where != null && Where.Count > 0 ? " WHERE " + string.Join(" AND ", Where) : "";
                var data = new DataTable("Import_TransMain");
                data.Columns.Add("IsSelected", typeof(bool)).DefaultValue = true;
                data.Columns.Add("ImportStatus", typeof(ImportStatus)).DefaultValue = null;
                Connection.ExecuteDataTableEx(data, "SELECT * FROM t..Import_TransMain" + where + " ORDER BY ID;", null);
                data.AcceptChanges();
                this.CurrentData = data;
            }
            catch (Exception ex)
            {
                throw new CyteDexException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Imports the selected rows of CurrentData that are Ready or Failed. A row whose status was
        /// changed by someone else since FetchData is skipped; a row that cannot be imported is set
        /// to Failed, with the reason in its ImportStatus.
        /// </summary>
        public void Import()
        {
            if (this.CurrentData == null)
                throw new NoDataException("Cannot perform import. No data loaded.");

            using (ImportBatch batch = new ImportBatch(Connection, TimeSpan.FromMinutes(10)))
            {
                var status = new ImportProgressEventArgs { RowsTotal = CurrentData.Rows.Count };

                foreach (DataRow dr in CurrentData.Select("IsSelected = true AND Status IN (0,-1)"))
                {
                    if (status.Cancel)
                        throw new CanceledException();

                    batch.Refresh();
                    int id = dr.Field<int>("ID");
                    var importStatus = new ImportStatus { Status = (short)TransRowStatus.Failed };

                    // Claims the row; if its status is no longer Ready or Failed, another run got there first.
                    if (Connection.Execute("UPDATE t..Import_TransMain SET Status = @1 WHERE ID = @2 AND Status IN (0,-1)", (short)TransRowStatus.Processing, id) < 1)
                    {
                        importStatus.Status = (short)TransRowStatus.Skipped;
                        importStatus.Description = "Status change detected";
                    }
                    else
                    {
                        // The row and its lines are written in one transaction, so a row that fails leaves the year tables as they were.
                        Connection.BeginTransaction();
                        try
                        {
                            ImportRow(id);
                            Connection.CommitTransaction();
                            importStatus.Status = (short)TransRowStatus.Imported;
                            importStatus.Description = "Success";
                        }
                        catch (Exception ex)
                        {
                            Connection.RollbackTransaction();
                            importStatus.Description = ex.Message;
                        }

                        if (Connection.Execute("UPDATE t..Import_TransMain SET Status = @1, EditDate = GETDATE() WHERE ID = @2 AND Status = @3", importStatus.Status, id, (short)TransRowStatus.Processing) < 1)
                            throw new CyteDexException("Failed update import row with status!");
                    }

                    switch ((TransRowStatus)importStatus.Status)
                    {
                        case TransRowStatus.Skipped: status.RowsSkipped += 1; break;
                        case TransRowStatus.Failed: status.RowsFailed += 1; break;
                        case TransRowStatus.Imported: status.RowsImported += 1; break;
                    }

                    dr["Status"] = importStatus.Status;
                    dr["ImportStatus"] = importStatus;
                    dr.AcceptChanges();

                    OnImportProgress(status);
                }

                batch.Complete();
            }
        }

        /// <summary>
        /// Writes one staged row and its invoice and payroll lines to the year tables.
        /// </summary>
        void ImportRow(int id)
        {
            var main = new TableImportHelper(Connection, "t..Import_TransMain", "ID", "ty..TransMain", "ID", "d.ID = s.TransMainRef",
                "UPDATE t..Import_TransMain SET TransMainRef = (SELECT ID FROM @New) WHERE ID = @SID;");
            int transMainRef = CopyRow(main, TransMainColumns, "SELECT * FROM t..Import_TransMain WHERE ID = @1", id, "TransMainRef", null);

            var invoice = new TableImportHelper(Connection, "t..Import_TransInvoice", "ID", "ty..TransInvoice", "ID", "d.ID = s.TransInvoiceRef",
                "UPDATE t..Import_TransInvoice SET TransInvoiceRef = (SELECT ID FROM @New) WHERE ID = @SID;");
            foreach (int lineId in Connection.GetList<int>("SELECT ID FROM t..Import_TransInvoice WHERE Import_TransMainRef = @1 ORDER BY ID", id))
                CopyRow(invoice, TransInvoiceColumns, "SELECT * FROM t..Import_TransInvoice WHERE ID = @1", lineId, "TransInvoiceRef", transMainRef);

            var payroll = new TableImportHelper(Connection, "t..Import_TransPayroll", "ID", "ty..TransPayroll", "ID", "d.ID = s.TransPayrollRef",
                "UPDATE t..Import_TransPayroll SET TransPayrollRef = (SELECT ID FROM @New) WHERE ID = @SID;");
            foreach (int lineId in Connection.GetList<int>("SELECT ID FROM t..Import_TransPayroll WHERE Import_TransMainRef = @1 ORDER BY ID", id))
                CopyRow(payroll, TransPayrollColumns, "SELECT * FROM t..Import_TransPayroll WHERE ID = @1", lineId, "TransPayrollRef", transMainRef);
        }

        /// <summary>
        /// Inserts the staged row, or updates the row its destinationRefName column already points
        /// at, and returns the destination ID. Lines get the new TransMain's ID as TransMainRef.
        /// </summary>
        int CopyRow(TableImportHelper helper, ImportColumnInfoCollection columns, string sql, int id, string destinationRefName, int? transMainRef)
        {
            var row = Connection.GetDict(sql, id);
            foreach (var column in columns.Where(x => !x.AllowNull && row[x.Name] is DBNull))
                throw new CyteDexException($"{helper.TableName}.{column.Name} has no value (ID {id}).");

            var directFields = columns.ToDictionary(x => x.Name, x => x.TableField);
            var fields = transMainRef.HasValue ? new Dictionary<string, object> { { "TransMainRef", transMainRef.Value } } : null;
            var destinationRef = row[destinationRefName] as int?;
            if (!destinationRef.HasValue)
                return helper.InsertRow(id, null, directFields, fields);
            if (helper.UpdateRow(id, directFields, fields) < 1)
                throw new CyteDexException($"{helper.DestinationTableName} has no row {destinationRef} to update (ID {id}).");
            return destinationRef.Value;
        }
    }
}
