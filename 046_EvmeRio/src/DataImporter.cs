/*
 * Loads pending rows from the Import_Data table into a DataTable, then validates or imports the
 * selected ones through handler objects. Each handler is created from an assembly-qualified type
 * name stored per handler ID. FetchData must run first, because Validate, Import and ShowDetails
 * read CurrentData and write each row's Status and ImportStatus back into it. Import takes a
 * database lock on Import_Status row 3, claims each row with a conditional status update, runs its
 * handler, records the result and raises ImportProgress and RowImported after every row.
 * Subscribers stop a run by setting Cancel on the shared progress arguments, which ends in
 * CanceledException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Fennotor.Interop.UniV3.UserConnections;
using CyteDex.Batch;

namespace EvmeRio
{
	public class DataImporter
	{

		#region --- Event definition ---

		/// <summary>
		/// Import raises this once per processed row, after the in-memory row has been updated.
		/// </summary>
		public event System.EventHandler<ImportDataRowEventArgs> RowImported;
		/// <summary>
		/// Raised after each row in Validate and Import with one shared args object whose counters
		/// grow across the run. Setting Cancel in a handler stops the loop before the next row.
		/// </summary>
		public event System.EventHandler<ImportProgressEventArgs> ImportProgress;

		protected void OnRowImported(ImportDataRowEventArgs e)
		{
			if (this.RowImported != null) { RowImported(this, e); }
		}
		protected void OnImportProgress(ImportProgressEventArgs e)
		{
			if (this.ImportProgress != null) { ImportProgress(this, e); }
		}

		#endregion


		/// <summary>
		/// Must be set before any method runs; every query goes through it, and every handler
		/// created here receives it.
		/// </summary>
		public IUniClientConnection Connection { get; set; }
		/// <summary>
		/// FetchData fills this with the Import_Data columns, the computed InternalID and the
		/// in-memory IsSelected, IsValid and ImportStatus columns.
		/// </summary>
		public DataTable CurrentData { get; set; }
		public IList<string> AdditionalFilter { get; set; }

		public DataImporter()
		{
		}

		public void FetchData()
		{
			try
			{
				string _additionalFilter = "";
				if (AdditionalFilter != null)
				{
					List<string> _filters = new List<string>(this.AdditionalFilter);
					// Each filter is appended with AND after the status test, and a null or empty
					// list adds nothing. Example: { "A = 1", "B = 2" } becomes " AND A = 1 AND B =
					// 2".
					_additionalFilter = _filters.Count > 0 ? " AND " + string.Join(" AND ", _filters) : "";
				}

				StringBuilder _sb = new StringBuilder();
				_sb.AppendLine("select imd.*");
				// The subquery fetches each row's linked InternalID by external ID, source and
				// handler, giving NULL when no link exists. ImportRow reuses this value and only
				// queries the link table itself when it is empty.
				_sb.AppendLine(",(SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = imd.ExternalID AND Import_SourceRef = imd.Import_SourceRef AND Import_HandlerRef = imd.Import_HandlerRef) InternalID");
				// Only rows with status 0 or -1 are loaded, newest ID first; {0} receives the
				// joined filter text.
				_sb.AppendLine("from t..Import_Data imd where imd.Status IN (0,-1) {0} order by imd.ID DESC;");

				SqlDataAdapter _adap = new SqlDataAdapter(Connection.GetCommand(String.Format(_sb.ToString(), _additionalFilter),CommandType.Text));
				SqlCommandBuilder _cmdb = new SqlCommandBuilder(_adap);
				_cmdb.ConflictOption = ConflictOption.OverwriteChanges;
				DataSet _ds = new DataSet();
				// The table is created before Fill so the three extra columns already exist. Fill
				// then adds the query's columns to this same table, and the extra columns take
				// their defaults.
				this.CurrentData = _ds.Tables.Add("Import_Data");
				// Every loaded row starts selected, so Validate and Import include it unless the
				// caller clears IsSelected.
				this.CurrentData.Columns.Add("IsSelected", typeof(bool)).DefaultValue = true;
				this.CurrentData.Columns.Add("IsValid", typeof(bool)).DefaultValue = null;
				this.CurrentData.Columns.Add("ImportStatus", typeof(ImportStatus)).DefaultValue = null;

				// BeginLoadData suspends notifications, index upkeep and constraints while Fill
				// runs, and EndLoadData restores them.
				this.CurrentData.BeginLoadData();
				_adap.Fill(_ds, "Import_Data");
				this.CurrentData.EndLoadData();
				// AcceptChanges marks all filled rows unchanged, so the table starts with no
				// pending edits.
				_ds.AcceptChanges();
			}
			catch (Exception ex)
			{
				// Only the message carries over; the original exception is not attached as the
				// inner exception.
				throw new CyteDexException(ex.Message);
			}
		}

		/// <summary>
		/// Sets Status to -3 for the given IDs that are still 0 or -1. It returns only the IDs the
		/// UPDATE actually changed, which the OUTPUT clause collects in a table variable. Example:
		/// for IDs 5, 6 and 7, where 6 already has status 1, it returns 5 and 7. CurrentData is not
		/// touched.
		/// </summary>
		public IEnumerable<int> MarkRowsAsIgnored(IEnumerable<int> rowIds)
		{
			StringBuilder _sb = new StringBuilder();
			_sb.AppendLine("DECLARE @Upd TABLE( ID INT )");
			_sb.AppendLine("UPDATE t..Import_Data SET Status = -3 OUTPUT INSERTED.ID INTO @Upd(ID) WHERE ID IN ({0}) AND Status IN (0,-1)".Replace("{0}", string.Join(",", rowIds)));
			_sb.AppendLine("SELECT ID FROM @Upd");

			return this.Connection.GetList<int>(_sb.ToString());
		}

		/// <summary>
		/// Finds the loaded row with the given ID, builds its handler from the stored type name and
		/// calls the handler's ShowDetails with the row's Data; any failure is wrapped in
		/// CyteDexException.
		/// </summary>
		public void ShowDetails(string id)
		{
			if (this.CurrentData == null && this.CurrentData.Rows.Count <= 0)
				throw new NoDataException("Cannot perform import. No data loaded.");

			// The id text is placed into the DataTable filter expression as given.
			DataRow[] _drs = this.CurrentData.Select("ID = {0}".Replace("{0}", id));

			foreach (DataRow _dr in _drs)
			{
				try
				{
					int _importHandlerRef = _dr.Field<int>("Import_HandlerRef");
					string _data = _dr["Data"].ToString();

					string _handlerAqn = this.GetHandlerAQN(_importHandlerRef);
					if (_handlerAqn.Trim() == "")
						throw new CyteDexException("Handler AQN is empty!");

					IImportHandler _importHandler = this.CreateImportHandlerObject2(_handlerAqn);

					if (_importHandler != null)
					{
						_importHandler.Connection = this.Connection;
						_importHandler.Data = _data;
						_importHandler.Import_HandlerRef = _importHandlerRef;
						_importHandler.ShowDetails();
					}
					else
						throw new CyteDexException("Import handler object is null!");
				}
				catch (Exception ex)
				{
					throw new CyteDexException(ex.Message, ex);
				}

                // The break stops after the first matching row, so at most one handler is shown
                // per call.
                break;
			}
		}

		/// <summary>
		/// Runs each selected row with status 0 or -1 through ValidateRow and stores the outcome
		/// only in the in-memory row. An accepted row gets status 0 with its initial description; a
		/// failed one gets -1 with the exception message. Nothing is written to Import_Data.
		/// </summary>
		public void Validate()
		{
			if (this.CurrentData == null && this.CurrentData.Rows.Count <= 0)
				throw new NoDataException("Cannot perform import. No data loaded.");

			ImportProgressEventArgs _status = new ImportProgressEventArgs();
			_status.RowsTotal = CurrentData.Rows.Count;
			_status.RowsImported = 0;
			_status.RowsSkipped = 0;
			_status.RowsFailed = 0;

			// Select reads Status from CurrentData, so rows given status 1 or -4 earlier in the
			// session drop out, while failed rows (-1) stay eligible.
			foreach (DataRow _dr in CurrentData.Select(" IsSelected = true and Status IN (0,-1) "))
			{
				if (_status.Cancel) throw new CanceledException();

				ImportStatus _importStatus = new ImportStatus() { Status = 0, Description = "Klar" };
				try
				{
					_importStatus.Status = ValidateRow(_dr) ? (short)0 : (short)-1;
					_importStatus.Description = _importStatus.Status == -1 ? "Feilet" : _importStatus.Description;
				}
				catch (Exception ex)
				{
					_importStatus.Status = -1;
					_importStatus.Description = ex.Message;
				}

				// Only -4, -1 and 1 are counted. An accepted row keeps status 0 and falls in no
				// counter, so during validation RowsProcessed counts failures only.
				switch (_importStatus.Status)
				{
					case -4: _status.RowsSkipped += 1; break;
					case -1: _status.RowsFailed += 1; break;
					case 1: _status.RowsImported += 1; break;
				}

				_dr["Status"] = _importStatus.Status;
				_dr["ImportStatus"] = _importStatus;
				// AcceptChanges keeps these edits from appearing as pending changes in the
				// DataTable.
				_dr.AcceptChanges();

				// Fired after every row, including failed ones.
				OnImportProgress(_status);
			}
		}

		/// <summary>
		/// Returns true only when the handler validates; every failure, a handler Error included,
		/// comes out as a CyteDexException.
		/// </summary>
		bool ValidateRow(DataRow dr)
		{
			bool finished = false;

			try
			{
				string _externalId = dr["ExternalId"].ToString();
				int _importHandlerRef = dr.Field<int>("Import_HandlerRef");
				// A NULL source becomes 0, which skips the register-link lookup below.
				int _importSourceRef = dr.Field<int?>("Import_SourceRef") ?? 0;
				string _data = dr["Data"].ToString();
				int _dataId = dr.Field<int>("ID");
				int _importAgentRef = dr.Field<int>("ImportAgentRef");

				string _handlerAqn = this.GetHandlerAQN(_importHandlerRef);
				if (_handlerAqn.Trim() == "")
					throw new CyteDexException("Handler AQN is empty!");

				IImportHandler _importHandler = this.CreateImportHandlerObject2(_handlerAqn);

				if (_importHandler != null)
				{
					_importHandler.Connection = this.Connection;
					_importHandler.Data = _data;
					_importHandler.DataID = _dataId;
					_importHandler.ExternalID = _externalId;
					_importHandler.Import_HandlerRef = _importHandlerRef;
					_importHandler.Import_SourceRef = _importSourceRef;

					if (_importSourceRef > 0)
					{
						// Determine if internal id is set
						string _internalId = Connection.GetSQL<string>("SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = @1 AND Import_SourceRef = @2 AND Import_HandlerRef = @3 ", _externalId, _importSourceRef, _importHandlerRef);
						// When a link exists, the handler receives its InternalID before Validate
						// runs.
						if (_internalId != "")
							_importHandler.InternalID = _internalId;
					}

					// A false result throws the handler's Error text, which the catch below wraps
					// again with the same message.
					if (!_importHandler.Validate())
						throw new CyteDexException(_importHandler.Error);

					finished = true;
				}
				else
					throw new CyteDexException("Import handler object is null!");
			}
			catch (Exception ex)
			{
				throw new CyteDexException(ex.Message, ex);
			}

			return finished;
		}

		/// <summary>
		/// Purges old finished rows, takes the shared lock, then processes each selected row with
		/// status 0 or -1 inside an ImportBatch. The lock is released at the normal end or on
		/// cancel.
		/// </summary>
		public void Import()
		{
			/// Remove old import data rows
			this.Connection.Execute("DELETE FROM t..Import_Data WHERE Status IN (-9,1,-3) and CreatedDate < dateadd(mm,-3,getdate());");

			if (this.CurrentData == null && this.CurrentData.Rows.Count <= 0)
				throw new NoDataException("Cannot perform import. No data loaded.");

			#region --- Check fof locks etc ---

			/// Kontroller for importstatus
			/// 		- Kontroller om import kj¿rer p¿ annen pc
			///			- Sett importstatus		
			if (!LockImportData())
				return;

			#endregion

			// The batch ID is stamped on each claimed row through Import_BatchRef.
			using (ImportBatch _batch = new ImportBatch(Connection, TimeSpan.FromMinutes(10)))
			{

				_batch.Refresh(false);

				int _id = 0;
				string _internalId = "";
				string _externalId = "";
				ImportProgressEventArgs _status = new ImportProgressEventArgs();
				_status.RowsTotal = CurrentData.Rows.Count;
				_status.RowsImported = 0;
				_status.RowsSkipped = 0;
				_status.RowsFailed = 0;

				foreach (DataRow _dr in CurrentData.Select(" IsSelected = true and Status IN (0,-1) "))
				{
					if (_status.Cancel)
					{
						/// Fjern lås
						ReleaseLockImportData();
						throw new CanceledException();
					}
					_internalId = "";
					_externalId = "";
					ImportStatus _importStatus = new ImportStatus() { Status = -1, Description = null };
					_id = _dr.Field<int>("ID");
					_externalId = _dr["ExternalID"].ToString();

					// Claims the row only if its database status is still 0 or -1. Zero rows
					// affected means the row was changed after FetchData, so it is recorded as
					// skipped (-4) without calling the handler.
					if (Connection.Execute("UPDATE t..Import_Data SET Status = @3, Import_BatchRef = @2 WHERE ID = @1 AND Status IN (0,-1)", _id, _batch.ID, ImportDataRowStatus.Processing) < 1)
					{
						_importStatus.Status = -4;
						_importStatus.Description = "Status change detected";
					}
					else
					{
						try
						{
							// ImportRow returns true or throws, so failures arrive through the
							// catch carrying the exception message.
							_importStatus.Status = ImportRow(_dr, ref _internalId) ? (short)1 : (short)-1;
							_importStatus.Description = _importStatus.Status == -1 ? "Import failed." : "Success";
						}
						catch (Exception ex)
						{
							_importStatus.Status = -1;
							_importStatus.Description = ex.Message;
						}

						/// Oppdater importstatus
						if (Connection.Execute("UPDATE t..Import_Data SET Status = @1 WHERE ID = @2 AND Status = -2", _importStatus.Status, _id) < 1)
						{
							// The status update matches only rows at status -2. Any other status
							// ends the whole run here, before ReleaseLockImportData. The lock is
							// then freed only by LockImportData's ten-minute stale reset.
							throw new CyteDexException("Failed update import row with status!");
						}

						// Refreshing LastEdit on lock row 3 after each row keeps a long run from
						// looking stale, since LockImportData clears locks with no refresh for
						// more than 10 minutes.
						Connection.Execute("UPDATE t..Import_Status SET LastEdit=getdate() WHERE ID=3;");
					}

					switch (_importStatus.Status)
					{
						case -4: _status.RowsSkipped += 1; break;
						case -1: _status.RowsFailed += 1; break;
						// Only a success writes ImportedDate and the handler's InternalID back
						// into the in-memory row.
						case 1: _status.RowsImported += 1;
							_dr["ImportedDate"] = DateTime.Now;
							_dr["InternalID"] = _internalId;
							break;
					}

					_dr["Status"] = _importStatus.Status;
					_dr["ImportStatus"] = _importStatus;
					_dr.AcceptChanges();

					OnImportProgress(_status);
					// Fired after ImportProgress with the row's ID, description, result code and
					// text, and both IDs.
					OnRowImported(new ImportDataRowEventArgs(_id, _dr["Description"].ToString(), _importStatus.Status, _importStatus.Description, _externalId, _internalId));
				}

				// Complete is reached only when the loop finishes; on cancel or an exception, the
				// using block disposes the batch without it.
				_batch.Complete();
			}

			/// Lås opp data import
			ReleaseLockImportData();

		}

		/// <summary>
		/// Builds the row's handler, hands it any known InternalID, calls DoImport and passes the
		/// resulting InternalID out through internalid. For a source above 0, it also inserts a
		/// register link when none existed and moves older rows for the same external ID, source,
		/// handler and agent to -9. Returns true or throws CyteDexException.
		/// </summary>
		bool ImportRow(DataRow dr, ref string internalid)
		{
			bool finished = false;

			try
			{
				string _externalId = dr["ExternalId"].ToString();
				// A NULL InternalID from FetchData becomes an empty string, because
				// DBNull.ToString returns an empty string.
				string _internalId = dr["InternalID"].ToString();
				int _importHandlerRef = dr.Field<int>("Import_HandlerRef");
				int _importSourceRef = dr.Field<int?>("Import_SourceRef") ?? 0;
				string _data = dr["Data"].ToString();
				int _dataId = dr.Field<int>("ID");
				int _importAgentRef = dr.Field<int>("ImportAgentRef");

				string _handlerAqn = this.GetHandlerAQN(_importHandlerRef);
				if (_handlerAqn.Trim() == "")
					throw new CyteDexException("Handler AQN is empty!");

				IImportHandler _importHandler = this.CreateImportHandlerObject2(_handlerAqn);

				if (_importHandler != null)
				{
					_importHandler.Connection = this.Connection;
					_importHandler.Data = _data;
					_importHandler.DataID = _dataId;
					_importHandler.ExternalID = _externalId;
					_importHandler.Import_HandlerRef = _importHandlerRef;
					_importHandler.Import_SourceRef = _importSourceRef;

					// Stays true only when neither the row nor the link table had an InternalID;
					// it decides whether a new link is inserted after the import.
					bool _newInternalId = true;

					if (_importSourceRef > 0)
					{
						if (_internalId != "")
						{
							_newInternalId = false;
							_importHandler.InternalID = _internalId;
						}
						else
						{
							// Determine if internal id is set
							_internalId = Connection.GetSQL<string>("SELECT TOP 1 InternalID from t..Import_RegisterLink WHERE ExternalID = @1 AND Import_SourceRef = @2 AND Import_HandlerRef = @3 ", _externalId, _importSourceRef, _importHandlerRef);
							if (_internalId != null && _internalId != "")
							{
								_newInternalId = false;
								_importHandler.InternalID = _internalId;
							}
						}
					}

					if (!_importHandler.DoImport())
						throw new CyteDexException(_importHandler.Error);

					// The handler's InternalID after DoImport is the value reported and linked,
					// whether it was passed in or created by the handler.
					_internalId = _importHandler.InternalID;
					internalid = _internalId;
					finished = true;

					// Example: source 2, no prior link and a handler that returns "A17" give one
					// new Import_RegisterLink row with an empty Register value.
					if (finished && _newInternalId && _importSourceRef > 0 && _internalId != "" && _internalId != null)
					{
						/// Lagre register link
						StringBuilder _sb = new StringBuilder();
						_sb.AppendLine("insert into t..Import_RegisterLink(InternalID, ExternalID,Import_SourceRef,Import_HandlerRef,LastEdit,Register)");
						_sb.AppendLine("values(@1,@2,@3,@4,getdate(),@5)");
						string _sql = _sb.ToString();

						if (Connection.Execute(_sql, _internalId, _externalId, _importSourceRef, _importHandlerRef, "") < 1)
						{
							throw new CyteDexException("Failed create register link!");
						}
					}

					// Retires earlier rows for the same record. With rows 10 and 14 for one
					// external ID, importing 14 moves row 10 to -9 unless it is already -9, 1 or
					// -2.
					if (finished && _importSourceRef > 0 && _internalId != "" && _internalId != null)
					{
						StringBuilder _sb = new StringBuilder();
						_sb.AppendLine(" update t..Import_Data set Status=@1, ImportedDate=getdate() where ");
						_sb.AppendLine(" ExternalID = @2 and Import_SourceRef = @3 and Import_HandlerRef = @4 and ImportAgentRef = @5  ");
						_sb.AppendLine(" and Status not in (-9,1,-2) and ID < @6 ");
						string _sql = _sb.ToString();

						// Zero affected rows is normal here; only a negative return from Execute
						// is treated as failure.
						if (Connection.Execute(_sql, (short)-9, _externalId, _importSourceRef, _importHandlerRef, _importAgentRef, _dataId) < 0)
						{
							throw new CyteDexException("Failed set import records status to history!");
						}
					}
				}
				else
					throw new CyteDexException("Import handler object is null!");
			}
			catch (Exception ex)
			{
				throw new CyteDexException(ex.Message, ex);
			}

			return finished;
		}

		/// <summary>
		/// Takes the single import lock in Import_Status row 3. It returns true, or throws
		/// ImportDataLockException when someone else holds the lock or the lock update loses a
		/// race.
		/// </summary>
		bool LockImportData()
		{
			bool ok = false;

			// First clears a lock whose LastEdit has not been refreshed for more than 10 minutes,
			// so an abandoned lock does not block imports for good.
			Connection.Execute("UPDATE t..Import_Status SET Locked=0,UniUserId=NULL,UserPcName=NULL,LastEdit=getdate() WHERE ID=3 and ISNULL(Locked,0)=1 and DATEDIFF(minute,LastEdit,getdate())>10;");

			short _locked = Connection.GetSQL<short>("select ISNULL(Locked,0) Locked from t..Import_Status where ID = 3;");
			if (_locked == 0)
			{
				/// Lås tabellen. Var usikker på om det ble omfordelinger mellom 2 spørringer.
				if (Connection.Execute("UPDATE t..Import_Status SET Locked=1,UniUserId=@1,UserPcName=@2,LastEdit=getdate() WHERE ID=3 and ISNULL(Locked,0)=0;",
					Connection.UniUserID, Environment.MachineName) > 0)
				{
					// The update repeats the Locked=0 test. If two callers both read 0, only one
					// update affects the row; the other gets zero rows and throws below.
					ok = true;
				}
				else
				{
					ok = false;
					throw new ImportDataLockException("Unable to set lock for Data Import!");
				}
			}
			else
			{
				// Reads the holder's machine name and user ID so the exception can name who holds
				// the lock.
				IDictionary<string, object> _row = Connection.GetDict("SELECT * FROM t..Import_Status WHERE ID=3;");
				string _user = Connection.GetSQL<string>("select Name from uniadmin..adm_User where ID=@1", _row["UniUserId"] ?? (object)0);
				ok = false;
				throw new ImportDataLockException(string.Format("Data import is running on {0} machine by {1} user. Please wait while it ends!", _row["UserPcName"] ?? "unknown", _user));
			}


			return ok;
		}

		/// <summary>
		/// Clears the lock whoever holds it; it throws only when no Import_Status row 3 exists.
		/// </summary>
		void ReleaseLockImportData()
		{
			if (Connection.Execute("UPDATE t..Import_Status SET Locked=0,UniUserId=NULL,UserPcName=NULL,LastEdit=getdate() WHERE ID=3") < 1)
				throw new CyteDexException("Failed release import lock!");
		}

		/// <summary>
		/// The AQN must resolve to a type that implements IImportHandler and has a public
		/// parameterless constructor; otherwise a CyteDexException is thrown.
		/// </summary>
		public IImportHandler CreateImportHandlerObject2(string aqn)
		{

			try
			{
				// Type.GetType returns null when the name cannot be resolved, for example when the
				// assembly part is missing and the type is not in the calling assembly or
				// mscorlib.
				Type t = Type.GetType(aqn);
				if (t == null || !typeof(IImportHandler).IsAssignableFrom(t))
					throw new CyteDexException(string.Format("Import handler type not found or invalid for AQN '{0}'", aqn));

				IImportHandler retHandler = Activator.CreateInstance(t) as IImportHandler;
				return retHandler;

			}
			catch (Exception ex)
			{
				// This catch also receives the exception thrown above, so that message arrives
				// wrapped a second time with this prefix.
				throw new CyteDexException(string.Format("Error creating instance of import handler for AQN '{0}': {1}", aqn, ex.Message), ex);
			}
		}

		/// <summary>
		/// Returns DataHandlerAQN from the first matching Import_Handlers row; ShowDetails,
		/// ValidateRow and ImportRow reject a blank value.
		/// </summary>
		string GetHandlerAQN(int ImportHandlerID)
		{
			return this.Connection.GetSQL<string>("SELECT TOP 1 DataHandlerAQN FROM t..Import_Handlers WHERE ID = @1", ImportHandlerID);
		}
	}
}
