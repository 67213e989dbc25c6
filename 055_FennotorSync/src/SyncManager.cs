/*
 * Base class that runs a sync over a list of register types. Sync takes the provider lock, then
 * for each type loads the stored register status, asks the subclass for a handler, runs it while
 * relaying its progress and message events, and writes back the new last-change time and failed
 * records. State, StepCount, CurrentStep and CurrentHandler are instance state shared by these
 * steps and read whenever status events are built. Subclasses supply Name, Description, the
 * supported types and the handlers, and can hook SyncStarting and SyncEnding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennotor.Common.Utils.MSLog;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Sync
{
    public abstract class SyncManager : ISyncManager
    {
        public ISyncSettingProvider SettingProvider { get; set; }

        public event EventHandler StateChanged;
        public event EventHandler<SyncStatusEventArgs> StatusChanged;
        public event EventHandler<SyncProgressEventArgs> Progress;
        public event EventHandler<SyncMessageEventArgs> Message;

        public SyncState State { get; private set; }
        public string SyncTrayBgImagePath { get; private set; }
        public string SyncTrayWinCaption { get; private set; }


        protected virtual void OnStateChanged()
        {
            // Raised with null event args, so a listener learns the new value only by reading
            // State on the manager.
            if (StateChanged == null) return;

            StateChanged(this, null);
        }

        protected virtual void OnStatusChanged(SyncStatusChangeType change)
        {

            // Returns before building the status, so with no subscriber nothing is logged either.
            if (StatusChanged == null) return;

            // Snapshots state and step counters; the step description is empty when no handler is
            // current, such as at SyncStart.
            var status = new SyncStatus(State, StepCount, CurrentStep, CurrentHandler == null ? "" : CurrentHandler.Description);

            MSLog.Write(MSLogType.MessageAndLogAll, 0, 3, DescribeMe() + ": Sync status updated: " + status.StepDescription + " (Step " + status.CurrentStep + " of " + status.StepCount + ")");
            StatusChanged(this, new SyncStatusEventArgs(change, status));
        }

        protected virtual void OnProgress(SyncProgressEventArgs eventArgs)
        {
            if (Progress == null)
                return;
            Progress(this, eventArgs);
        }

        protected virtual void OnMessage(SyncMessageEventArgs eventArgs)
        {
            if (Message == null) return;

            Message(this, eventArgs);
        }

        private Fennotor.Interop.UniV3.UserConnections.IUniClientConnection _Connection;
        public IUniClientConnection Connection
        {
            get { return _Connection; }
            set { _Connection = value; }
        }

        public string ConnectionInfo { get; set; }

        public IMSLogWriter MSLog { get; set; }

        public int ClientNo
        {
            // Throws if no connection has been set; DescribeMe has the same requirement and Sync
            // calls it once the lock is held, so a connection is a precondition of Sync.
            get { return Connection.ClientNo; }
        }
        public int ClientYear
        {
            get { return Connection.ClientYear; }
        }

        /// <summary>
        /// Number of types in the current Sync call and the 1-based index of the register being
        /// run; copied into relayed progress and status events and reset to 0 by OnComplete.
        /// </summary>
        private int StepCount;
        private int CurrentStep;

        /// <summary>
        /// Handler whose register is running; its Description becomes the step description in
        /// status events.
        /// </summary>
        private ISyncHandler CurrentHandler;

        /// <summary>
        /// While true, Sync skips every remaining type in its loop; the flag is cleared once the
        /// loop finishes without returning early.
        /// </summary>
        private bool _DisableAllHandlersinThisSession = false;
        public bool DisableAllHandlersinThisSession
        {
            get { return _DisableAllHandlersinThisSession; }
            set { _DisableAllHandlersinThisSession = value; }
        }

        private int _ImportSourceRef;
        public int ImportSourceRef
        {
            get { return _ImportSourceRef; }
            set { _ImportSourceRef = value; }
        }


        /// <summary>
        /// Starts Idle with a NullMSLog, so MSLog is not null until a caller assigns one.
        /// </summary>
        public SyncManager()
        {
            State = SyncState.Idle;
            MSLog = new NullMSLog();
        }

        public SyncManager(IUniClientConnection connection, string connectionInfo) : this()
        {
            Connection = connection;
            ConnectionInfo = connectionInfo;
        }

        /// <summary>
        /// Subclasses must override these; the base getters throw.
        /// </summary>
        public virtual string Name { get { throw new NotImplementedException(); } }
        public virtual string Description { get { throw new NotImplementedException(); } }

        public virtual int[] GetSupportedSyncHandlerTypes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The base throws for every type, so a subclass must override this for Sync to run any
        /// register.
        /// </summary>
        public virtual ISyncHandler GetSyncRegisterHandler(int type)
        {
            throw new SyncHandlerTypeNotSupportedException();
        }

        /// <summary>
        /// Raises StateChanged only on an actual change, so setting Running twice fires once.
        /// </summary>
        private void SetState(SyncState state)
        {
            if (state == State)
                return;
            State = state;
            OnStateChanged();
        }

        private string DescribeMe()
        {
            return "Client " + Connection.ClientNo + " (" + Connection.ClientYear + ")";
        }

        /// <summary>
        /// Runs from Sync's finally block, so it fires after a normal loop, after a lost lock and
        /// after an escaping exception. The step counters are cleared only after the completion
        /// event has reported them, e.g. step 5 of 5.
        /// </summary>
        protected virtual void OnComplete()
        {
            SetState(SyncState.Completed);
            OnStatusChanged(SyncStatusChangeType.SyncComplete);

            MSLog.Write(MSLogType.MessageAndLogAll, 0, 3, DescribeMe() + ": Sync completed.");

            StepCount = 0;
            CurrentStep = 0;
        }

        /// <summary>
        /// Returning false aborts Sync before any register runs; the lock taken earlier is
        /// released on that path.
        /// </summary>
        protected virtual bool SyncStarting()
        {
            return true;
        }

        /// <summary>
        /// Called last in Sync, after the lock is released and completion reported.
        /// </summary>
        protected virtual void SyncEnding()
        {
        }

        /// <summary>
        /// Subscribes before calling Sync so events raised during the handler run reach
        /// handler_Message and handler_Progress; nothing here unsubscribes.
        /// </summary>
        private SyncRegisterResult _Sync(ISyncHandler handler, SyncRegisterArgs args)
        {
            handler.Progress += handler_Progress;
            handler.Message += handler_Message;
            var result = handler.Sync(args);
            return result;
        }

        private void handler_Message(object sender, SyncMessageEventArgs e)
        {
            OnMessage(e);
        }

        void handler_Progress(object sender, SyncProgressEventArgs e)
        {
            // Sets the progress step fields from the manager's counters before relaying the event.
            var progress = e.Progress;

            progress.CurrentStep = CurrentStep;
            progress.StepCount = StepCount;

            OnProgress(e);
        }

        private SyncRegisterResult _Sync(int type)
        {
            // A null status means no stored status for this register: the handler then gets
            // DateTime.MinValue and no failed records.
            SyncRegisterStatus rs = SettingProvider.GetRegisterStatus(type);

            SyncRegisterArgs args;
            if (rs != null)
                args = new SyncRegisterArgs(rs.LastChange, rs.FailedRecords);
            else
                args = new SyncRegisterArgs(DateTime.MinValue, null);

            ISyncHandler handler = GetSyncRegisterHandler(type);
            // Set before StepStart so that status event carries this handler's Description.
            CurrentHandler = handler;
            OnStatusChanged(SyncStatusChangeType.StepStart);
            SyncRegisterResult result;
            // The finally reports StepComplete even when the handler throws; the exception then
            // propagates to Sync, skipping the status write below, so the stored status stays as
            // it was for the next run.
            try
            {
                result = _Sync(handler, args);
            }
            finally
            {
                OnStatusChanged(SyncStatusChangeType.StepComplete);
            }
            CurrentHandler = null;

            // Replaces the stored status with the handler's LastChange and its records whose
            // status is not Success; Succes is the same value, so it counts as success.
            // RetryCount: a newly failing record gets 0, one already stored with RetryCount 2 gets
            // 3, and records that now succeed drop out. When rs exists, its FailedRecords must be
            // non-null for the Where to run.
            SettingProvider.SetRegisterStatus(type, new SyncRegisterStatus
            {
                LastChange = result.LastChange,
                FailedRecords = result.RecordResults.Where(x => x.Status != SyncHandlerStatus.Success).Select(x => new SyncFailedRecord
                {
                    ID = x.PK,
                    Status = (int)x.Status,
                    StatusDescription = x.StatusDescription,
                    RetryCount = rs == null ? 0 : rs.FailedRecords.Where(y => object.Equals(y.ID, x.PK)).Select(y => y.RetryCount + 1).FirstOrDefault()
                }).ToArray()
            });

            return result;
        }

        public SyncResult Sync(IEnumerable<int> types)
        {
            // A SyncException from GetLock is reported as a message and treated as no lock, so
            // Sync returns null.
            bool haveLock = false;

            try
            {
                haveLock = SettingProvider.GetLock();
            }
            catch (SyncException e)
            {
                OnMessage(new SyncMessageEventArgs(e.Message));
            }

            if (haveLock)
            {
                MSLog.Write(MSLogType.MessageAndLogAll, 0, 3, DescribeMe() + ": Sync starting.");
                OnStatusChanged(SyncStatusChangeType.SyncStart);

                // PerformCleanup runs only when the log writer is an MSLog or a subclass of it.
                if (typeof(MSLog).IsAssignableFrom(MSLog.GetType()))
                {
                    var f = MSLog as MSLog;
                    f.PerformCleanup();
                }

                // Returns before the try block, so the lock is released here and OnComplete does
                // not run on this path.
                if (!SyncStarting())
                {
                    SettingProvider.ReleaseLock();
                    return null;
                }

                // The types are enumerated here and again by the loop, so the sequence must yield
                // the same items both times.
                StepCount = types.Count();
                CurrentStep = 0;

                if (State == SyncState.Running)
                    return null;

                SetState(SyncState.Running);


                // Keyed by register type; a type appears only if the lock was re-acquired and its
                // handler returned without throwing. A duplicate type makes Add throw, which the
                // general catch reports as a handler error after that register has already run.
                var combinedResult = new SyncResult()
                {
                    RegisterResults = new Dictionary<int, SyncRegisterResult>()
                };


                try
                {
                    foreach (int type in types)
                    {
                        if (!_DisableAllHandlersinThisSession)
                        {
                            CurrentStep++;

                            try
                            {
                                // The lock is requested again before each register; a false return
                                // skips that type without a message but still counts the step.
                                if (SettingProvider.GetLock())
                                {
                                    SyncRegisterResult result = _Sync(type);
                                    combinedResult.RegisterResults.Add(type, result);
                                }
                            }
                            catch (NoLockSyncException e)
                            {
                                // A lost lock ends the whole run and returns the registers
                                // finished so far; the finally still releases the lock and
                                // completes.
                                OnMessage(new SyncMessageEventArgs(string.Format("Lock was lost: {0}", e.ToString())));
                                return combinedResult;
                            }
                            catch (Exception e)
                            {
                                // Any other failure is reported and the loop moves on to the next
                                // type.
                                OnMessage(new SyncMessageEventArgs(string.Format("An error occurred in sync handler for type {0}: {1}", type, e.ToString())));
                            }
                        }
                    }
                    _DisableAllHandlersinThisSession = false;
                                    
                }
                finally
                {
                    // Order: release the lock, then report completion, then let the subclass
                    // finish.
                    SettingProvider.ReleaseLock();
                    OnComplete();
                    SyncEnding();
                }

                return combinedResult;

            }
            return null;
        }

        public SyncResult SyncEverything()
        {
            // Runs every type the subclass reports, in the order of that array.
            var types = GetSupportedSyncHandlerTypes();
            return Sync(types);
        }
    }
}
