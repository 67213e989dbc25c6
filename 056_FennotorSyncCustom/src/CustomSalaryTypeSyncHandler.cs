/*
 * Brings salary types from the view into two tables, y..LN_TransType and c..tl_SalaryType, keyed
 * by SalaryTypeId. DoSync lists ids that are missing from LN_TransType or whose name differs
 * there. It then runs one batch per id that inserts into or updates both tables with the view's
 * name.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
    public class CustomSalaryTypeSyncHandler : SyncHandler
    {
		public override string Description
		{
			get { return "Lønnsart";  }
			set { throw new NotImplementedException(); }
		}

        public CustomSalaryTypeSyncHandler(ISyncManager syncManager) : base(syncManager)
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
SELECT * FROM t..[vw_CyteDex_SalaryType] AS v
LEFT JOIN y..LN_TransType AS lntt ON lntt.ID = v.SalaryTypeId
WHERE lntt.ID IS NULL
 OR (lntt.Typename <> v.SalaryTypeName);
";

			// Only LN_TransType decides the branch: if an id already exists there but not in
			// tl_SalaryType, the update path runs and the tl_SalaryType UPDATE matches no row.
			var proc = @"
IF NOT EXISTS(SELECT * FROM y..LN_TransType WHERE ID = @1)
BEGIN
 INSERT INTO y..LN_TransType (ID, Typename)
  SELECT v.SalaryTypeId, v.SalaryTypeName
  FROM t..[vw_CyteDex_SalaryType] AS v
  WHERE v.SalaryTypeId = @1;

 INSERT INTO c..tl_SalaryType (Type, Description)
  SELECT v.SalaryTypeId, v.SalaryTypeName
  FROM t..[vw_CyteDex_SalaryType] AS v
  WHERE v.SalaryTypeId = @1;
END
ELSE
BEGIN
 UPDATE lntt
 SET Typename = v.SalaryTypeName
 FROM y..LN_TransType AS lntt
 INNER JOIN t..[vw_CyteDex_SalaryType] AS v ON v.SalaryTypeId = lntt.ID
 WHERE lntt.ID = @1;

 UPDATE tlst
 SET Description = v.SalaryTypeName
 FROM c..tl_SalaryType AS tlst
 INNER JOIN t..[vw_CyteDex_SalaryType] AS v ON v.SalaryTypeId = tlst.Type
 WHERE tlst.Type = @1;
END
";

			// Ids are read as strings here, unlike the integer ids of the other handlers, and each
			// goes unchanged into its record's PK and progress text.
			var ids = conn.GetList<string>(sql);

			int processed = 0;
			int total = ids.Count;
			foreach (var id in ids)
			{
				// Pre-increment makes the first id report 1 of total.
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
