using Fennotor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Fennotor.Interop.UniV3.UserConnections.ConnectionExtensions
{
    public static class ConnectionExtensions
    {
        /// <summary>
        /// Updates existing row or inserts a new row in the specified table, using the subset of fields given as the filter to locate the row to update.
        /// </summary>
        /// <param name="connection">Connection data.</param>
        /// <param name="tableName">Name of table to insert into.</param>
        /// <param name="primaryKeyName">Name of primary key column.</param>
        /// <param name="pkId">The primary key id of the row to update, or -1 to locate by fields only.</param>
        /// <param name="fields">A subset of the columns in the row. These fields are used to locate the row to update - if no row is found, a new one is inserted.</param>
        /// <param name="newFields">Extra fields ONLY used to set a value when inserting a new row. Useful for setting e.g. TimeInserted or RowPointer, etc.</param>
        public static int UpdateOrInsert(this IInstanceConnection connection, string tableName, string primaryKeyName, int pkId, IDictionary<string, object> fields, IDictionary<string, object> newFields)
        {
            // With no fields there is nothing to set or insert, so -1 is returned without touching
            // the database.
            if (fields.Count == 0) return -1;

            Dictionary<string, object> parameterValues = new Dictionary<string, object>();

            Dictionary<string, string> fieldParameterMap = new Dictionary<string, string>();
            List<string> setColumns = new List<string>();

            foreach (var kv in fields)
            {
                string columnName = kv.Key;
                var columnValue = kv.Value;
                // Fields are prefixed "@_F" and insert-only fields "@_IF", so the same column name
                // in both dictionaries still gives two distinct parameters.
                var fieldParameterName = "@_F" + columnName;
                parameterValues.Add(fieldParameterName, columnValue);
                fieldParameterMap.Add(columnName, fieldParameterName);
                setColumns.Add($"{columnName} = {fieldParameterName}");
            }


            Dictionary<string, object> newParameterValues = new Dictionary<string, object>();

            Dictionary<string, string> newFieldParameterMap = new Dictionary<string, string>();

            if (newFields != null)
            {
                foreach (var kv in newFields)
                {
                    string columnName = kv.Key;
                    var columnValue = kv.Value;
                    var fieldParameterName = "@_IF" + columnName;
                    newParameterValues.Add(fieldParameterName, columnValue);
                    newFieldParameterMap.Add(columnName, fieldParameterName);
                }
            }

            // The insert column list is the insert-only fields plus the locating fields; it is
            // built from this merged map, so keys and values come out in matching order.
            newFieldParameterMap.MergeFrom(fieldParameterMap, true);

            // Every statement below is wrapped in one batch, so @ID is declared once and shared by
            // the existence check, update and insert.
            string selectQuery = $"SELECT * FROM {tableName} WHERE {primaryKeyName} = @ID";

            // Next key is the current maximum plus one, or 1 for an empty table; e.g. a table
            // whose highest key is 41 gets 42.
            string getHighestIdQuery = $"SELECT ISNULL(MAX({primaryKeyName}), 0) + 1 FROM {tableName}";
            string insertQuery = $"INSERT INTO {tableName} ({primaryKeyName}, {String.Join(", ", newFieldParameterMap.Keys)}) VALUES(@ID, {String.Join(", ", newFieldParameterMap.Values)})";
            string updateQuery = $"UPDATE {tableName} SET {String.Join(", ", setColumns)} WHERE {primaryKeyName} = @ID";

            StringBuilder querySb = new StringBuilder();
            querySb.AppendLine("DECLARE @ID INT;");
            // Zero or a negative id means no known key: a new key is computed, and the existence
            // check then normally fails, so a row is inserted.
            if (pkId <= 0)
                querySb.AppendLine($"SET @ID = ({getHighestIdQuery});");
            else
                querySb.AppendLine($"SET @ID = @PKID;");
            querySb.AppendLine($"IF EXISTS({selectQuery})");
            querySb.AppendLine($"  {updateQuery};");
            querySb.AppendLine($"ELSE");
            querySb.AppendLine($"  {insertQuery};");
            // @@ROWCOUNT refers to the preceding update or insert; the batch yields the key used,
            // or -1 when no row was affected.
            querySb.AppendLine($"SELECT (CASE WHEN @@ROWCOUNT > 0 THEN @ID ELSE -1 END);");

            string query = querySb.ToString();

            using (var cmd = connection.GetCommand(query))
            {
                // @PKID is always sent, even when the batch computes its own key and does not read
                // it.
                cmd.Parameters.AddWithValue("@PKID", pkId);
                foreach (var kv in newParameterValues.Concat(parameterValues))
                    cmd.Parameters.AddWithValue(kv.Key, kv.Value);

                // The cast assumes the scalar is an int; an id column of another type throws here.
                int newPkId = (int)cmd.ExecuteScalar();
                return newPkId;
            }
        }


        /// <summary>
        /// Gets a Dictionary of generic T objects generated from the specified instance connection and the supplied T object mappings.
        /// </summary>
        /// <typeparam name="T">The generic Model T object.</typeparam>
        /// <param name="connection">The instance to get the data from.</param>
        /// <param name="query">The query to select all the wanted data using.</param>
        /// <param name="mappings">A dictionary of mappings. Use string values to specify the name of the columns in the result DataTable, and map it to a Linq member selector. For instance: dict.Add("pkid", x => x.pkID)</param>
        /// <param name="generateItem">
        /// Optional: Function template / class constructor of your T object class.
        /// Just pass the class constructor if your class has simple properties to fill out - e.g <code>generateItem: () => new T() { ItemID = 2, LastChanged = DateTime.Now }</code>
        /// </param>
        /// <param name="generateList">
        /// Optional: The instantiation of a new List object to hold the T objects. If null, a new List is always generated. This is useful if you need to specify the pre-allocated amount of T items in the List, e.g. when doing the following: <code>generateList: () => new List&lt;T&gt;(InMemoryFindHelper.Activities.RecordsCount)</code>
        /// </param>
        /// <returns>A list containing the T objects generated from the DataTable.</returns>
        public static IList<T> GetListOf<T>(this IInstanceConnection connection, string query, IDictionary<string, Expression<Func<T, object>>> mappings, Func<T> generateItem = null, Func<IList<T>> generateList = null)
        {
            // Mapping keys must match column names in this result; a missing column throws when a
            // row is read.
            var table = connection.ExecuteDataTable(query);

            List<Action<T, DataRow>> objectMappings = new List<Action<T, DataRow>>();
            foreach (var mapping in mappings)
            {
                string mappingKey = mapping.Key;
                var objMemberSelector = mapping.Value.Body;
                // Value-type members are boxed to object, which wraps the member access in a
                // Convert node; unwrapping it reaches the member.
                if (objMemberSelector is UnaryExpression)
                    objMemberSelector = (objMemberSelector as UnaryExpression).Operand;
                // Selectors that are not a plain property or field access are silently ignored.
                if (objMemberSelector is MemberExpression)
                {
                    var objMemberExpression = objMemberSelector as MemberExpression;
                    var member = objMemberExpression.Member;
                    if (member is PropertyInfo)
                    {
                        var objProperty = objMemberExpression.Member as PropertyInfo;
                        // Values are assigned as read from the row, so a DBNull or a type
                        // differing from the member type fails in SetValue.
                        objectMappings.Add((t, dr) => objProperty.SetValue(t, dr[mappingKey], null));
                    }
                    else if (member is FieldInfo)
                    {
                        var objField = objMemberExpression.Member as FieldInfo;
                        objectMappings.Add((t, dr) => objField.SetValue(t, dr[mappingKey]));
                    }
                }
            }

            // Without a factory, T must have a public parameterless constructor.
            if (generateItem == null) generateItem = () => Activator.CreateInstance<T>();
            if (generateList == null) generateList = () => new List<T>();

            var list = generateList();
            foreach (DataRow dr in table.Rows)
            {
                T item = generateItem();
                foreach (var mapping in objectMappings)
                {
                    mapping(item, (DataRow)dr);
                }
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Pairs a column name with the compiled selector that reads its value from an item.
        /// </summary>
        private class Mapping<T>
        {
            public string Name { get; protected set; }
            public Func<T, object> Map { get; protected set; }

            public Mapping(string name, Func<T, object> map)
            {
                this.Name = name;
                this.Map = map;
            }
        }

        public static int MassInsert<T>(this IInstanceConnection connection, string table, string key, IDictionary<string, Expression<Func<T, object>>> mappings, IEnumerable<T> sources, Func<T, IInstanceConnection, object> getNextId = null)
        {
            var formulas = new List<Mapping<T>>();
            foreach (var mapping in mappings)
                formulas.Add(new Mapping<T>(mapping.Key, mapping.Value.Compile()));

            var count = 0;
            foreach (var item in sources)
            {
                // Each item gets its own transaction, committed in the finally block, so it is
                // committed even when the insert throws.
                var transaction = connection.BeginTransaction();
                transaction.Save("MassInsert");

                try
                {
                    var names = new List<string>();
                    var parameters = new List<string>();
                    var values = new List<object>();

                    if (getNextId != null)
                    {
                        var value = getNextId(item, connection);
                        // Null values are left out of the column list, so those columns take their
                        // database defaults.
                        if (value != null)
                        {
                            names.Add(key);
                            values.Add(value);
                        }
                    }

                    foreach (var mapping in formulas)
                    {
                        var value = mapping.Map(item);
                        if (value != null)
                        {
                            names.Add(mapping.Name);
                            values.Add(value);
                        }
                    }

                    // Parameters are numbered @1, @2 … in the same order as the values passed to
                    // ExecuteEx.
                    for (var n = 1; n <= values.Count; n++)
                        parameters.Add(String.Format("@{0}", n));

                    var sql = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, String.Join(",", names), String.Join(",", parameters));

                    count += connection.ExecuteEx(sql, values.ToArray());
                }
                finally
                {
                    transaction.Commit();
                }
            }

            return count;
        }

        public static int MassUpdate<T>(this IInstanceConnection connection, string table, string key, IDictionary<string, Expression<Func<T, object>>> mappings, IEnumerable<T> sources, Func<T, object> getKey)
        {
            var formulas = new List<Mapping<T>>();
            foreach (var mapping in mappings)
                formulas.Add(new Mapping<T>(mapping.Key, mapping.Value.Compile()));

            var count = 0;

            foreach (var item in sources)
            {
                var updates = new List<string>();
                var values = new List<KeyValuePair<string, object>>();
                // Items whose key is null are skipped and do not count.
                var value = getKey(item);
                if (value != null)
                {
                    var filter = String.Format("{0} = @ID", key);

                    var n = 0;
                    foreach (var mapping in formulas)
                    {
                        var val = mapping.Map(item);
                        if (val != null)
                        {
                            // Only non-null values are set, so a null in the item never clears a
                            // column.
                            var parameter = String.Format("@{0}", ++n);

                            updates.Add(String.Format("{0} = {1}", mapping.Name, parameter));
                            values.Add(new KeyValuePair<string, object>(parameter, val));
                        }
                    }

                    if (updates.Count == 0)
                        continue;

                    var sql = String.Format("UPDATE {0} SET {1} WHERE {2}", table, String.Join(", ", updates), filter);

                    using (var selectCmd = connection.GetCommand(sql))
                    {
                        selectCmd.Parameters.AddWithValue("@ID", value);
                        foreach (var val in values)
                            selectCmd.Parameters.AddWithValue(val.Key, val.Value);

                        // The returned count is the total of rows affected across all items.
                        count += selectCmd.ExecuteNonQuery();
                    }
                }
            }

            return count;
        }

        public static int MassUpdateOrInsert<T>(
            this IInstanceConnection connection,
            string table,
            string key,
            IDictionary<string, Expression<Func<T, object>>> mappings,
            IEnumerable<T> sources,
            Func<T, object> getKey,
            Func<T, IInstanceConnection, object> getNextId = null
            )
        {
            // Keys are numbered @1, @2 … with only non-null keys taking a number, so there are no
            // gaps.
            var keys = new List<KeyValuePair<string, object>>();
            int n = 1;
            foreach (var item in sources)
            {
                var parameter = String.Format("@{0}", n);
                var value = getKey(item);
                if (value != null)
                {
                    keys.Add(new KeyValuePair<string, object>(parameter, value));
                    ++n;
                }
            }

            IList<object> values;
            if (keys.Count > 0)
            {
                // Looks up which of the item keys already exist in the table in a single query.
                var selectKeys = String.Format("SELECT {0} FROM {1} WHERE {0} IN ({2})", key, table, String.Join(",", keys.ConvertAll(x => x.Key)));
                values = connection.GetListEx<object>(selectKeys, keys.ConvertAll(x => x.Value).ToArray());
            }
            else
                values = new List<object>();

            var updates = new List<T>();
            var inserts = new List<T>();
            // sources is enumerated twice, so it should yield the same items each time.
            foreach (var item in sources)
                if (values.Contains(getKey(item)))
                    updates.Add(item);
                else
                    inserts.Add(item);

            // Returns the rows updated plus the rows inserted.
            return 0
                + connection.MassUpdate(table, key, mappings, updates, getKey)
                + connection.MassInsert(table, key, mappings, inserts, getNextId);
        }
    }
}
