/*
 * Brings orders from the view into c..ORDRE and then makes sure each positive order number has a
 * row in t..OrderLink. DoSync selects order numbers that are missing from ORDRE or differ in a
 * compared field. It runs one insert-or-update batch per number, with progress and a record result
 * for each. Only after that loop does it fill OrderLink, so orders inserted in this run get their
 * links in the same call.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
    public class CustomOrderSyncHandler : SyncHandler
    {
		public override string Description
		{
			get { return "Ordre";  }
			set { throw new NotImplementedException(); }
		}

        public CustomOrderSyncHandler(ISyncManager syncManager) : base(syncManager)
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
SELECT v.OrderNumber
FROM t..[vw_CyteDex_Order] AS v
LEFT JOIN c..ORDRE AS o ON o.Ordrenr = v.OrderNumber
WHERE o.Ordrenr IS NULL
   OR (
       (CASE WHEN ISNULL(o.ms_avsluttet,0) = 0 THEN 0 ELSE 1 END) <> v.OrderNotActive
       OR o.Kundenr <> v.CustomerNumber
       OR o.Kundenavn <> v.CustomerName
       OR o.Adresse <> v.Address1
       OR o.Adresse2 <> v.Address2
       OR o.Postnr <> v.PostalCode
       OR o.Poststed <> v.PostalArea
       OR o.Landkode <> v.CountryCode
       OR o.Kommentarer <> v.OrderComment
       OR o.Selgernr1 <> v.Seller1
       OR o.Selgernr2 <> v.Seller2
       OR o.Selgernr3 <> v.Seller3
       OR o.Selgernr4 <> v.Seller4
       OR o.Selgernr5 <> v.Seller5
       OR ISNULL(o.dim1,0) <> ISNULL(v.Dim1,0)
       OR ISNULL(o.dim2,0) <> ISNULL(v.Dim2,0)
       OR ISNULL(o.dim3,0) <> ISNULL(v.Dim3,0)
       OR ISNULL(o.dim4,0) <> ISNULL(v.Dim4,0)
       OR ISNULL(o.dim5,0) <> ISNULL(v.Dim5,0)
       OR ISNULL(o.dim6,0) <> ISNULL(v.Dim6,0)
       OR ISNULL(o.dim7,0) <> ISNULL(v.Dim7,0)
       OR ISNULL(o.dim8,0) <> ISNULL(v.Dim8,0)
       OR ISNULL(o.dim9,0) <> ISNULL(v.Dim9,0)
       OR ISNULL(o.dim10,0) <> ISNULL(v.Dim10,0)
       OR ISNULL(o.Rekvisisjon,'') <> ISNULL(v.OrderRequisition,'')
       OR ISNULL(o.vaar_ref,'') <> ISNULL(v.CompanyReference,'')
       OR ISNULL(o.deres_ref,'') <> ISNULL(v.CustomerReference,'')
       OR ISNULL(o.ordredato,'') <> ISNULL(v.OrderDate,'')
       OR ISNULL(o.leveringsdato,'') <> ISNULL(v.DeliveryDate,'')
       OR CONVERT(VARCHAR(MAX),o.Levering) <> v.DeliveryAddress
      );
";

			// The UPDATE joins the view on the same order number, so if the view no longer holds
			// that number the join finds nothing and no row changes.
			var proc = @"
IF NOT EXISTS(SELECT * FROM c..ORDRE WHERE Ordrenr = @1)
BEGIN
  INSERT INTO c..ORDRE (
      Ordrenr
    , ms_avsluttet
    , Kundenr
    , Kundenavn
    , Adresse
    , Adresse2
    , Postnr
    , Poststed
    , Landkode
    , Kommentarer
    , Fritekst
    , Selgernr1
    , Selgernr2
    , Selgernr3
    , Selgernr4
    , Selgernr5
    , dim1
    , dim2
    , dim3
    , dim4
    , dim5
    , dim6
    , dim7
    , dim8
    , dim9
    , dim10
    , rekvisisjon
    , vaar_ref
    , deres_ref
    , ordredato
    , leveringsdato
    , levering
  )
  SELECT v.OrderNumber
       , v.OrderNotActive
       , v.CustomerNumber
       , v.CustomerName
       , v.Address1
       , v.Address2
       , v.PostalCode
       , v.PostalArea
       , v.CountryCode
       , v.OrderComment
       , v.OrderFreetext
       , v.Seller1
       , v.Seller2
       , v.Seller3
       , v.Seller4
       , v.Seller5
       , v.Dim1
       , v.Dim2
       , v.Dim3
       , v.Dim4
       , v.Dim5
       , v.Dim6
       , v.Dim7
       , v.Dim8
       , v.Dim9
       , v.Dim10
       , v.OrderRequisition
       , v.CompanyReference
       , v.CustomerReference
       , v.OrderDate
       , v.DeliveryDate
       , v.DeliveryAddress
  FROM t..[vw_CyteDex_Order] AS v
  WHERE v.OrderNumber = @1;
END
ELSE
BEGIN
  UPDATE o
  SET ms_avsluttet = v.OrderNotActive,
      Kundenr = v.CustomerNumber,
      Kundenavn = v.CustomerName,
      Adresse = v.Address1,
      Adresse2 = v.Address2,
      Postnr = v.PostalCode,
      Poststed = v.PostalArea,
      Landkode = v.CountryCode,
      Kommentarer = v.OrderComment,
      Fritekst = v.OrderFreetext,
      Selgernr1 = v.Seller1,
      Selgernr2 = v.Seller2,
      Selgernr3 = v.Seller3,
      Selgernr4 = v.Seller4,
      Selgernr5 = v.Seller5,
      dim1 = v.Dim1,
      dim2 = v.Dim2,
      dim3 = v.Dim3,
      dim4 = v.Dim4,
      dim5 = v.Dim5,
      dim6 = v.Dim6,
      dim7 = v.Dim7,
      dim8 = v.Dim8,
      dim9 = v.Dim9,
      dim10 = v.Dim10,
      rekvisisjon = v.OrderRequisition,
      vaar_ref = v.CompanyReference,
      deres_ref = v.CustomerReference,
      Ordredato = v.OrderDate,
      Leveringsdato = v.DeliveryDate,
      Levering = v.DeliveryAddress
  FROM c..ORDRE AS o
  INNER JOIN t..[vw_CyteDex_Order] AS v ON v.OrderNumber = o.Ordrenr
  WHERE o.Ordrenr = @1;
END
";

			var ids = conn.GetList<int>(sql);

			int processed = 0;
			int total = ids.Count;
			foreach (var id in ids)
			{
				// Pre-increment makes progress count from 1, ending at total on the last order.
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++processed, total, id.ToString())));
				this.OnMessage($"Prosesserer {id}");

				var recordResult = new SyncRecordResult
				{
					PK = id,
					Status = SyncHandlerStatus.Processing
				};
				recordResults.Add(recordResult);

				// Passes id, which the batch compares as @1.
				conn.Execute(proc, id);
				recordResult.Status = SyncHandlerStatus.Success;
			}

			// New link IDs continue from the current maximum. With MAX(ID) 40 and unlinked orders
			// 1001 and 1005, ROW_NUMBER ordered by order number gives 41 and 42; on an empty table
			// ISNULL starts from 0, giving 1 and 2. NOT EXISTS keeps one link per order number,
			// and the step covers every ORDRE row with a positive number, not only those touched
			// in this run.
			sql = @"
INSERT INTO t..OrderLink (
  ID,
  OrderRef
)
SELECT ISNULL((SELECT MAX(ID) FROM t..OrderLink),0) + ROW_NUMBER() OVER(ORDER BY o.OrdreNr) AS ID
     , o.Ordrenr
FROM c..ORDRE AS o
WHERE o.ordrenr > 0
AND NOT EXISTS(SELECT * FROM t..OrderLink AS ol1 WHERE ol1.OrderRef = o.Ordrenr);
";
			conn.ExecuteEx(sql);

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
