/*
 * Backs one sync setting, identified by SettingID, with rows in the t.. tables reached through an
 * IUniClientConnection. It builds the configured ISyncManager and hands out a cross-client lock
 * kept in t..SyncStatus. It also reads and writes overall and per-register completion times and
 * the failed-record list. After GetLock succeeds it must be called again at least every ten
 * minutes, and ReleaseLock clears the row only when this instance holds the lock. Every public
 * method queries through Connection, so it must be set first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Sync
{
    public class SyncSettingProvider : ISyncSettingProvider
    {
        /// <summary>
        /// Only the two-argument constructor sets this, so the parameterless constructor leaves it
        /// at 0.
        /// </summary>
        public int SettingID { get; private set; }

        public IUniClientConnection Connection { get; set; }

        public bool DebugMode { get; set; }

        /// <summary>
        /// Set when this instance wins the lock and cleared by ReleaseLock; it belongs to this
        /// instance only.
        /// </summary>
        private bool HasLock;

        /// <summary>
        /// Activity older than LockDuration makes a lock count as abandoned. RefreshDuration is how
        /// long GetLock waits before renewing LastActivity.
        /// </summary>
        private TimeSpan LockDuration = TimeSpan.FromMinutes(10);
        private TimeSpan RefreshDuration = TimeSpan.FromMinutes(5);
        /// <summary>
        /// Client clock time when the lock was taken or last refreshed.
        /// </summary>
        private DateTime LockTime = DateTime.MinValue;

        /// <summary>
        /// Cached on the first GetSettingDescription call and never refreshed afterwards.
        /// </summary>
        private string Description;

        public SyncSettingProvider() { }

        public SyncSettingProvider(int settingId, IUniClientConnection connection) : this()
        {
            this.SettingID = settingId;
            this.Connection = connection;
        }

        /// <summary>
        /// Builds "type name (setting ID)", for example "Orders (7)", by looking the name up
        /// through SyncSettings.SyncTypeRef with "" as the default.
        /// </summary>
        public string GetSettingDescription()
        {
            if (this.Description == null)
                this.Description
                    = string.Format(
                        "{0} ({1})",
                        this.Connection.GetSQLDefault<string>(
@"SELECT TOP 1 st.Name FROM t..SyncTypes st WHERE st.ID IN (SELECT ss.SyncTypeRef FROM t..SyncSettings ss WHERE ss.ID = @1)", "", this.SettingID), this.SettingID);

            return this.Description;
        }

        /// <summary>
        /// Type.GetType returns null for a name it can't resolve, and IsAssignableFrom rejects
        /// types not implementing ISyncManager; both raise ManagerTypeNotFoundException. A null AQN
        /// makes Type.GetType throw ArgumentNullException instead.
        /// </summary>
        private Type GetManagerType()
        {
            string managerAqn
                = Connection.GetSQL<string>(
@"SELECT TOP 1 ManagerAQN FROM t..SyncTypes WHERE ID = (SELECT TOP 1 x.SyncTypeRef FROM t..SyncSettings AS x WHERE x.ID = @1)", this.SettingID);

            Type managerType = Type.GetType(managerAqn);

            if (managerType == null || !typeof(ISyncManager).IsAssignableFrom(managerType))
                throw new ManagerTypeNotFoundException(string.Format("Manager type not found or invalid for AQN '{0}'", managerAqn), managerAqn);

            return managerType;
        }

        /// <summary>
        /// Returns "" when the query throws, because the exception is caught and dropped.
        /// </summary>
        public string GetManagerTypeName()
        {
            string name = "";
            try
            {
                name = Connection.GetSQL<string>(
               @"select Top 1 Name from t..SyncTypes st left join t..SyncSettings ss on st.ID=ss.SyncTypeRef where ss.ID=@1;",
                        this.SettingID);
            }catch(Exception e) { }
            return name;
        }

        /// <summary>
        /// Same lookup for the BgImage column, also giving "" on error.
        /// </summary>
        public string GetManagerTypeBgImage()
        {
            string imgName = "";
            try
            {
                imgName = Connection.GetSQL<string>(
               @"select Top 1 BgImage from t..SyncTypes st left join t..SyncSettings ss on st.ID=ss.SyncTypeRef where ss.ID=@1;",
                        this.SettingID);
            }
            catch (Exception e) { }
            return imgName;
        }

        /// <summary>
        /// The type needs a public parameterless constructor for Activator.CreateInstance. Any
        /// failure, including a type-lookup error, is rethrown as ErrorCreatingManagerException
        /// carrying the setting ID and the inner message.
        /// </summary>
        public ISyncManager CreateManager()
        {
            try
            {
                Type managerType = this.GetManagerType();
                var manager = Activator.CreateInstance(managerType) as ISyncManager;
                manager.SettingProvider = this;
                manager.Connection = this.Connection;
                manager.ConnectionInfo = this.Connection.GetSQL<string>("SELECT ConnectionInfo FROM t..SyncSettings WHERE ID = @1", this.SettingID);
                manager.ImportSourceRef = this.GetSourceID(this.SettingID);
                return manager;
            }
            catch (Exception ex)
            {
                throw new ErrorCreatingManagerException(string.Format("Error creating instance of SyncManager for setting with ID = {0}: {1}", this.SettingID, ex.Message), ex);
            }
        }

        /// <summary>
        /// Inserts an Import_Source row with the setting's SyncTypeRef when none exists, then
        /// returns a row's ID. Any exception yields 0, so 0 means no source ID was obtained.
        /// </summary>
        private int GetSourceID(int SettingID)
        {
            int SourceID = 0;
            try
            {
                int SyncID = Connection.GetSQL<int>(@"select count(*) it from t..Import_Source where SyncSettingsRef=@1", SettingID);

                if (SyncID == 0)
                {
                    int TypID = Connection.GetSQL<int>(@"SELECT SyncTypeRef FROM t..SyncSettings WHERE ID = @1", SettingID);
                    Connection.Execute("INSERT INTO t..Import_Source(SyncSettingsRef,SyncTypeRef,CreatedDate) values(@1,@2,GETDATE())", SettingID, TypID);
                }
                SourceID = Connection.GetSQL<int>(@"select top 1 ISNULL(ID,0) as SourceID from t..Import_Source where SyncSettingsRef=@1", SettingID);
            }
            catch (Exception ex)
            {
                SourceID = 0;
            }
            return SourceID;
        }

        /// <summary>
        /// Returns true or throws; it never returns false. The first call claims the SyncStatus
        /// row, and later calls only renew it. If the lock is taken at T, a call at T+6 min writes
        /// LastActivity and resets LockTime, while a call first made at T+11 min throws "Lock
        /// expired."
        /// </summary>
        public bool GetLock()
        {
            var now = DateTime.Now;

            // hvis flagget er satt, og vi fortsafatt har lås
            if (this.HasLock)
            {
                // hvis vi har hatt låsen for lenge, så:
                if (now > this.LockTime.Add(this.LockDuration))
                    throw new NoLockSyncException("Lock expired.");

                // hvis vi har hatt våsen en stund, så oppdater aktivitet
                if (now > this.LockTime.Add(this.RefreshDuration))
                {
                    int rowsAffected = this.Connection.Execute(
                        "UPDATE t..SyncStatus SET LastActivity = GETDATE() WHERE SyncSettingsRef = @1", this.SettingID);

                    // If no row matched, LockTime stays put, so the lock still expires ten minutes
                    // after the last successful refresh.
                    if (rowsAffected > 0)
                        this.LockTime = DateTime.Now;
                }

                return true;
            }

            // lock ennå ikke satt, så hent det.
            var clientIdentifier
                = this.Connection.UniUserID.ToString()
                + "@" + this.Connection.UniUserName
                + "@" + Environment.UserName
                + "@" + Environment.MachineName;

            var setting = this.Connection.GetDict("SELECT InstanceName, ClientNo FROM t..SyncSettings WHERE ID = @1", this.SettingID);

            if (setting == null || setting.Count == 0)
                throw new NoLockSyncException("Synkronisering avbrutt, synkroniseringsinnstilling ble ikke funnet.");

            // The setting must exist, its InstanceName must match DataSource ignoring case, and
            // ClientNo must match exactly. Otherwise the lock is refused before SyncStatus is
            // touched.
            if (
                ((string)setting["InstanceName"]).ToLower() != this.Connection.DataSource.ToLower()
                || (int)setting["ClientNo"] != this.Connection.ClientNo)
                throw new NoLockSyncException(string.Format("Synkronisering kanselleres, konfigurasjonen er ikke gyldig for '{0}'.", this.GetSettingDescription()));

            var currStatus = this.Connection.GetDict("SELECT * FROM t..SyncStatus WHERE SyncSettingsRef=@1", this.SettingID);

            if (currStatus != null && currStatus.Count > 0)
            {
                // The unboxing casts need CurrentlyActive as a short (smallint) and LastActivity
                // as a DateTime. A null flag counts as inactive, while a null LastActivity counts
                // as activity right now.
                short currentlyActive = (short)(currStatus["CurrentlyActive"] ?? (short)0);
                DateTime lastActivity = (DateTime)(currStatus["LastActivity"] ?? now);

                // Another client blocks only while its flag is set and its activity falls within
                // LockDuration, and DebugMode skips this check. The UPDATE below repeats the test
                // in its WHERE clause, so if a client claimed the row after the SELECT, zero rows
                // change and the lock is refused.
                if (currentlyActive != (short)0 // some client still has lock...

                    && lastActivity > now.Subtract(this.LockDuration)  //  ... and has had recent activity
                    && !this.DebugMode) // and we're not in debug mode

                {
                    // The identifier is stored as UniUserID@UniUserName@process user@machine, so
                    // part 1 is the user and part 3 the station.
                    var pieces = ((string)(currStatus["ClientIdentifier"] ?? "")).Split('@');
                    var user = pieces[1];
                    var station = pieces[3];

                    throw new SyncException(string.Format("Synkronisering av integrasjonen «{0}» kjører allerede som bruker «{1}» på arbeidsstasjon «{2}»", this.GetSettingDescription(), user, station));

                }
                else if (this.Connection.Execute(
                        "UPDATE t..SyncStatus SET CurrentlyActive = 1, LastActivity = GETDATE(), ClientIdentifier = @2 WHERE SyncSettingsRef = @1 AND (ISNULL(CurrentlyActive, 0) = 0 OR LastActivity < @3 OR @4 = 1)",
                        this.SettingID, clientIdentifier, now.Subtract(this.LockDuration), this.DebugMode ? 1 : 0)
                            > 0)
                {
                    this.LockTime = now;
                    this.HasLock = true;
                    return this.HasLock;
                }
                else
                    throw new NoLockSyncException(string.Format("Synkronisering kanselleres, det oppstod feil ved oppdatering av låsstatus for synkronisering for {0}.", this.GetSettingDescription()));

            }
            else if (this.Connection.Execute(
                    "INSERT INTO t..SyncStatus (SyncSettingsRef, CurrentlyActive, LastActivity, ClientIdentifier) VALUES (@1, 1, GETDATE(), @2)", this.SettingID, clientIdentifier)
                        > 0)
            {
                // With no SyncStatus row present, the INSERT creates it already active; SetStatus
                // and ReleaseLock then have a row to update.
                this.LockTime = now;
                this.HasLock = true;
                return true;
            }
            else
                throw new NoLockSyncException(string.Format("Synkronisering kanselleres, det oppstod feil oppretting av låsstatus for synkronisering for {0}.", this.GetSettingDescription()));
        }
        /// <summary>
        /// Does nothing unless this instance holds the lock. Otherwise it clears the flag and
        /// identifier, so any client can claim the row at once.
        /// </summary>
        public void ReleaseLock()
        {
            if (!this.HasLock)
                return;

            this.Connection.Execute(
                "UPDATE t..SyncStatus SET CurrentlyActive = 0, LastActivity = @2, ClientIdentifier = '' WHERE SyncSettingsRef = @1",
                this.SettingID, DateTime.Now);

            this.HasLock = false;
        }

        /// <summary>
        /// Reads LastCompleted from t..SyncStatus as a nullable DateTime.
        /// </summary>
        public SyncSettingStatus GetStatus()
        {
            var curStatus = new SyncSettingStatus()
            {
                LastCompleted = this.Connection.GetSQL<DateTime?>(
                    "SELECT LastCompleted FROM t..SyncStatus WHERE SyncSettingsRef = @1", this.SettingID
                        ),
            };

            return curStatus;
        }

        /// <summary>
        /// Only updates an existing row and ignores the affected count, so nothing is stored before
        /// GetLock has created the row.
        /// </summary>
        public void SetStatus(SyncSettingStatus status)
        {
            this.Connection.Execute(
                "UPDATE t..SyncStatus SET LastCompleted = @2 WHERE SyncSettingsRef = @1",
                    this.SettingID, status.LastCompleted);
        }

        /// <summary>
        /// Loads LastCompleted through the register's SyncRegisterSettings row and the failed
        /// records with RetryCount below 3, leaving out those that reached 3. The `as DateTime?`
        /// cast turns a missing or DBNull value into null.
        /// </summary>
        public SyncRegisterStatus GetRegisterStatus(int register)
        {
            IDictionary<string, object> status = this.Connection.GetDict(
                    "SELECT TOP 1 * FROM t..SyncRegisterStatus WHERE SyncRegisterSettingsRef = (SELECT TOP 1 x.ID FROM t..SyncRegisterSettings AS x WHERE x.SyncSettingsRef = @1 AND x.RegisterRef = @2)", this.SettingID, register);

            var failedRecords = new List<SyncFailedRecord>();
            using (var rdr = this.Connection.ExecuteReader(
                    "SELECT * FROM t..SyncFailed WHERE SyncSettingRef = @1 AND SyncRegisterRef = @2 AND RetryCount < 3", this.SettingID, register))
            {
                while (rdr.Read())
                    failedRecords.Add(
                        new SyncFailedRecord()
                        {
                            ID = rdr["PK"],
                            StatusDescription = rdr["StatusDescription"] as string,
                            RetryCount = (int)rdr["RetryCount"],
                        });
            }

            var retval = new SyncRegisterStatus()
            {
                LastChange =
                    status != null && status.Count > 0
                        ? status["LastCompleted"] as DateTime?
                        : null,

                FailedRecords = failedRecords.ToArray()
            };

            return retval;
        }

        /// <summary>
        /// Ensures a SyncRegisterSettings row exists, upserts LastCompleted, then makes
        /// t..SyncFailed match registerStatus.FailedRecords, which must not be null.
        /// </summary>
        public void SetRegisterStatus(int register, SyncRegisterStatus registerStatus)
        {
            int regStatusId;

            // Loops while the lookup yields -1. Each miss inserts an enabled row, and the method
            // throws if that insert changes nothing.
            while (
                    (
                        regStatusId
                            = this.Connection.GetSQLDefault<int>(
                                    "SELECT ID FROM t..SyncRegisterSettings WHERE SyncSettingsRef = @1 AND RegisterRef = @2",
                                        -1, this.SettingID, register
                                              )
                    ) < 0
                )
                if (this.Connection.Execute(
                        "INSERT INTO t..SyncRegisterSettings (SyncSettingsRef, RegisterRef, Enabled, RegDate, LastEdit) VALUES (@1, @2, 1, GETDATE(), GETDATE())", this.SettingID, register)
                    < 1)
                    throw new ApplicationException(
                        string.Format("An error occurred trying to create SyncRegisterSettings record for register {0} on the setting {1}.", register, this.SettingID));

            // A null LastChange is sent as DBNull.Value so the column gets SQL NULL.
            var lastChange = registerStatus.LastChange ?? (object)DBNull.Value;
            // Updates first and inserts only when no status row exists. regStatusId is the
            // SyncRegisterSettings ID, used as the reference.
            if (this.Connection.Execute(
                    "UPDATE t..SyncRegisterStatus SET LastCompleted = @2 WHERE SyncRegisterSettingsRef = @1",
                        regStatusId, lastChange) < 1)
            {
                if (this.Connection.Execute(
                        "INSERT INTO t..SyncRegisterStatus (SyncRegisterSettingsRef, LastCompleted) VALUES (@1, @2)", regStatusId, lastChange)
                    < 1)
                    throw new ApplicationException(
                        string.Format("An error occurred trying to create SyncRegisterStatus record for register {0} on the setting {1}.", register, this.SettingID));
            }

            //
            // at feilede poster...
            //
            var existingfailed = this.Connection.GetList<object>(
                    "SELECT PK FROM t..SyncFailed WHERE SyncSettingRef = @1 AND SyncRegisterRef = @2", this.SettingID, register);

            // Items are matched by ID using Equals: existing {1,2,3} and incoming {2,4} update 2,
            // insert 4 and delete 1 and 3. A boxed int never equals a boxed long, so an ID must
            // share the PK's runtime type to match.
            var updatefailed = registerStatus.FailedRecords.Where(x => existingfailed.Contains(x.ID)).ToArray();
            var insertfailed = registerStatus.FailedRecords.Where(x => !existingfailed.Contains(x.ID)).ToArray();

            var deletefailed = existingfailed.Where(x => !registerStatus.FailedRecords.Select(y => y.ID).Contains(x)).ToArray();

            foreach (var rec in updatefailed )
                this.Connection.Execute(
                    "UPDATE t..SyncFailed SET StatusDescription = @4, RetryCount = @5 WHERE SyncSettingRef = @1 AND SyncRegisterRef = @2 AND PK = @3",
                    this.SettingID, register, rec.ID, rec.StatusDescription, rec.RetryCount);

            // New rows get RetryCount 0 from the SQL literal.
            foreach (var rec in insertfailed)
                this.Connection.Execute(
                    "INSERT INTO t..SyncFailed (SyncSettingRef, SyncRegisterRef, PK, Status, StatusDescription, RetryCount) VALUES (@1, @2, @3, @4, @5, 0)",
                    this.SettingID, register, rec.ID, rec.Status, rec.StatusDescription, rec.RetryCount);

            foreach (var pk in deletefailed)
                this.Connection.Execute(
                    "DELETE FROM t..SyncFailed WHERE SyncSettingRef = @1 AND SyncRegisterRef = @2 AND PK = @3",
                        this.SettingID, register, pk);
        }

    }
}
