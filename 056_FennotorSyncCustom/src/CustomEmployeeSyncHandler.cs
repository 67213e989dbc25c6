/*
 * Copies employees from the view vw_CyteDex_Employee into c..tl_Employee, y..LN_EmployeeDetails
 * and the name, address, phone and e-mail tables linked by NameID. DoSync builds a difference
 * condition in sbDiff, embeds it in a select of new or changed employee numbers, and runs the
 * sqlEmployee batch once per number. A new employee gets a name ID from NrSerie and one row in
 * each linked table, while an existing one has those rows updated from the view. Each record is
 * logged as Pending and set to Succes after Execute returns, and the run reports Succes with
 * LastChange at the start time.
 */
using Fennotor.Common.Utils.Extensions;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennotor.Sync.Custom
{
	/// <summary> Description of CustomEmployeeSyncHandler. </summary>
	public class CustomEmployeeSyncHandler : SyncHandler
	{
		#region public properties

		public override string Description
		{
			get { return "Ansatt"; }
			set { throw new NotImplementedException(); }
		}

		#endregion public properties

		/// <summary>Constructor.</summary>
		public CustomEmployeeSyncHandler(ISyncManager syncManager) : base(syncManager)
		{
			this.SyncManager = syncManager;
		}

		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			var syncStart = DateTime.Now;

			var results = new List<SyncRecordResult>();
			var conn = this.SyncManager.Connection;

			StringBuilder sbDiff = new StringBuilder();
			// Unlike the Dim lines, the name, address, e-mail and phone comparisons use plain <>,
			// so a NULL on either side leaves that line not true and does not by itself mark the
			// employee.
			sbDiff.AppendLine("(SELECT TOP 1 Name FROM c..c_Name AS x WHERE x.ID = tle.NameID) <> v.EmployeeName");
			sbDiff.AppendLine(" OR ca.Address <> v.Address1");
			sbDiff.AppendLine(" OR ca.Address2 <> v.Address2");
			sbDiff.AppendLine(" OR ca.Postal_code <> v.PostalCode");
			sbDiff.AppendLine(" OR ca.City <> v.PostalArea");
			sbDiff.AppendLine(" OR (SELECT TOP 1 mailadr FROM c..c_email AS x WHERE x.NameLink = tle.NameID AND x.standard <> 0) <> v.EmailAddress");
			sbDiff.AppendLine(" OR (SELECT TOP 1 Phone FROM c..c_Phone AS x WHERE x.NameLink = tle.NameID AND phonetype = 150101 AND x.standard <> 0) <> v.PhoneNumber");
			sbDiff.AppendLine(" OR (SELECT TOP 1 Phone FROM c..c_Phone AS x WHERE x.NameLink = tle.NameID AND phonetype = 150102 AND x.standard <> 0) <> v.MobilePhoneNumber");
			// The status lives in LN_EmployeeDetails, matched by EmpNo; EmpStatus is folded to 0
			// or 1, so a stored 2 counts as 1 and matches EmployeeNotActive = 1.
			sbDiff.AppendLine(" OR (SELECT TOP 1 (CASE WHEN ISNULL(x.EmpStatus,0) = 0 THEN 0 ELSE 1 END) FROM y..LN_EmployeeDetails AS x WHERE x.EmpNo = v.EmployeeNumber) <> v.EmployeeNotActive");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim1,0) <> ISNULL(v.Dim1,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim2,0) <> ISNULL(v.Dim2,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim3,0) <> ISNULL(v.Dim3,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim4,0) <> ISNULL(v.Dim4,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim5,0) <> ISNULL(v.Dim5,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim6,0) <> ISNULL(v.Dim6,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim7,0) <> ISNULL(v.Dim7,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim8,0) <> ISNULL(v.Dim8,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim9,0) <> ISNULL(v.Dim9,0)");
			sbDiff.AppendLine(" OR ISNULL(tle.Dim10,0) <> ISNULL(v.Dim10,0)");

			StringBuilder sbSelectEmployeeNo = new StringBuilder();
			sbSelectEmployeeNo.AppendLine("SELECT * FROM t..[vw_CyteDex_Employee] AS v");
			sbSelectEmployeeNo.AppendLine(" LEFT JOIN c..tl_Employee AS tle ON tle.EmployeeNumber = v.EmployeeNumber");
			// Only the Delivery-flagged address is compared; an employee with several such rows
			// yields one row each, so the same number can be returned and processed more than
			// once.
			sbSelectEmployeeNo.AppendLine(" LEFT JOIN c..c_Address AS ca ON ca.NameLink = tle.NameID AND ca.Delivery <> 0");
			// A number with no tl_Employee row is picked by tle.EmployeeNumber IS NULL alone; the
			// diff stays grouped in parentheses.
			sbSelectEmployeeNo.AppendLine(" WHERE tle.EmployeeNumber IS NULL OR (" + sbDiff.ToString() + ")");
			sbSelectEmployeeNo.Append(";");

			// Each employee is written in one transaction. The CATCH rolls back and raises the error
			// again, so it reaches the C# side.
			string sqlEmployee = @"
BEGIN TRANSACTION;
BEGIN TRY
IF (SELECT 1 WHERE EXISTS(SELECT * FROM c..tl_Employee WHERE EmployeeNumber = @1)) IS NULL
BEGIN
 DECLARE @NewNameID INT;

 -- Get next free name ID and update NrSerie
 SET @NewNameID = (SELECT Neste FROM c..NrSerie WITH (TABLOCKX) WHERE Navn = 'navn');
 UPDATE c..NrSerie SET Neste = (Neste + 1) WHERE Navn = 'navn';

 -- Insert c_Name
 INSERT INTO c..c_Name (ID, Name)
  SELECT @NewNameID, (SELECT v.EmployeeName FROM t..[vw_CyteDex_Employee] AS v WHERE v.EmployeeNumber = @1);

 -- Insert c_Address
 INSERT INTO c..c_Address WITH (TABLOCKX) (ID, NameLink, mail, Address, Address2, Postal_code, City)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Address), 0) + 1, @NewNameID, 1, v.Address1, v.Address2, v.PostalCode, v.PostalArea
  FROM t..[vw_CyteDex_Employee] AS v
  WHERE v.EmployeeNumber = @1;

 -- Insert c_Phone
 INSERT INTO c..c_Phone WITH (TABLOCKX) (ID, NameLink, standard, phonetype, Phone)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Phone), 0) + 1, @NewNameID, 1, 150101, v.PhoneNumber
  FROM t..[vw_CyteDex_Employee] AS v
  WHERE v.EmployeeNumber = @1;

 -- Insert c_Phone (mobile)
 INSERT INTO c..c_Phone WITH (TABLOCKX) (ID, NameLink, standard, phonetype, Phone)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_Phone), 0) + 1, @NewNameID, 1, 150102, v.MobilePhoneNumber
  FROM t..[vw_CyteDex_Employee] AS v
  WHERE v.EmployeeNumber = @1;

 -- Insert c_email
 INSERT INTO c..c_email WITH (TABLOCKX) (ID, NameLink, standard, mailadr)
  SELECT ISNULL((SELECT MAX(ID) FROM c..c_email), 0) + 1, @NewNameID, 1, v.EmailAddress
  FROM t..[vw_CyteDex_Employee] AS v
  WHERE v.EmployeeNumber = @1;

 -- Insert employee
 INSERT INTO c..tl_Employee WITH (TABLOCKX) (EmployeeNumber, NameID, SosialSecurityNumber)
  SELECT v.EmployeeNumber, @NewNameID, v.SocialSecurityNumber
  FROM t..[vw_CyteDex_Employee] AS v
  WHERE v.EmployeeNumber = @1 AND NOT EXISTS(SELECT * FROM c..tl_Employee AS x WHERE x.EmployeeNumber = v.EmployeeNumber);

  -- Insert LN_EmployeeDetails
  INSERT INTO y..LN_EmployeeDetails WITH (TABLOCKX) (ID, EmpNo, EmpStatus)
   SELECT ISNULL((SELECT MAX(ID) FROM y..LN_EmployeeDetails), 0) + 1, @1, v.EmployeeNotActive
   FROM t..[vw_CyteDex_Employee] AS v
   WHERE v.EmployeeNumber = @1;
END
ELSE
BEGIN
 DECLARE @NameID INT;
 SET @NameID = (SELECT NameID FROM c..tl_Employee WHERE EmployeeNumber = @1);

 IF OBJECT_ID('tempdb..#ToUpdate') IS NOT NULL
  DROP TABLE #ToUpdate;

 SELECT tle.NameID AS NameID, v.*
 INTO #ToUpdate
 FROM t..[vw_CyteDex_Employee] AS v
 INNER JOIN c..tl_Employee AS tle ON tle.EmployeeNumber = v.EmployeeNumber
 LEFT JOIN c..c_Address AS ca ON ca.NameLink = tle.NameID AND ca.Delivery <> 0
 WHERE tle.EmployeeNumber = @1;

 UPDATE tle
 SET dim1 = v.Dim1,
  dim2 = v.Dim2,
  dim3 = v.Dim3,
  dim4 = v.Dim4,
  dim5 = v.Dim5,
  dim6 = v.Dim6,
  dim7 = v.Dim7,
  dim8 = v.Dim8,
  dim9 = v.Dim9,
  dim10 = v.Dim10,
  SosialSecurityNumber = v.SocialSecurityNumber
 FROM c..tl_Employee AS tle
 INNER JOIN t..[vw_CyteDex_Employee] AS v ON v.EmployeeNumber = tle.EmployeeNumber
 WHERE tle.EmployeeNumber = @1;

 UPDATE cn
 SET Name = tu.EmployeeName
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

 UPDATE lned
 SET EmpStatus = tu.EmployeeNotActive
 FROM y..LN_EmployeeDetails AS lned
 INNER JOIN #ToUpdate AS tu ON tu.EmployeeNumber = lned.EmpNo;
END;
COMMIT TRANSACTION;
END TRY
BEGIN CATCH
    ROLLBACK TRANSACTION;
    THROW;
END CATCH
";

			// The batch checks tl_Employee again per number to choose insert or update. On insert,
			// the name ID is read from NrSerie under TABLOCKX and Neste is raised by one. Address,
			// phone, mobile, e-mail and LN_EmployeeDetails rows each take MAX(ID) + 1 of their
			// table, e.g. 41 and then 42 for the two c_Phone rows when the highest ID is 40.
			// LN_EmployeeDetails gets EmpNo @1 with EmpStatus from EmployeeNotActive.
			var employeeNumbers = conn.GetList<int>(sbSelectEmployeeNo.ToString());

			var progress = 0;
			var progressTotal = employeeNumbers.Count;
			foreach (var employeeNumber in employeeNumbers) {
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++progress, progressTotal, employeeNumber.ToString())));
				this.OnMessage($"Prosesserer {employeeNumber}");

				var result = new SyncRecordResult { PK = employeeNumber, Status = SyncHandlerStatus.Pending };
				results.Add(result);
				// On update, #ToUpdate is dropped if present and refilled with the view row plus
				// NameID. The name, the mail-flagged address, the standard phone, mobile and
				// e-mail rows, and EmpStatus in LN_EmployeeDetails are written through it. Dim1 to
				// Dim10 and the social security number go straight from the view into tl_Employee.
				conn.Execute(sqlEmployee, employeeNumber);
				result.Status = SyncHandlerStatus.Succes;
			}

			// The run status is Succes whenever the loop completes; per-record outcomes are only
			// in RecordResults.
			return new SyncRegisterResult {
				Status = SyncHandlerStatus.Succes, StatusDescription = string.Empty, RecordResults = results, LastChange = syncStart
			};
		}
	}
}
