/*
 * Loads pending rows from t..Import_Data into an in-memory DataTable, then validates or imports
 * each selected row through a handler object whose type name is looked up per row in
 * t..Import_Handlers. FetchData must run first, because ShowDetails, Validate and Import throw
 * NoDataException while CurrentData is null or empty. Import takes a database lock held in the
 * t..Import_Status row with ID 3 and claims each row with a conditional UPDATE inside an
 * ImportBatch. It then records links between external and internal IDs and reports per-row results
 * through the RowImported and ImportProgress events. Each row's outcome is written both to the
 * database and to the matching DataRow.
 */
using CyteDex.Batch;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace EvmeRio
{
    public class DataImporter
    {
        /// <summary>
        /// Raised once per row that Import processes, after ImportProgress, with the row's final
        /// status and the internal ID that ImportRow left in its ref argument.
        /// </summary>
        public event EventHandler<ImportDataRowEventArgs> RowImported;
        /// <summary>
        /// Raised after every row by both Validate and Import. One args instance is reused for the
        /// whole pass, so a subscriber that sets Cancel makes the loop throw CanceledException
        /// before the next row; setting it on the last row has no effect.
        /// </summary>
        public event EventHandler<ImportProgressEventArgs> ImportProgress;
        /// <summary>
        /// Must be set before any method is called; every SQL statement here runs on it, and it is
        /// handed on to each handler object.
        /// </summary>
        public IUniClientConnection Connection { get; set; }

        /// <summary>
        /// Replaced on every FetchData call. Besides the query's columns, it holds the client-only
        /// columns IsSelected, IsValid and ImportStatus, and the Select filters in Validate and
        /// Import depend on IsSelected and Status.
        /// </summary>
        public DataTable CurrentData { get; set; }

        /// <summary>
        ///  Collection of additional WHERE clause fragments, joined into query with 'AND' string 
        /// </summary>
        public IList<string> AdditionalFilter { get; set; } = new List<string>();

        protected void OnRowImported(ImportDataRowEventArgs e)
        {
            // With no subscriber this does nothing.
            if (RowImported != null)
            {
                RowImported(this, e);
            }
        }

        protected void OnImportProgress(ImportProgressEventArgs e)
        {
            if (ImportProgress != null)
            {
                ImportProgress(this, e);
            }
        }

        public DataImporter()
        {
        }

        /// <summary>
        /// Runs three statements as one command: a purge, a marking of superseded rows, and the
        /// select that fills CurrentData.
        /// </summary>
        public void FetchData()
        {
            try
            {
                // A copy of the list is joined, and every fragment gets an AND prefix; for example
                // ["A=1", "B=2"] gives " AND A=1 AND B=2", and a null or empty list adds nothing.
                string additionalWhereClause = "";
                if (AdditionalFilter != null)
                {
                    List<string> filters = new List<string>(AdditionalFilter);
                    additionalWhereClause = filters.Count > 0 ? " AND " + string.Join(" AND ", filters) : "";
                }
                // The DELETE removes rows in status -9, 1 or -3 that are over three months old.
                // The UPDATE sets -9 on a 0/-1 row when a row with a higher ID and the same
                // handler, external ID and source is in status 0, -1 or -2. So if IDs 10 and 15
                // share a key, only 15 stays pending. Rows with a NULL source never match, since =
                // on NULL is not true. The SELECT adds InternalID from the first matching register
                // link, or NULL when there is none, and returns the newest rows first.
                string mainDataSql = @"
DELETE FROM t..Import_Data
WHERE Status IN (-9, 1, -3)
  AND CreatedDate < DATEADD(mm, -3, GETDATE());

UPDATE id
SET Status = -9
FROM t..Import_Data AS id
WHERE id.Status IN (0, -1)
  AND EXISTS (SELECT *
			  FROM t..Import_Data AS id1
			  WHERE id1.Import_HandlerRef = id.Import_HandlerRef
				AND id1.ExternalID = id.ExternalID
				AND id1.Import_SourceRef = id.Import_SourceRef
				AND id1.ID > id.ID
				AND id1.Status IN (0, -1, -2));

SELECT
  imd.*,
  (SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = imd.ExternalID AND Import_SourceRef = imd.Import_SourceRef AND Import_HandlerRef = imd.Import_HandlerRef) AS InternalID
FROM t..Import_Data AS imd
WHERE imd.Status IN (0, -1) " + additionalWhereClause + @"
ORDER BY imd.ID DESC;
";

                SqlDataAdapter adapter = new SqlDataAdapter(Connection.GetCommand(mainDataSql, System.Data.CommandType.Text));
                SqlCommandBuilder cmdb = new SqlCommandBuilder(adapter);
                cmdb.ConflictOption = ConflictOption.OverwriteChanges;
                DataSet ds = new DataSet();
                // The table and its three extra columns exist before Fill, and Fill loads into
                // this table because the name matches. The query's columns are added after the
                // extra ones, and IsSelected defaults to true, so every loaded row starts
                // selected.
                CurrentData = ds.Tables.Add("Import_Data");
                CurrentData.Columns.Add("IsSelected", typeof(System.Boolean)).DefaultValue = true;
                CurrentData.Columns.Add("IsValid", typeof(System.Boolean)).DefaultValue = null;
                CurrentData.Columns.Add("ImportStatus", typeof(ImportStatus)).DefaultValue = null;

                // Suspends notifications, index maintenance and constraint checks while the rows
                // load.
                CurrentData.BeginLoadData();
                adapter.Fill(ds, "Import_Data");
                CurrentData.EndLoadData();

                // Marks every loaded row Unchanged, so only later edits count as changes.
                ds.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Only the message is kept; unlike the other methods, the original exception is
                // not passed on as the inner exception.
                throw new CyteDexException(ex.Message);
            }
        }

        /// <summary>
        /// Sets status -3 on the given IDs that are still 0 or -1, and returns only the IDs
        /// actually changed, collected through OUTPUT INTO the table variable. For example, IDs 5,
        /// 6 and 7 with 6 already past 0/-1 return 5 and 7. FetchData later purges -3 rows once
        /// they are older than three months.
        /// </summary>
        public IEnumerable<int> MarkRowsAsIgnored(IEnumerable<int> rowIds)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DECLARE @Upd TABLE( ID INT )");
            sb.AppendLine(string.Format("UPDATE t..Import_Data SET Status = -3 OUTPUT INSERTED.ID INTO @Upd(ID) WHERE ID IN ({0}) AND Status IN (0,-1)", string.Join(",", rowIds)));
            sb.AppendLine("SELECT ID FROM @Upd");
            var ret = Connection.GetList<int>(sb.ToString());
            return ret;

        }

        /// <summary>
        /// Finds rows with the given ID in CurrentData and builds a handler for the first match
        /// only, because of the break at the end of the loop. If nothing matches, it returns
        /// without doing anything. The handler gets only Connection, Data and Import_HandlerRef. An
        /// empty AQN and any handler failure are rethrown as CyteDexException with the cause kept
        /// as the inner exception.
        /// </summary>
        public void ShowDetails(string id)
        {
            if (CurrentData == null || CurrentData.Rows.Count <= 0) { throw new NoDataException("Cannot perform import. No data loaded."); }

            var rows = CurrentData.Select(string.Format("ID = {0}", id));
            foreach (var row in rows)
            {
                try
                {
                    var dataHandlerId = row.Field<int>("Import_HandlerRef");
                    var rowData = row["Data"].ToString();
                    var handlerAqn = GetHandlerAQN(dataHandlerId);
                    if (handlerAqn.Trim() == "")
                    {
                        throw new CyteDexException("Handler AQN is empty!");
                    }
                    IImportHandler handler = CreateImportHandlerObject2(handlerAqn);
                    if (handler != null)
                    {
                        handler.Connection = Connection;
                        handler.Data = rowData;
                        handler.Import_HandlerRef = dataHandlerId;
                        handler.ShowDetails();
                    }
                    else
                    {
                        throw new CyteDexException("Import handler object is null!");
                    }
                }
                catch (Exception ex)
                {
                    throw new CyteDexException(ex.Message, ex);
                }
                break;
            }
        }

        public void Validate()
        {
            if (CurrentData == null || CurrentData.Rows.Count <= 0) { throw new NoDataException("Cannot perform import. No data loaded."); }

            ImportProgressEventArgs importProgress = new ImportProgressEventArgs();
            // Counts every loaded row, not only the selected pending ones; with 10 loaded and 4
            // selected, RowsTotal is 10 while at most 4 are processed.
            importProgress.RowsTotal = CurrentData.Rows.Count;
            importProgress.RowsImported = 0;
            importProgress.RowsSkipped = 0;
            importProgress.RowsFailed = 0;

            // Takes only ticked rows still at 0 or -1. The status written back at the end of the
            // loop decides whether a later Validate or Import selects the row again.
            var selectedRows = CurrentData.Select(@" IsSelected = true and Status IN (0,-1) ");
            foreach (DataRow dr in selectedRows)
            {
                if (importProgress.Cancel)
                { throw new CanceledException(); }
                // A row that validates keeps status New and this literal description. New is not a
                // case in the switch below, so during Validate RowsProcessed counts only failed
                // rows.
                ImportStatus importStatus = new ImportStatus() { Status = (short)ImportDataRowStatus.New, Description = "Klar" };
                try
                {
                    // ValidateRow either returns true or throws, so a failure arrives through the
                    // catch, whose message becomes the row's description.
                    importStatus.Status = ValidateRow(dr) ? (short)ImportDataRowStatus.New : (short)ImportDataRowStatus.Error;
                    importStatus.Description = (importStatus.Status == (short)ImportDataRowStatus.Error) ? "Feilet" : importStatus.Description;
                }
                catch (Exception ex)
                {
                    importStatus.Status = (short)ImportDataRowStatus.Error;
                    importStatus.Description = ex.Message;
                }
                switch (importStatus.Status)
                {
                    case (short)ImportDataRowStatus.StatusChangeDetected: importProgress.RowsSkipped += 1; break;
                    case (short)ImportDataRowStatus.Error: importProgress.RowsFailed += 1; break;
                    case (short)ImportDataRowStatus.Imported: importProgress.RowsImported += 1; break;
                }
                // Validate changes only the DataRow. AcceptChanges keeps the edit from showing as
                // a pending change, and nothing is written to the database.
                dr["Status"] = importStatus.Status;
                dr["ImportStatus"] = importStatus;
                dr.AcceptChanges();
                OnImportProgress(importProgress);
            }
        }

        /// <summary>
        /// Builds and fills a handler much as ImportRow does, but calls the handler's Validate
        /// instead of DoImport, and does not reject an empty AQN.
        /// </summary>
        private bool ValidateRow(DataRow dr)
        {
            bool ret = false;
            try
            {
                string externalid = dr["ExternalId"].ToString();
                int dataHandlerId = dr.Field<int>("Import_HandlerRef");
                // A NULL source becomes 0, which skips the register-link lookup below.
                int dataSourceId = dr.Field<int?>("Import_SourceRef") ?? 0;
                string thedata = dr["Data"].ToString();
                int thedataid = dr.Field<int>("ID");
                // Field<int> throws on DBNull, so a NULL ID, Import_HandlerRef or ImportAgentRef
                // fails the row.
                int importagentref = dr.Field<int>("ImportAgentRef");

                var handlerAqn = GetHandlerAQN(dataHandlerId);
                IImportHandler myImportHandler = CreateImportHandlerObject2(handlerAqn);
                if (myImportHandler != null)
                {
                    myImportHandler.Connection = Connection;
                    myImportHandler.Data = thedata;
                    myImportHandler.DataID = thedataid;
                    myImportHandler.ExternalID = externalid;
                    myImportHandler.Import_HandlerRef = dataHandlerId;
                    myImportHandler.Import_SourceRef = dataSourceId;

                    if (dataSourceId > 0)
                    {
                        // The link is queried again rather than read from the InternalID column
                        // loaded by FetchData.
                        var intId = this.Connection.GetSQL<string>(
                            "SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = @1 AND Import_SourceRef = @2 AND Import_HandlerRef = @3 ",
                            externalid, dataSourceId, dataHandlerId);

                        if (intId != "")
                        {
                            myImportHandler.InternalID = intId;
                        }
                    }

                    // The handler's Error text becomes the message that Validate stores as the
                    // row's description.
                    if (!myImportHandler.Validate()) { throw new CyteDexException(myImportHandler.Error); }

                    ret = true;
                }
                else
                {
                    throw new CyteDexException("Import handler object is null!");
                }
            }
            catch (Exception ex)
            {
                throw new CyteDexException(ex.Message, ex);
            }

            return ret;
        }

        public void Import()
        {
            if (CurrentData == null || CurrentData.Rows.Count <= 0) { throw new NoDataException("Cannot perform import. No data loaded."); }

            // LockImportData either returns true or throws. The lock is taken before the try, so a
            // failed lock never reaches the finally and does not release another user's lock.
            if (!LockImportData()) { return; }

            try
            {
                // The batch's ID is stamped on each row claimed below. Complete is reached only if
                // every selected row is processed without an exception leaving the loop.
                using (var batch = new ImportBatch(Connection, TimeSpan.FromMinutes(10)))
                {
                    batch.Refresh(false);

                    int rowid;
                    string internalId;
                    string externalId;

                    ImportProgressEventArgs importProgress = new ImportProgressEventArgs();
                    importProgress.RowsTotal = CurrentData.Rows.Count;
                    importProgress.RowsImported = 0;
                    importProgress.RowsSkipped = 0;
                    importProgress.RowsFailed = 0;

                    // Uses the same row selection as Validate.
                    var selectedRows = CurrentData.Select(@" IsSelected = true and Status IN (0,-1) ");
                    foreach (DataRow dr in selectedRows)
                    {
                        // The batch is disposed without Complete, and the finally below releases
                        // the lock.
                        if (importProgress.Cancel)
                        { throw new CanceledException(); }
                        // Reset for each row, so values from the previous row never leak into this
                        // row's event.
                        internalId = "";
                        externalId = "";
                        ImportStatus importStatus = new ImportStatus() { Status = (short)ImportDataRowStatus.Error, Description = null };
                    
                        rowid = dr.Field<int>("ID");
                        externalId = dr["ExternalID"].ToString();

                        // Claims the row only if it is still 0 or -1, setting it to Processing and
                        // stamping the batch ID (@1 row ID, @2 batch, @3 status). A count of 0
                        // means the row changed in the database after FetchData, for example
                        // through MarkRowsAsIgnored.
                        int cnt = Connection.Execute(
                            @"UPDATE t..Import_Data SET Status = @3, Import_BatchRef = @2 WHERE ID = @1 AND Status IN (0,-1)",
                            rowid, batch.ID, ImportDataRowStatus.Processing);

                        if (cnt < 1)
                        {
                            // The database row is left untouched, and the row is counted as
                            // skipped.
                            importStatus.Status = (short)ImportDataRowStatus.StatusChangeDetected;
                            importStatus.Description = "Status change detected";
                        }
                        else
                        {
                            try
                            {
                                // ImportRow returns true or throws. On a DoImport failure it still
                                // sets internalId to the row's previously known internal ID before
                                // throwing, so that value reaches RowImported.
                                importStatus.Status = ImportRow(dr, ref internalId) ? (short)ImportDataRowStatus.Imported : (short)ImportDataRowStatus.Error;
                                importStatus.Description = (importStatus.Status == (short)ImportDataRowStatus.Error) ? "Import failed." : "Success";
                            }
                            catch (Exception ex)
                            {
                                importStatus.Status = (short)ImportDataRowStatus.Error;
                                importStatus.Description = ex.Message;
                            }

                            // The final status is written only when the row is still at -2, taken here
                            // to be the Processing value set above. If that fails, an exception leaves
                            // the loop.
                            if (Connection.Execute("UPDATE t..Import_Data SET Status = @1 WHERE ID = @2 AND Status = -2", importStatus.Status, rowid) < 1)
                            {
                                throw new CyteDexException("Failed update import row with status!");
                            }
                          
                            // Refreshes LastEdit on the lock row after every row. LockImportData
                            // clears a lock whose LastEdit is more than 10 minutes old, so this
                            // keeps a long import from losing its lock.
                            Connection.Execute("UPDATE t..Import_Status SET LastEdit=getdate() WHERE ID=3;");//Refresh data
                        }
                        switch (importStatus.Status)
                        {
                            case (short)ImportDataRowStatus.StatusChangeDetected: importProgress.RowsSkipped += 1; break;
                            case (short)ImportDataRowStatus.Error: importProgress.RowsFailed += 1; break;
                            case (short)ImportDataRowStatus.Imported: 
                                importProgress.RowsImported += 1;
                                // This date comes from the local clock and is stored only in the
                                // DataRow.
                                dr["ImportedDate"] = System.DateTime.Now;
                                dr["InternalID"] = internalId;
                                break;
                        }
                        dr["Status"] = importStatus.Status;
                        dr["ImportStatus"] = importStatus;
                        dr.AcceptChanges();
                        OnImportProgress(importProgress);
                        // The event's description is the row's Description column, and its error
                        // text is the status description, which is "Success" for imported rows.
                        OnRowImported(new ImportDataRowEventArgs(rowid, dr["Description"].ToString(), (short)importStatus.Status, importStatus.Description, externalId, internalId));
                    }

                    batch.Complete();
                }
            }
            finally
            {
                // Runs on normal completion and also when an exception leaves the loop.
                ReleaseLockImportData();
            }
        }

        /// <summary>
        /// Builds a handler for the row, runs DoImport, then records a register link if none
        /// existed and moves older rows for the same key to History. Any failure after DoImport
        /// succeeds still throws, so the caller marks the row Error.
        /// </summary>
        private bool ImportRow(DataRow dr,ref string internalid)
        { 
            bool ret = false;
            try
            {
                string externalid = dr["ExternalId"].ToString();
                // The value comes from FetchData's link subquery; DBNull converts to "", so a row
                // with no link gives an empty string.
                string internal_id = dr["InternalID"].ToString();
                int dataHandlerId = dr.Field<int>("Import_HandlerRef");
                int dataSourceId = dr.Field<int?>("Import_SourceRef") ?? 0;
                string thedata = dr["Data"].ToString();
                int thedataid = dr.Field<int>("ID");
                int importagentref = dr.Field<int>("ImportAgentRef");

                var handlerAqn = GetHandlerAQN(dataHandlerId);
                if (handlerAqn.Trim() == "")
                {
                    throw new CyteDexException("Handler AQN is empty!");
                }

                IImportHandler myImportHandler = CreateImportHandlerObject2(handlerAqn);
                if (myImportHandler != null)
                {
                    myImportHandler.Connection = Connection;
                    myImportHandler.Data = thedata;
                    myImportHandler.DataID = thedataid;
                    myImportHandler.ExternalID = externalid;
                    myImportHandler.Import_HandlerRef = dataHandlerId;
                    myImportHandler.Import_SourceRef = dataSourceId;

                    // A new link is inserted only if none is known. The loaded InternalID is
                    // checked first, then a fresh lookup catches links added since FetchData ran.
                    bool DoRegister = true;
                    if (dataSourceId > 0)
                    {
                        if (internal_id != "")
                        {
                            DoRegister = false;
                            myImportHandler.InternalID = internal_id;
                        }
                        else
                        {
                            var intId = this.Connection.GetSQL<string>(
                           "SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = @1 AND Import_SourceRef = @2 AND Import_HandlerRef = @3 ",
                           externalid, dataSourceId, dataHandlerId);

                            if (intId != null && intId != "")
                            {
                                DoRegister = false;
                                myImportHandler.InternalID = intId;
                            }
                        }
                    }
                     
                    if (!myImportHandler.DoImport())
                    {
                        internalid = internal_id;
                        throw new CyteDexException(myImportHandler.Error);
                    }

                    // The handler's InternalID after DoImport becomes the result returned through
                    // the ref argument.
                    internal_id = myImportHandler.InternalID;
                    internalid = internal_id;
                    ret = true;

                    // Inserts the link with an empty Register value. If no row is inserted, the
                    // import counts as failed even though DoImport already succeeded.
                    if ((ret) && (DoRegister) && (dataSourceId > 0) && (internal_id != "") && (internal_id != null))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("insert into t..Import_RegisterLink(InternalID, ExternalID,Import_SourceRef,Import_HandlerRef,LastEdit,Register)");
                        sb.AppendLine("values(@1,@2,@3,@4,getdate(),@5)");
                        string sqlRegister = sb.ToString();

                        int cnt = Connection.Execute(sqlRegister, internal_id, externalid, dataSourceId, dataHandlerId, "");
                        if (cnt < 1)
                        {
                            throw new CyteDexException("Failed create register link!");
                        }
                    }

                    // Sets History and ImportedDate on older rows (lower ID) with the same
                    // external ID, source, handler and agent, unless their status is -9, 1 or -2.
                    // Unlike FetchData's superseding step, this also matches on ImportAgentRef.
                    if ((ret) && (dataSourceId > 0) && (internal_id != "") && (internal_id != null))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(" update t..Import_Data set Status=@1, ImportedDate=getdate() where ");
                        sb.AppendLine(" ExternalID = @2 and Import_SourceRef = @3 and Import_HandlerRef = @4 and ImportAgentRef = @5  ");
                        sb.AppendLine(" and Status not in (-9,1,-2) and ID < @6 ");
                        string sqlHistory = sb.ToString();

                        int cnt = Connection.Execute(sqlHistory, (short)ImportDataRowStatus.History, externalid, dataSourceId, dataHandlerId, importagentref, thedataid);
                        // A count of zero is normal and passes; only a negative count throws.
                        if (cnt < 0)
                        {
                            throw new CyteDexException("Failed set import records status to history!");
                        }
                    }
                }
                else
                {
                    throw new CyteDexException("Import handler object is null!");
                }
            }
            catch (Exception ex)
            {
                throw new CyteDexException(ex.Message, ex);
            }
            return ret;
        }

        /// <summary>
        /// First clears a lock that is still set but whose LastEdit is more than 10 minutes old. It
        /// then takes the lock with an UPDATE that also requires Locked=0, so if two clients race,
        /// only one gets a count of 1 and the other throws. If the lock is held, it throws
        /// ImportDataLockException naming the holder's machine and user. It never returns false.
        /// </summary>
        private bool LockImportData()
        {
            bool ret = false;
            Connection.Execute("UPDATE t..Import_Status SET Locked=0,UniUserId=NULL,UserPcName=NULL,LastEdit=getdate() WHERE ID=3 and ISNULL(Locked,0)=1 and DATEDIFF(minute,LastEdit,getdate())>10;");//If lock not removed after 10 min relase lock.
            if (Connection.GetSQL<short>("select ISNULL(Locked,0) Locked from t..Import_Status where ID = 3;") == 0)
            {
                if (Connection.Execute("UPDATE t..Import_Status SET Locked=1,UniUserId=@1,UserPcName=@2,LastEdit=getdate() WHERE ID=3 and ISNULL(Locked,0)=0;",this.Connection.UniUserID,System.Environment.MachineName) > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                    throw new ImportDataLockException("Unable to set lock for Data Import!");
                }
            }
            else
            {
                var datat = Connection.GetDict("SELECT * FROM t..Import_Status WHERE ID=3;");
                var uname = Connection.GetSQL<string>("select Name from uniadmin..adm_User where ID=@1", datat["UniUserId"] ?? 0);

                ret = false;
                throw new ImportDataLockException($"Data import is running on {datat["UserPcName"] ?? "unknown"} machine by {uname} user. Please wait while it ends!");
            }
            return ret;
        }

        private void ReleaseLockImportData()
        {
            // Clears the lock no matter who holds it. Because this runs in Import's finally block,
            // an exception thrown here replaces any exception already leaving the loop.
            if (Connection.Execute("UPDATE t..Import_Status SET Locked=0,UniUserId=NULL,UserPcName=NULL,LastEdit=getdate() WHERE ID=3") < 1) { throw new CyteDexException("Failed release import lock!"); }
        }

        private string GetHandlerAQN(int ImportHandlerID)
        {
            string ret = Connection.GetSQL<string>("SELECT TOP 1 DataHandlerAQN FROM t..Import_Handlers WHERE ID = @1", ImportHandlerID);
            // A missing handler row throws, but an empty AQN is returned as it is; ImportRow and
            // ShowDetails reject it separately.
            if (ret == null)
            {
                throw new CyteDexException(String.Format("Can not find Import Handler with ID {0}. Please try to run the appropriate integration database setup", ImportHandlerID));
            }
            return ret;
        }

        /// <summary>
        /// Unlike CreateImportHandler, this never returns null. Every failure is wrapped in
        /// CyteDexException.
        /// </summary>
        public IImportHandler CreateImportHandlerObject2(string aqn)
        {
            try
            {
                Type type = System.Type.GetType(aqn);
                // Type.GetType returns null for an unknown name, and that case throws here. This
                // CyteDexException is then caught below and wrapped again with the prefixed
                // message.
                if (type == null || !typeof(IImportHandler).IsAssignableFrom(type))
                {
                    throw new CyteDexException($"Import handler type not found or invalid for AQN '{aqn}'");
                }
                // Needs a public parameterless constructor, or it throws and is wrapped below. The
                // assignability check above means the cast cannot produce null.
                return Activator.CreateInstance(type) as IImportHandler;
            }
            catch (Exception ex)
            {
                throw new CyteDexException($"Error creating instance of import handler for AQN '{aqn}': {ex.Message}", ex);
            }
        }
    }
}
