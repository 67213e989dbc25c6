/*
 * Reads and writes rows of the t..PeriodLock table through one client connection. Positional
 * parameters @1, @2 and so on are bound in the order the values are passed to the call. Insert
 * returns the new row's identity, update and delete match on Id, and the list method loads every
 * row in a single reader pass. The overlap check returns an empty string when no conflicting
 * period exists; otherwise it returns a Norwegian message naming the clashing dates.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    /// <summary>
    /// Methods for getting, adding and updating records
    /// </summary>
    public class DbManager
    {
        public IUniClientConnection Connection { get; }

        public DbManager(IUniClientConnection connection)
        {
            Connection = connection;
        }

        /// <summary>
        /// Inserts a new PeriodLock into t..PeriodLock
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public int InsertNewRecord(PeriodLockRecord record)
        {
            // Created is set by the database through GETDATE(), and CreatedByUser is taken from
            // the connection's user ID rather than from the record. SCOPE_IDENTITY is converted to
            // int so that GetSQL<int> receives the new Id.
            string sql = "INSERT INTO t..PeriodLock (FromDate, ToDate, Locked, EmployeeRef, CreatedByUser, Created) VALUES (@1,@2,@3,@4,@5,GETDATE()); SELECT CONVERT(int, SCOPE_IDENTITY());";
            return Connection.GetSQL<int>(sql, record.FromDate, record.ToDate, record.Locked, record.EmployeeRef, Connection.UniUserID);
        }

        /// <summary>
        /// Updates a PeriodLock entry
        /// </summary>
        /// <param name="record"></param>
        public void UpdateRecord(PeriodLockRecord record)
        {
            // Parameter numbers follow argument order, so Id is @1 here even though it appears
            // last in the statement. Adding a column means renumbering both the SQL and the
            // argument list together.
            string sql = "UPDATE t..PeriodLock SET FromDate = @2, ToDate = @3, Locked = @4, EmployeeRef = @5 WHERE Id = @1";
            Connection.Execute(sql, record.Id, record.FromDate, record.ToDate, record.Locked, record.EmployeeRef);
        }

        /// <summary>
        /// Deletes a PeriodLock entry
        /// </summary>
        /// <param name="id"></param>
        public void DeleteRecord(int id) 
        {
            string sql = "DELETE FROM t..PeriodLock WHERE Id = @1";
            Connection.Execute(sql, id);
        }

        /// <summary>
        /// Builds a new list on every call, with no filtering or ordering.
        /// </summary>
        public List<PeriodLockRecord> GetAllRecords()
        {
            return GetRecordsList();
        }

        
        public string GetEmployeeName(int employeeRef)
        {
            // employeeRef is matched against EmployeeNumber in the employee table, and the linked
            // NameID is then used to fetch the name.
            string sql = "SELECT Name FROM c..c_Name WHERE ID = (SELECT NameID FROM c..tl_Employee WHERE EmployeeNumber = @1)";
            return Connection.GetSQL<string>(sql, employeeRef);
        }


        private List<PeriodLockRecord> GetRecordsList()
        {
            List<PeriodLockRecord> recordsList = new List<PeriodLockRecord>();


            using (var reader = Connection.ExecuteReader("SELECT Id, FromDate, ToDate, Locked, EmployeeRef, CreatedByUser, Created FROM t..PeriodLock"))
            {
                while (reader.Read())
                {
                    var record = new PeriodLockRecord();
                    record.Id = (int)reader["Id"];
                    record.FromDate = (DateTime)reader["FromDate"];
                    record.ToDate = (DateTime)reader["ToDate"];
                    // Locked is stored as a smallint, so it is unboxed as Int16 and mapped from 0
                    // to false and any other value to true. A different column type would make
                    // these unboxing casts throw.
                    record.Locked = (Int16)reader["Locked"] == 0 ? false : true;
                    record.EmployeeRef = (int)reader["EmployeeRef"];
                    record.User = (int)reader["CreatedByUser"];
                    record.Created = (DateTime)reader["Created"];
                    recordsList.Add(record);
                }
            }

            return recordsList;
        }

        /// <summary>
        /// Validates if another PeriodLock exists during a certain time span
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="employee"></param>
        /// <param name="locked"></param>
        /// <returns></returns>
        public string ValidateLockPeriod(DateTime from, DateTime to, int employee, bool locked, int id)
        {
            IDictionary<string, object> values;
            // Employee 0 marks a company-wide lock, and a company-wide lock is checked only
            // against other company-wide locks.
            if (employee == 0)
            {
                // The three BETWEEN tests catch any overlap: either end of the new range lies
                // inside an existing range, or an existing start lies inside the new range. For
                // example, new 10–20 against existing 5–12 matches on @1, and against 15–30 it
                // matches on FromDate BETWEEN. Excluding ID @4 stops an edited record from
                // clashing with its own row.
                string sql = @"SELECT TOP 1 FromDate, ToDate, EmployeeRef
FROM t..PeriodLock
WHERE EmployeeRef = @3
AND (@1 BETWEEN FromDate AND ToDate
OR @2 BETWEEN FromDate AND ToDate
OR FromDate BETWEEN @1 AND @2)
AND ID <> @4";
                values = Connection.GetDict(sql, from, to, employee, id);
            }
            else
            {
                // For an employee, both that employee's own locks and company-wide locks with the
                // same Locked value count as conflicts. ORDER BY EmployeeRef DESC puts a positive
                // employee's own row ahead of a company-wide row when both match.
                string sql = @"SELECT TOP 1 FromDate, ToDate, EmployeeRef
FROM t..PeriodLock
WHERE
(EmployeeRef = @3 OR (EmployeeRef = 0 AND locked = @5))
AND (@1 BETWEEN FromDate AND ToDate
OR @2 BETWEEN FromDate AND ToDate
OR FromDate BETWEEN @1 AND @2)
AND ID <> @4
ORDER BY EmployeeRef DESC";
                // Locked is passed as 1 or 0 to match the numeric column; as the fifth argument it
                // binds to @5.
                values = Connection.GetDict(sql, from, to, employee, id, locked ? 1 : 0);
            }
            

            if (values == null || values.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                // In the company-wide branch every match has EmployeeRef 0, so EmployeeRef is not
                // read.
                if (employee == 0)
                {
                    return string.Format("Perioden {0:d} - {1:d} er allerede spesifisert for bedriften.", values["FromDate"], values["ToDate"]);
                }
                // A zero EmployeeRef here means the clash is with a company-wide lock; otherwise
                // the message includes the employee number.
                if ((Int32)values["EmployeeRef"] == 0)
                {
                    return string.Format("Perioden {0:d} - {1:d} er allerede spesifisert likt for bedriften.", values["FromDate"], values["ToDate"]);
                }
                else
                {
                    return string.Format("Perioden {0:d} - {1:d} er allerede spesifisert for ansatt {2}. Vennligst kontroller verdiene.", values["FromDate"], values["ToDate"], values["EmployeeRef"]);
                }
            }
        }
    }
}
