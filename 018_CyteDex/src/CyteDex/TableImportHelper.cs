/*
 * Copies one source row into a destination table over the given IInstanceConnection, either by
 * updating the matched destination row or by inserting a new one. Both methods build T-SQL from
 * the table, key and join names set in the constructor. They select the source row by its key as
 * @ID or @SID. In directFields, each key is a source column and each value is a destination
 * column, and the copy happens inside SQL. In fields, each key is a destination column and each
 * value is sent as a numbered parameter.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CyteDex
{
    internal class TableImportHelper
    {
        public IInstanceConnection Connection { get; set; }
        public string TableName { get; set; }
        public string PrimaryKeyName { get; set; }
        public string DestinationTableName { get; set; }
        public string DestinationPrimaryKeyName { get; set; }
        /// <summary>
        /// This is a raw SQL join condition used only by UpdateRow, written with the aliases d for
        /// the destination and s for the source, e.g. d.Code = s.Code.
        /// </summary>
        public string JoinOn { get; set; }
        public string SqlOnInsert { get; set; }

        public TableImportHelper(IInstanceConnection connection, 
            string tableName, 
            string primaryKeyName, 
            string destinationTableName,
            string destinationPrimaryKeyName,
            string joinOn,
            string sqlOnInsert)
        {
            this.Connection = connection;
            this.TableName = tableName;
            this.PrimaryKeyName = primaryKeyName;
            this.DestinationTableName = destinationTableName;
            this.DestinationPrimaryKeyName = destinationPrimaryKeyName;
            this.JoinOn = joinOn;
            this.SqlOnInsert = sqlOnInsert;
        }

        /// <summary>
        /// Updates at most one destination row joined to source row id, and returns the number of
        /// rows affected, 0 or 1.
        /// </summary>
        public int UpdateRow(int id, IDictionary<string, string> directFields, IDictionary<string, object> fields)
        {
            // This dictionary will hold parameter values that would need to be added to the SQLCommand created
            Dictionary<string, object> values = new Dictionary<string, object>();

            List<string> setFields = new List<string>();

            foreach(KeyValuePair<string,string> entry in directFields)
            {
                // Example: the entry Name→FullName yields d.FullName = s.Name, so the value is
                // copied on the server.
                setFields.Add($"d.{entry.Value} = s.{entry.Key}");
            }

            if(fields != null)
            {
                int i = 0;
                foreach (KeyValuePair<string, object> entry in fields)
                {
                    // Parameter names count from @1 in enumeration order, so the second field
                    // becomes @2. The name @ID stays reserved for the key.
                    string parameterName = $"@{++i}";
                    setFields.Add($"{entry.Key} = {parameterName}");

                    //Add the parameter value to the dictionary. This will need to be added to the SQLCommand when it is created.
                    values.Add(parameterName, entry.Value);
                }
            }

            // If several destination rows match JoinOn, TOP (1) updates only one of them.
            string sql = $"UPDATE TOP (1) d SET {string.Join(",", setFields)} FROM {DestinationTableName} AS d JOIN {TableName} AS s ON {JoinOn} WHERE s.{PrimaryKeyName} = @ID";
            using (SqlCommand command = this.Connection.GetCommand(sql, CommandType.Text))
            {
                command.Parameters.AddWithValue("@ID", id);
                foreach (var value in values)
                    command.Parameters.AddWithValue(value.Key, value.Value ?? System.DBNull.Value);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts a copy of source row id into the destination and returns the new row's ID. When
        /// both dictionaries are null or empty, it returns 0 without touching the database.
        /// </summary>
        public int InsertRow(int id, int? destinationId, IDictionary<string, string> directFields, IDictionary<string, object> fields)
        {
            if (directFields == null || directFields.Count <= 0)
                if (fields == null || fields.Count <= 0)
                    return 0;

            // This dictionary will hold parameter values that would need to be added to the SQLCommand created
            Dictionary<string, object> values = new Dictionary<string, object>();

            List<string> setFields = new List<string>();
            List<string> setSourceFields = new List<string>();

            if (directFields != null)
            {
                foreach (KeyValuePair<string, string> entry in directFields)
                {
                    // setFields and setSourceFields grow in step, so each destination column lines
                    // up with its source expression.
                    setFields.Add(entry.Value);
                    setSourceFields.Add(entry.Key);
                }
            }

            if (fields != null)
            {
                int i = 0;
                foreach (KeyValuePair<string, object> entry in fields)
                {
                    string parameterName = $"@{++i}";
                    // The column goes into setFields now. Its parameter name joins setSourceFields
                    // after the loop, in the same order.
                    setFields.Add(entry.Key);

                    //Add the parameter value to the dictionary. This will need to be added to the SQLCommand when it is created.
                    values.Add(parameterName, entry.Value);
                }
            }

            var sb = new System.Text.StringBuilder();
            string idPhrase;
            if (!destinationId.HasValue)
                idPhrase = $"(ISNULL((SELECT MAX({DestinationPrimaryKeyName}) FROM {DestinationTableName}), 0) + 1)";
            else
            {
                values.Add("@NewID", destinationId);
                idPhrase = "@NewID";
            }

            // Parameter names become select-list items so each value lands in its own column.
            // @NewID is excluded because it already appears in idPhrase. Example: Name→FullName
            // plus Status=3 gives columns (key,FullName,Status) selected as (idPhrase,Name,@1).
            setSourceFields.AddRange(values.Select(x => x.Key).Where(key => key != "@NewID"));


            sb.AppendLine("DECLARE @New TABLE (ID INT);");
            // TABLOCKX takes an exclusive lock on the destination table for the statement. OUTPUT
            // INSERTED.ID needs a destination column named ID.
            sb.AppendLine($"INSERT TOP (1) INTO {DestinationTableName} WITH (TABLOCKX) ({DestinationPrimaryKeyName},{string.Join(",", setFields)}) OUTPUT INSERTED.ID INTO @New(ID) SELECT {idPhrase},{string.Join(",", setSourceFields)} FROM {TableName} WHERE {PrimaryKeyName} = @SID;");
            // If no source row has key @SID, nothing is inserted and no result set is returned, so
            // ExecuteScalar below yields null.
            sb.AppendLine("IF @@ROWCOUNT > 0");
            sb.AppendLine("BEGIN");
            // An empty SqlOnInsert adds nothing. Because it runs before the SELECT, any rows it
            // returns form the first result set, and ExecuteScalar reads that set.
            if (SqlOnInsert.Length > 0)
                sb.AppendLine(SqlOnInsert);
            sb.AppendLine($"SELECT ID FROM @New;");
            sb.AppendLine("END");
            var sql = sb.ToString();
            using (SqlCommand command = this.Connection.GetCommand(sql, CommandType.Text))
            {
                command.Parameters.AddWithValue("@SID", id);
                foreach (var value in values)
                    command.Parameters.AddWithValue(value.Key, value.Value ?? System.DBNull.Value);
                // The as int? cast turns no result, DBNull, or a non-int value into null, which is
                // then reported as CyteDexException.
                var result = command.ExecuteScalar() as int?;
                if (!result.HasValue)
                    throw new CyteDexException($"Error inserting new record into table '{DestinationTableName}'.");
                return result.GetValueOrDefault();
            }
        }
    }
}
