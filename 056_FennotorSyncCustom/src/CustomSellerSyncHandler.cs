/*
 * Brings sellers from the view into c..Selger, keyed by seller number. DoSync lists numbers that
 * are missing there or whose name differs, then runs one insert-or-update batch per number,
 * reporting progress and keeping a record result for each.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
    public class CustomSellerSyncHandler : SyncHandler
    {
		public override string Description
		{
			get { return "Selger";  }
			set { throw new NotImplementedException(); }
		}

        public CustomSellerSyncHandler(ISyncManager syncManager) : base(syncManager)
        {
			this.SyncManager = syncManager;
        }

		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			var dtStart = DateTime.Now;
			var recordResults = new List<SyncRecordResult>();

			var conn = this.SyncManager.Connection;

			// Hent ids til synkronisering (opprett/oppdater)
			var sql = @"
SELECT * FROM t..[vw_CyteDex_Seller] AS v
LEFT JOIN c..Selger AS se ON se.Nr = v.SellerNumber
WHERE se.Nr IS NULL
 OR (se.Navn <> v.SellerName);
";

			// Only the update path stamps LastEdit with the server time; a newly inserted seller
			// gets no LastEdit value from this batch.
			var proc = @"
IF NOT EXISTS(SELECT * FROM c..Selger WHERE Nr = @1)
BEGIN
 INSERT INTO c..Selger (Nr, Navn)
  SELECT v.SellerNumber, v.SellerName
  FROM t..[vw_CyteDex_Seller] AS v
  WHERE v.SellerNumber = @1;
END
ELSE
BEGIN
 UPDATE se
 SET se.LastEdit = GETDATE(),
  Navn = v.SellerName
 FROM c..Selger AS se
 INNER JOIN t..[vw_CyteDex_Seller] AS v ON v.SellerNumber = se.Nr
 WHERE se.Nr = @1;
END
";

			var ids = conn.GetList<int>(sql);

			int processed = 0;
			int total = ids.Count;
			foreach (var id in ids)
			{
				// Pre-increment makes the first seller report 1 of total.
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++processed, total, id.ToString())));
				this.OnMessage($"Prosesserer {id}");

				var recordResult = new SyncRecordResult
				{
					PK = id,
					Status = SyncHandlerStatus.Processing
				};
				recordResults.Add(recordResult);

				conn.Execute(proc, id);
				recordResult.Status = SyncHandlerStatus.Success;
			}

			return new SyncRegisterResult
			{
				Status = SyncHandlerStatus.Success,
				StatusDescription = string.Empty,
				RecordResults = recordResults,
				LastChange = dtStart
			};
		}

	}
}
