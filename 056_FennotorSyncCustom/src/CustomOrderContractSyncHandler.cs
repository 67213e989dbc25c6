/*
 * Brings project order contracts from the view into c..OrderContract, keyed by the view's
 * ProjectNumber, which an insert stores as both ID and Dim1. DoSync first runs one query that
 * lists view rows with no contract for that Dim1 or with any compared field changed. It then runs
 * the same insert-or-update batch once for each listed id, reporting progress and keeping one
 * record result per id.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
    public class CustomOrderContractSyncHandler : SyncHandler
    {
		public override string Description
		{
			get { return "Prosjektordre";  }
			set { throw new NotImplementedException(); }
		}

        public CustomOrderContractSyncHandler(ISyncManager syncManager) : base(syncManager)
        {
			this.SyncManager = syncManager;
        }

		/// <summary>
		/// Returns Success with one record result per processed id; an empty selection gives an
		/// empty RecordResults list.
		/// </summary>
		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			// Taken before any query, so LastChange records when the run began rather than when it
			// ended.
			var dtStart = DateTime.Now;
			var recordResults = new List<SyncRecordResult>();

			var conn = this.SyncManager.Connection;

			// Hent ids til synkronisering (opprett/oppdater)
			var sql = @"
SELECT * FROM t..[vw_CyteDex_OrderContract] AS v
LEFT JOIN c..OrderContract AS oc ON oc.Dim1 = v.ProjectNumber
WHERE oc.Dim1 IS NULL
 OR (oc.Name <> v.ProjectName
  OR oc.MainCustomerNo <> v.CustomerNumber
  OR CONVERT(VARCHAR(MAX), oc.Description) <> v.ProjectDescription
  OR oc.Responsible <> v.Responsible
  OR oc.CaseWorker <> v.CaseWorker
  OR oc.WorkPlace <> v.WorkPlace
  OR CONVERT(VARCHAR(MAX), oc.InvoiceText) <> v.InvoiceText
  OR oc.SystemStatus <> v.ProjectStatus
  OR ISNULL(oc.Dim2,0) <> ISNULL(v.Dim2,0)
  OR ISNULL(oc.Dim3,0) <> ISNULL(v.Dim3,0)
  OR ISNULL(oc.Dim4,0) <> ISNULL(v.Dim4,0)
  OR ISNULL(oc.Dim5,0) <> ISNULL(v.Dim5,0)
  OR ISNULL(oc.Dim6,0) <> ISNULL(v.Dim6,0)
  OR ISNULL(oc.Dim7,0) <> ISNULL(v.Dim7,0)
  OR ISNULL(oc.Dim8,0) <> ISNULL(v.Dim8,0)
  OR ISNULL(oc.Dim9,0) <> ISNULL(v.Dim9,0)
  OR ISNULL(oc.Dim10,0) <> ISNULL(v.Dim10,0)
 );
";

			// The batch checks for the contract again itself, so whether it inserts or updates is
			// decided when it runs for that id, not by the selection query.
			var proc = @"
IF NOT EXISTS(SELECT * FROM c..OrderContract WHERE Dim1 = @1)
BEGIN
 INSERT INTO c..OrderContract (ID, Dim1, Name, MainCustomerNo, Description, Responsible, CaseWorker, WorkPlace,
  InvoiceText, SystemStatus, Dim2, Dim3, Dim4, Dim5, Dim6, Dim7, Dim8, Dim9, Dim10)
  SELECT v.ProjectNumber, v.ProjectNumber, v.ProjectName, v.CustomerNumber, v.ProjectDescription, v.Responsible, v.CaseWorker, v.WorkPlace,
   v.InvoiceText, v.ProjectStatus, v.Dim2, v.Dim3, v.Dim4, v.Dim5, v.Dim6, v.Dim7, v.Dim8, v.Dim9, v.Dim10
  FROM t..[vw_CyteDex_OrderContract] AS v
  WHERE v.ProjectNumber = @1;
END
ELSE
BEGIN
 UPDATE oc
 SET Name = v.ProjectName,
  MainCustomerNo = v.CustomerNumber,
  Description = v.ProjectDescription,
  Responsible = v.Responsible,
  CaseWorker = v.CaseWorker,
  WorkPlace = v.WorkPlace,
  InvoiceText = v.InvoiceText,
  SystemStatus = v.ProjectStatus,
  Dim2 = v.Dim2,
  Dim3 = v.Dim3,
  Dim4 = v.Dim4,
  Dim5 = v.Dim5,
  Dim6 = v.Dim6,
  Dim7 = v.Dim7,
  Dim8 = v.Dim8,
  Dim9 = v.Dim9,
  Dim10 = v.Dim10
 FROM c..OrderContract AS oc
 INNER JOIN t..[vw_CyteDex_OrderContract] AS v ON v.ProjectNumber = oc.Dim1
 WHERE oc.Dim1 = @1;
END
";

			var ids = conn.GetList<int>(sql);

			int processed = 0;
			int total = ids.Count;
			foreach (var id in ids)
			{
				// Pre-increment makes the first record report 1: with three ids the counts run
				// 1/3, 2/3, 3/3.
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++processed, total, id.ToString())));
				this.OnMessage($"Prosesserer {id}");

				var recordResult = new SyncRecordResult
				{
					PK = id,
					Status = SyncHandlerStatus.Processing
				};
				recordResults.Add(recordResult);

				conn.Execute(proc, id);
				// Status becomes Success only after Execute returns for this id.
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
