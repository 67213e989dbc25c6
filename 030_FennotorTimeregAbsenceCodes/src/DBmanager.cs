/*
 * Reads and writes the t..AbsenceCodes table through the injected connection factory, opening a
 * fresh connection for each call and, in Save, for each record. SQL parameters are positional (@0,
 * @1, …) and are bound in the order the values are passed to ExecuteNonQuery or ExecuteScalar.
 * Rows are matched by ID for update and delete. Code is a separate number that GetAvailableID
 * chooses by checking both the table and the caller's in-memory collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;
namespace Fennotor.Timereg.AbsenceCodes
{
    public class DBmanager
    {
        private readonly IFennotorUniConnectionFactory m_connectionfactory;
        public DBmanager(IFennotorUniConnectionFactory connfact)
        {
            m_connectionfactory = connfact;
        }

        public List<AbsenceCode> GetAbsenceCodes()
        {
            var absencecodes = new List<AbsenceCode>();
            // Convert.ToInt32 requires Code and ID to be non-null. A DBNull in Name or Remark
            // becomes "" through DBNull's ToString.
            var sql = "SELECT ID, Code, Name, remark FROM t..AbsenceCodes ORDER BY Code";
            using (var conn = m_connectionfactory.CreateConnection())
            {
                conn.Open();
                using (var reader = conn.ExecuteReader(sql))
                {
                   while(reader.Read())
                    {
                        var absencecode = new AbsenceCode()
                        {
                            Code = Convert.ToInt32(reader["Code"]),
                            ID = Convert.ToInt32(reader["ID"]),
                            Remark = reader["Remark"]?.ToString()??"",
                            Name = reader["Name"]?.ToString()??"",
                        };
                        absencecodes.Add(absencecode);
                    }
                }
            }
            return absencecodes;

        }
        public void AddNewRow(AbsenceCode record)
        {
            var sql =
                "INSERT INTO t..AbsenceCodes (Code,Name,Remark,CreatedDate,CreatedBy)" +
                "VALUES (@0,@1,@2,@3,@4)";
            using (var conn = m_connectionfactory.CreateConnection())
            {
                conn.Open();
                // CreatedDate comes from the local clock, and CreatedBy is always passed as 1.
                conn.ExecuteNonQuery(sql, record.Code, record.Name, record.Remark, DateTime.Now, 1);
            }
        }
        public int GetAvailableID(int id, ObservableCollection<AbsenceCode> records)
        {
            // Returns the requested code when no row uses it, otherwise the table's highest Code
            // plus one. On an empty table the first branch selects no rows, so ExecuteScalar
            // yields null and the cast at the next step throws.
            var sql = "IF NOT EXISTS (SELECT * FROM t..AbsenceCodes where Code=@0)\r\n" +
                      "\r\n    BEGIN\r\n        SELECT @0 from t..AbsenceCodes\r\n" +
                      "    END\r\nELSE\r\n" +
                      "\r\n    BEGIN\r\n       SELECT max(ISNULL(Code,0)) + 1 FROM t..AbsenceCodes\r\n      END";
            using (var conn = m_connectionfactory.CreateConnection())
            {
                conn.Open();

                try
                {
                   // Any query or cast failure is swallowed, and id keeps the caller's value.
                   id=(int)conn.ExecuteScalar(sql, id);
                }
                catch (Exception)
                {
                   
                }
                // The in-memory records may hold unsaved codes. If id is already among them, the
                // result becomes one past the highest code reached. Example: id 5, codes {1,5,7}:
                // 5 sets maxId to 6, then 7 sets it to 8, so 8 is returned. If id is absent, it is
                // returned unchanged.
                var maxId = id;
                var flag = true;
                foreach (var record in records)
                {
                    if (record.Code == id)
                    {
                        flag = false;
                    }
                    if (record.Code >= maxId)
                    {
                        maxId = record.Code + 1;
                    }
                }
                if (flag == false)
                {
                    id = maxId;
                }
                return id;
                }
        }

        public void Save(ObservableCollection<AbsenceCode> records)
        {
            foreach (var record in records)
            {
                // Upsert keyed on ID. Rows created in the grid keep the default ID of 0, so they
                // take the insert branch unless a row with ID 0 exists. @4 (editor or creator) is
                // always 1.
                var sql = "\r\nIF EXISTS (SELECT * FROM t..AbsenceCodes where ID=@0)\r\n" +
                          "    BEGIN\r\n        " +
                          "UPDATE t..AbsenceCodes SET Code=@1, Name=@2,Remark=@3, LastEdit=getdate(), LastEditBy=@4 where ID=@0\r\n" +
                          "    END\r\nELSE\r\n" +
                          "    BEGIN\r\n       " +
                          "insert into t..AbsenceCodes (Code, Name, remark, CreatedDate, CreatedBy) VALUES (@1,@2,@3,GETDATE(),@4)\r\n    END";
                using (var conn = m_connectionfactory.CreateConnection())
                {
                    conn.Open();
                    conn.ExecuteNonQuery(sql, record.ID, record.Code, record.Name, record.Remark, 1);
                }
            }
        }

        public void DeleteRow(AbsenceCode row)
        {
            // Runs immediately and does not wait for Save.
            var sql = "DELETE FROM t..Absencecodes WHERE ID=@0";
            using (var conn = m_connectionfactory.CreateConnection())
            {
                conn.Open();
                conn.ExecuteNonQuery(sql, row.ID);
            }

        }
    }

}
