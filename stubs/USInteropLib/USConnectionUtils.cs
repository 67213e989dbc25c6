// Plain stand-in for the Uni program's session object "US" (COM, ProgID USInteropLib.USConnectionUtils),
// which Uni's VB6 program hands to its plug-ins. Without COM, MobileWorker.ComInterop.ComInterop.CreateObject
// takes this class from the assembly named USInteropLib. It keeps the session's props in memory and runs its
// SQL on the SQL Server (here the stand-in in stubs/SqlServer) through System.Data.SqlClient.
// Only the members that the project's code calls are here.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace USInteropLib
{
    public class USConnectionUtils
    {
        public string m_error = "";

        public object CreateUS(string dataSource, string userId, string password, int moduleId, int clientNo, int clientYear, int uniUserId, int uniGroupId)
        {
            try
            {
                var us = new US(new Db(dataSource, userId, password));
                us.db.sqlnames.Add("uni_" + clientNo, "c");
                us.db.sqlnames.Add("uni_" + clientNo + "_" + clientYear, "y");
                us.db.Connection1.DefaultDatabase = "uni_" + clientNo;
                us.AddProp(clientNo, "client_number");
                us.AddProp(clientYear, "client_year");
                us.AddProp(moduleId, "module_id");
                us.AddProp(uniUserId, "user_id");
                us.AddProp(uniGroupId, "user_groupid");
                us.db.getsql("SELECT 1 AS it", "it", 0);
                return us;
            }
            catch (Exception ex)
            {
                m_error = ex.Message;
                return null;
            }
        }
    }

    public class US
    {
        private readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public US(Db db)
        {
            this.db = db;
        }

        public Db db { get; }

        public void AddProp(object value, string name) => props[name] = value;

        public void RemoveProp(string name) => props.Remove(name);

        public object GetProp(object name, object defaultValue) => props.TryGetValue((string)name, out var value) ? value : defaultValue;

        public object GetProp(ref object name, ref object defaultValue) => GetProp(name, defaultValue);
    }

    public class Db
    {
        public Db(string serverName, string user, string pwd)
        {
            this.serverName = serverName;
            this.user = user;
            this.pwd = pwd;
        }

        public string serverName { get; }
        public string user { get; }
        public string pwd { get; }
        public SqlNames sqlnames { get; } = new SqlNames();
        public AdoConnection Connection1 { get; } = new AdoConnection();

        /// <summary>
        /// The named column of the first row, or defaultValue when there is no row or it is NULL.
        /// </summary>
        public object getsql(string sql, string column, object defaultValue)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = serverName, UserID = user, Password = pwd, InitialCatalog = Connection1.DefaultDatabase ?? "uniadmin" };
            using (var connection = new SqlConnection(builder.ToString()))
            using (var command = new SqlCommand(sqlnames.Replace(sql), connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read() || reader[column] is DBNull)
                        return defaultValue;
                    return reader[column];
                }
            }
        }

        public object GetSQL(string sql, string column, object defaultValue) => getsql(sql, column, defaultValue);
    }

    public class SqlNames
    {
        private readonly List<KeyValuePair<string, string>> names = new List<KeyValuePair<string, string>>();

        public void Add(string databaseName, string alias) => names.Add(new KeyValuePair<string, string>(alias, databaseName));

        /// <summary>
        /// Rewrites "alias.." and "alias.dbo." to the database the alias names.
        /// </summary>
        public string Replace(string sql)
        {
            foreach (var name in names)
                sql = Regex.Replace(sql, @"(^|[\s(,])" + name.Key + @"\.(?=\[?\w*\]?\.)", "$1" + name.Value + ".", RegexOptions.IgnoreCase);
            return sql;
        }
    }

    public class AdoConnection
    {
        public string DefaultDatabase { get; set; }
    }
}
