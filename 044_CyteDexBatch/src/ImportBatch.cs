using System;
using System.Text;
using CyteDex.Batch;
using Fennotor.Interop.UniV3.UserConnections;

namespace CyteDex.Batch
{
    /// <summary>
    /// Import batch control
    /// </summary>
    public class ImportBatch : IDisposable
    {
        /// <summary>
        /// UniVerse instance connection
        /// </summary>
        private IUniClientConnection Connection;
        /// <summary>
        /// Batch timeout. Expire date will have this value added on creation and after refresh.
        /// </summary>
        private TimeSpan Timeout;
        /// <summary>
        /// Minimum time between batch refreshes.
        /// </summary>
        private TimeSpan RefreshTimeout;
        /// <summary>
        /// Timestamp of last successful refresh
        /// </summary>
        private DateTime LastRefresh;

        /// <summary>
        /// Batch ID
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Batch status.
        /// -1 - new (default);
        ///  0 - undefined/failed;
        ///  1 - success.
        /// </summary>
        private int Status = -1;

        /// <summary>
        /// Initialize new batch
        /// </summary>
        /// <param name="connection">UniVerse instance connection instance</param>
        /// <param name="timeout">Batch timeout</param>
        public ImportBatch(IUniClientConnection connection, TimeSpan timeout)
        {
            // assign values
            this.Connection = connection;
            this.Timeout = timeout;
            // Refresh interval is half the timeout, e.g. a 10-minute timeout allows a refresh at
            // most every 5 minutes, so regular refresh calls extend the expiry before it lapses.
            this.RefreshTimeout = TimeSpan.FromTicks(this.Timeout.Ticks / 2);
            // Creation counts as a refresh, so the first unforced Refresh does nothing until half
            // the timeout has passed.
            this.LastRefresh = DateTime.Now;
            // create batch
            StringBuilder sb = new StringBuilder();
            // The OUTPUT clause writes the new identity into this table variable so the final
            // SELECT can return it.
            sb.AppendLine("DECLARE @NT TABLE( ID INT )");
            // The row starts with Status 0 and ExpireDate set to now plus the timeout in
            // milliseconds, computed by the database clock.
            sb.AppendLine("INSERT INTO t..Import_Batch (UserRef, CreatedDate, ExpireDate, Status) OUTPUT INSERTED.ID INTO @NT(ID) VALUES (@1, GETDATE(), DATEADD(ms, @2, GETDATE()), 0)");
            sb.AppendLine("SELECT ID FROM @NT");
            string sql = sb.ToString();
            // get and check ID
            int? batch_id = this.Connection.GetSQL<int?>(sql, new object[] { this.Connection.UniUserID, this.Timeout.TotalMilliseconds });
            // No value means the insert produced no row, so the batch cannot be tracked.
            if (!batch_id.HasValue)
                throw new CyteDexBatchException("Error creating batch!");
            this.ID = batch_id.GetValueOrDefault();
            // done
        }

        /// <summary>
        /// Dispose batch
        /// </summary>
        public void Dispose()
        {
            // update database
            if (this.Connection.Execute("UPDATE t..Import_Batch SET Status = @2, FinishedDate = GETDATE(), ExpireDate = NULL WHERE ID = @1", new object[] { this.ID, this.Status == 1 ? 1 : 0 }) < 1)
                throw new CyteDexBatchException("Error disposing batch!");
            // done
        }

        /// <summary>
        /// Refresh batch. Does nothing if less than half the batch timeout has passed since the last refresh.
        /// Resets the timeout.
        /// </summary>
        /// <param name="force">Forces a refresh ignoring the retry interval</param>
        public void Refresh(bool force = false)
        {
            DateTime now = DateTime.Now;
            // An unforced call inside the interval returns without touching the database.
            if (!force && now < this.LastRefresh + this.RefreshTimeout)
                return;
            // Set before the update, so a failed update still postpones the next unforced refresh.
            this.LastRefresh = now;
            // update database
            if (this.Connection.Execute("UPDATE t..Import_Batch SET ExpireDate = DATEADD(ms, @2, GETDATE()) WHERE ID = @1", new object[] { this.ID, this.Timeout.TotalMilliseconds }) < 1)
                throw new CyteDexBatchException("Error refreshing batch!");
            // done
        }

        /// <summary>
        /// Mark batch as completed
        /// </summary>
        public void Complete()
        {
            // Dispose writes this value, so success is recorded only if Complete runs before
            // Dispose.
            this.Status = 1;
        }
    }
}
