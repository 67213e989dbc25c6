using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Linq;
using System.Text;

namespace CyteDex.Batch
{
    /// <summary>
    /// Inserts a batch row on construction; Dispose stores Status and clears ExpireDate, so only
    /// undisposed batches keep an expiry.
    /// </summary>
    public class ImportBatch : IDisposable
    {
        IUniClientConnection Connection;
        /// <summary>Maximale levetid efter sidste opdatering.</summary>
        TimeSpan Timeout;
        /// <summary>Vent et stykke inden en opdatering af levetid.</summary>
        TimeSpan RefreshTimeout;

        DateTime LastRefresh;
        public int ID { get; private set; }
        /// <summary>
        /// Stays -1 unless Complete is called; Dispose then records 0, failed, for an unfinished
        /// import.
        /// </summary>
        int Status = -1;

        /// <summary>Create an Import Batch to track multiline import.</summary>
        /// <param name="timeout">Batches' lifetime after last Refresh and before deletion.</param>
        public ImportBatch(IUniClientConnection connection, TimeSpan timeout)
        {
            this.Connection = connection;
            this.Timeout = timeout;
            // Refresh writes to the database at most once per half timeout, e.g. a 10 minute
            // timeout allows one write per 5 minutes and leaves about 5 minutes of margin.
            this.RefreshTimeout = TimeSpan.FromTicks(this.Timeout.Ticks / 2);
            this.LastRefresh = DateTime.Now;
            var sb = new StringBuilder();
            sb.AppendLine("DECLARE @NT TABLE( ID INT )");
            // OUTPUT INTO a table variable returns the new ID in the same statement; ExpireDate is
            // now plus the timeout in milliseconds.
            sb.AppendLine("INSERT INTO t..Import_Batch (UserRef, CreatedDate, ExpireDate, Status) OUTPUT INSERTED.ID INTO @NT(ID) VALUES (@1, GETDATE(), DATEADD(ms, @2, GETDATE()), 0)");
            sb.AppendLine("SELECT ID FROM @NT");

            var bID = Connection.GetSQL<int?>(sb.ToString()
                , this.Connection.UniUserID
                , this.Timeout.TotalMilliseconds);

            // A missing ID means no row was created, and later updates would match nothing.
            if (!bID.HasValue)
            {
                throw new CyteDexBatchException("Error creating batch!");
            }

            ID = bID ?? 0;
        }
        public void Dispose()
        {
            /* Opdater status */

            if (this.Connection.Execute("UPDATE t..Import_Batch SET Status = @2, FinishedDate = GETDATE(), ExpireDate = NULL WHERE ID = @1"
                , this.ID
                , this.Status == 1 ? 1 : 0) < 1)
            {
                // Fewer than one affected row means the row for this ID is gone.
                throw new CyteDexBatchException("Error disposing batch!");
            }
        }

        /// <summary>Opdaterer batchens levetid.</summary>
        public void Refresh(bool force = false)
        {
            var now = DateTime.Now;

            // force skips the throttle, e.g. before a long step.
            if (!force && now < this.LastRefresh + this.RefreshTimeout)
            {
                return;
            }

            // Set before the update, so a failed update still throttles the next call.
            this.LastRefresh = now;

            if (
                this.Connection.Execute("UPDATE t..Import_Batch SET ExpireDate = DATEADD(ms, @2, GETDATE()) WHERE ID = @1"
                , this.ID
                , this.Timeout.TotalMilliseconds) < 1)
            {
                throw new CyteDexBatchException("Error refreshing batch!");
            }
        }

        public void Complete()
        {
            this.Status = 1;
        }
    }

    [Serializable()]
    public class CyteDexBatchException : System.Exception
    {
        public CyteDexBatchException() : base() { }
        public CyteDexBatchException(string message) : base(message) { }
        public CyteDexBatchException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected CyteDexBatchException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
