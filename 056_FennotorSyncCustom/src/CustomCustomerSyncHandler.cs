/*
 * Copies customers from the view vw_CyteDex_Customer into c..DEBITOR and the name, address, phone
 * and e-mail tables linked to it by NameID. DoSync builds a difference condition in sbDiff and
 * embeds it in a select that returns new or changed customer numbers. It then runs the sqlCustomer
 * batch once per number. A new customer gets a name ID from NrSerie and a row in each linked
 * table, while an existing one has those rows updated from the view. Each record is logged as
 * Pending and set to Succes after Execute returns, and the run reports Succes with LastChange at
 * the start time.
 */
using Fennotor.Common.Utils.Extensions;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennotor.Sync.Custom
{
	/// <summary> Description of CustomerSyncHandler. </summary>
	public class CustomCustomerSyncHandler : SyncHandler
	{
		#region public properties

		public override string Description
		{
			get { return "Kunde"; }
			set { throw new NotImplementedException(); }
		}

		#endregion public properties

		/// <summary>Constructor.</summary>
		public CustomCustomerSyncHandler(ISyncManager syncManager) : base(syncManager)
		{
			this.SyncManager = syncManager;
		}

		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			// LastChange is this start time, not the time the last record finished.
			var syncStart = DateTime.Now;

			var results = new List<SyncRecordResult>();
			var conn = this.SyncManager.Connection;

			StringBuilder sbDiff = new StringBuilder();
			// Any one of these differences marks an existing customer for update. Plain <> is
			// false when either side is NULL, so the name, address, contact and Dim columns are
			// wrapped in ISNULL to avoid this.
			sbDiff.AppendLine("ISNULL((SELECT TOP 1 Name FROM c..c_Name AS x WHERE x.ID = deb.NameID),'') <> ISNULL(v.CustomerName,'')");
			sbDiff.AppendLine(" OR ISNULL(ca.Address,'') <> ISNULL(v.Address1,'')");
			sbDiff.AppendLine(" OR ISNULL(ca.Address2,'') <> ISNULL(v.Address2,'')");
			sbDiff.AppendLine(" OR ISNULL(ca.Postal_code,'') <> ISNULL(v.PostalCode,'')");
			sbDiff.AppendLine(" OR ISNULL(ca.City,'') <> ISNULL(v.PostalArea,'')");
			// Only the e-mail row with standard set is compared; phone rows of type 150101 are
			// compared with PhoneNumber and type 150102 with MobilePhoneNumber, the same pairing
			// the batch writes.
			sbDiff.AppendLine(" OR ISNULL((SELECT TOP 1 mailadr FROM c..c_email AS x WHERE x.NameLink = deb.NameID AND x.standard <> 0),'') <> ISNULL(v.EmailAddress,'')");
			sbDiff.AppendLine(" OR ISNULL((SELECT TOP 1 Phone FROM c..c_Phone AS x WHERE x.NameLink = deb.NameID AND phonetype = 150101 AND x.standard <> 0),'') <> ISNULL(v.PhoneNumber,'')");
			sbDiff.AppendLine(" OR ISNULL((SELECT TOP 1 Phone FROM c..c_Phone AS x WHERE x.NameLink = deb.NameID AND phonetype = 150102 AND x.standard <> 0),'') <> ISNULL(v.MobilePhoneNumber,'')");
			// Ikke_Aktiv is folded to 0 or 1 first, so a stored 5 counts as 1 and matches
			// CustomerNotActive = 1.
			sbDiff.AppendLine(" OR (CASE WHEN ISNULL(deb.Ikke_Aktiv,0) <> 0 THEN 1 ELSE 0 END) <> v.CustomerNotActive");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim1,0) <> ISNULL(v.Dim1,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim2,0) <> ISNULL(v.Dim2,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim3,0) <> ISNULL(v.Dim3,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim4,0) <> ISNULL(v.Dim4,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim5,0) <> ISNULL(v.Dim5,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim6,0) <> ISNULL(v.Dim6,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim7,0) <> ISNULL(v.Dim7,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim8,0) <> ISNULL(v.Dim8,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim9,0) <> ISNULL(v.Dim9,0)");
			sbDiff.AppendLine(" OR ISNULL(deb.Dim10,0) <> ISNULL(v.Dim10,0)");
			// These two lines have no ISNULL, so a NULL on either side leaves the line not true
			// and does not by itself mark the customer.
			sbDiff.AppendLine(" OR deb.KjedeNrEx <> v.CustomerChainNo");
			sbDiff.AppendLine(" OR deb.MVANr <> v.CustomerOrgNo");

			StringBuilder sbSelectCustomerNo = new StringBuilder();
			sbSelectCustomerNo.AppendLine("SELECT * FROM t..[vw_CyteDex_Customer] AS v");
			sbSelectCustomerNo.AppendLine(" LEFT JOIN c..DEBITOR AS deb ON deb.Kontonr = v.CustomerNumber");
			// A customer with several mail addresses yields one row per address, so the same
			// number can appear more than once and is then processed more than once.
			sbSelectCustomerNo.AppendLine(" LEFT JOIN c..c_Address AS ca ON ca.NameLink = deb.NameID AND ca.mail <> 0");
			// The diff is wrapped in parentheses to keep its ORs grouped; a customer with no
			// DEBITOR row is picked by deb.Kontonr IS NULL alone.
			sbSelectCustomerNo.AppendLine(" WHERE deb.Kontonr IS NULL OR (" + sbDiff.ToString() + ")");
			sbSelectCustomerNo.Append(";");

			// A whole record is written in one transaction. The CATCH rolls back and rethrows,
			// so a failed record is not marked Succes in the C# loop.
			string sqlCustomer = @"
BEGIN TRANSACTION;
BEGIN TRY
IF (SELECT 1 WHERE EXISTS(SELECT * FROM c..DEBITOR WHERE Kontonr = @1)) IS NULL
BEGIN
 DECLARE @NewNameID INT;

 -- Get next free name ID and update NrSerie
 SET @NewNameID = (SELECT Neste FROM c..NrSerie WITH (TABLOCKX) WHERE Navn = 'navn');
 UPDATE c..NrSerie SET Neste = (Neste + 1) WHERE Navn = 'navn';

 -- Insert c_Name
 INSERT INTO c..c_Name (ID, Name)
  SELECT @NewNameID, (SELECT v.CustomerName FROM t..[vw_CyteDex_Customer] AS v WHERE v.CustomerNumber = @1);

 -- Insert c_Address
 INSERT INTO c..c_Address WITH (TABLOCKX) (ID, NameLink, mail, Address, Address2, Postal_code, City)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Address), 0) + 1, @NewNameID, 1, v.Address1, v.Address2, v.PostalCode, v.PostalArea
  FROM t..[vw_CyteDex_Customer] AS v
  WHERE v.CustomerNumber = @1;

 -- Insert c_Phone
 INSERT INTO c..c_Phone WITH (TABLOCKX) (ID, NameLink, standard, phonetype, Phone)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Phone), 0) + 1, @NewNameID, 1, 150101, v.PhoneNumber
  FROM t..[vw_CyteDex_Customer] AS v
  WHERE v.CustomerNumber = @1;

 -- Insert c_Phone (mobile)
 INSERT INTO c..c_Phone WITH (TABLOCKX) (ID, NameLink, standard, phonetype, Phone)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Phone), 0) + 1, @NewNameID, 1, 150102, v.MobilePhoneNumber
  FROM t..[vw_CyteDex_Customer] AS v
  WHERE v.CustomerNumber = @1;

 -- Insert c_email
 INSERT INTO c..c_email WITH (TABLOCKX) (ID, NameLink, standard, mailadr)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_email), 0) + 1, @NewNameID, 1, v.EmailAddress
  FROM t..[vw_CyteDex_Customer] AS v
  WHERE v.CustomerNumber = @1;

 -- Insert customer
 INSERT INTO c..DEBITOR WITH (TABLOCKX) (Kontonr, NameID, Ikke_Aktiv, KjedeNrEx, MVANr)
  SELECT v.CustomerNumber, @NewNameID, v.CustomerNotActive, v.CustomerChainNo, v.CustomerOrgNo
  FROM t..[vw_CyteDex_Customer] AS v
  WHERE v.CustomerNumber = @1 AND NOT EXISTS(SELECT * FROM c..DEBITOR AS x WHERE x.Kontonr = v.CustomerNumber);
END
ELSE
BEGIN
 DECLARE @NameID INT;
 SET @NameID = (SELECT NameID FROM c..DEBITOR WHERE Kontonr = @1);

 IF OBJECT_ID('tempdb..#ToUpdate') IS NOT NULL
  DROP TABLE #ToUpdate;

 SELECT deb.NameID AS NameID, v.*
 INTO #ToUpdate
 FROM t..[vw_CyteDex_Customer] AS v
 INNER JOIN c..DEBITOR AS deb ON deb.Kontonr = v.CustomerNumber
 LEFT JOIN c..c_Address AS ca ON ca.NameLink = deb.NameID AND ca.Delivery <> 0
 WHERE deb.Kontonr = @1;

 SELECT * FROM #ToUpdate;

 UPDATE deb
 SET Ikke_Aktiv = v.CustomerNotActive,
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
  KjedeNrEx = v.CustomerChainNo,
  MVANr = v.CustomerOrgNo
 FROM c..DEBITOR AS deb
 INNER JOIN t..[vw_CyteDex_Customer] AS v ON v.CustomerNumber = deb.Kontonr
 WHERE deb.Kontonr = @1;

 UPDATE cn
 SET Name = tu.CustomerName
 FROM c..c_Name AS cn
 INNER JOIN #ToUpdate AS tu ON tu.NameID = cn.ID;

 UPDATE ca
 SET Address = tu.Address1,
  Address2 = tu.Address2,
  Postal_code = tu.PostalCode,
  City = tu.PostalArea
 FROM c..c_Address AS ca
 INNER JOIN #ToUpdate AS tu ON tu.NameID = ca.NameLink
 WHERE ca.mail <> 0;

 UPDATE cp
 SET Phone = tu.PhoneNumber
 FROM c..c_Phone AS cp
 INNER JOIN #ToUpdate AS tu ON tu.NameID = cp.NameLink
 WHERE cp.phonetype = 150101 AND standard <> 0;

 UPDATE cp
 SET Phone = tu.MobilePhoneNumber
 FROM c..c_Phone AS cp
 INNER JOIN #ToUpdate AS tu ON tu.NameID = cp.NameLink
 WHERE cp.phonetype = 150102 AND standard <> 0;

 UPDATE ce
 SET mailadr = tu.EmailAddress
 FROM c..c_email AS ce
 INNER JOIN #ToUpdate AS tu ON tu.NameID = ce.namelink
 WHERE ce.standard <> 0;
END;

COMMIT TRANSACTION;
END TRY
BEGIN CATCH
 ROLLBACK TRANSACTION;
 THROW;
END CATCH
";

			// The list mixes new and changed numbers, and the batch decides again per number, by
			// an EXISTS check on DEBITOR, whether to insert or update. On insert, the name ID is
			// read from NrSerie under TABLOCKX and Neste is raised by one. Each address, phone and
			// e-mail row then takes MAX(ID) + 1 of its table: with a highest c_Phone ID of 40, the
			// phone row gets 41 and the mobile row 42.
			var customerNumbers = conn.GetList<int>(sbSelectCustomerNo.ToString());

			var progress = 0;
			var progressTotal = customerNumbers.Count;
			foreach (var customerNumber in customerNumbers) {
				// progress is incremented before use, so the first customer reports 1 of
				// progressTotal.
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++progress, progressTotal, customerNumber.ToString())));
				this.OnMessage($"Prosesserer {customerNumber}");

				var result = new SyncRecordResult { PK = customerNumber, Status = SyncHandlerStatus.Pending };
				results.Add(result);
				// On update, the batch drops any earlier #ToUpdate and refills it with the view
				// row and the DEBITOR NameID. Through it the batch rewrites the name, the
				// mail-flagged address, and the standard phone, mobile and e-mail rows.
				// Ikke_Aktiv, Dim1 to Dim10, KjedeNrEx and MVANr are written straight from the
				// view.
				conn.Execute(sqlCustomer, customerNumber);
				result.Status = SyncHandlerStatus.Succes;
			}

			// The run status is Succes whenever the loop completes; per-record outcomes are
			// carried only in RecordResults.
			return new SyncRegisterResult {
				Status = SyncHandlerStatus.Succes, StatusDescription = string.Empty, RecordResults = results, LastChange = syncStart
			};
		}
	}
}
