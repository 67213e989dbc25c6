/*
 * Copies one dimension type from the view vw_CyteDex_Dim{n} into y..Dimensjon, n being the
 * dimensionType given to the constructor. DoSync selects the DimensionID values with no Dimensjon
 * row of that DimType or with a different name or Ended value. It then runs an insert-or-update
 * batch for each one, reporting progress, a message and a record result per ID.
 */
using Fennotor.Common.Utils.Extensions;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
	/// <summary> Description of CustomDimensionSyncHandler. </summary>
	public class CustomDimensionSyncHandler : SyncHandler
	{
		#region public properties

		public override string Description
		{
			// Shows the type, e.g. "Dimensjon 3" for dimensionType 3.
			get { return "Dimensjon " + this.dimensionType.ToString(); }
			set { throw new NotImplementedException(); }
		}

		#endregion public properties

		private int dimensionType = 0;


		/// <summary>
		/// dimensionType picks both the view name, vw_CyteDex_Dim{n}, and the DimType
		/// value. With n = 3, the view vw_CyteDex_Dim3 is read and DimType 3 is written.
		/// </summary>
		public CustomDimensionSyncHandler(ISyncManager syncManager, int dimensionType) : base(syncManager)
		{
			this.SyncManager = syncManager;
			this.dimensionType = dimensionType;
		}

		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			var syncStart = DateTime.Now;

			var results = new List<SyncRecordResult>();
			var conn = this.SyncManager.Connection;

			// dimensionType is built into the view name, as an object name cannot be a parameter,
			// and is also bound to @1 as the DimType filter.
			IList<int> dimTalls = conn.GetList<int>($"SELECT * FROM t..[vw_CyteDex_Dim{this.dimensionType}] AS v LEFT JOIN y..Dimensjon AS d ON d.DimType = @1 AND d.DimTall = v.DimensionID WHERE d.ID IS NULL OR (d.Navn <> v.DimensionName OR d.Ended <> v.DimensionEnded);", this.dimensionType);

			// The insert gives the new row MAX(ID) + ROW_NUMBER, so with a highest ID of 57 the
			// first row gets 58. When the row already exists the insert adds nothing, @@ROWCOUNT
			// is 0 and the update runs, skipping view rows whose name is NULL or empty.
			string sql = $@"
INSERT INTO y..Dimensjon WITH (TABLOCKX) (ID, DimType, DimTall, Navn, Ended)
SELECT (ISNULL((SELECT MAX(d1.ID) FROM y..Dimensjon AS d1),0) + (ROW_NUMBER() OVER (ORDER BY (SELECT NULL))))
    , {this.dimensionType}
    , v.DimensionID
    , v.DimensionName
    , v.DimensionEnded
FROM t..[vw_CyteDex_Dim{this.dimensionType}] AS v
WHERE v.DimensionID = @1 AND NOT EXISTS(SELECT * FROM y..Dimensjon AS d1 WHERE d1.DimType = {this.dimensionType} AND d1.DimTall = v.DimensionID);

IF @@ROWCOUNT = 0
BEGIN
    UPDATE d
    SET Navn = v.DimensionName,
        Ended = v.DimensionEnded
    FROM y..Dimensjon AS d
    INNER JOIN t..[vw_CyteDex_Dim{this.dimensionType}] AS v ON v.DimensionID = d.DimTall
    WHERE d.DimType = {this.dimensionType} AND d.DimTall = @1 AND (d.Navn <> v.DimensionName OR d.Ended <> v.DimensionEnded) AND ISNULL(v.DimensionName,'')<>'' ;
END;";

			var progress = 0;
			var progressTotal = dimTalls.Count;
			foreach (var dimTall in dimTalls) {
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++progress, progressTotal, dimTall.ToString())));
				this.OnMessage($"Prosesserer {dimTall}");

				var result = new SyncRecordResult { PK = dimTall, Status = SyncHandlerStatus.Pending };
				results.Add(result);
				conn.Execute(sql, dimTall);
				result.Status = SyncHandlerStatus.Succes;
			}

			return new SyncRegisterResult {
				Status = SyncHandlerStatus.Succes, StatusDescription = string.Empty, RecordResults = results, LastChange = syncStart
			};
		}
	}
}
