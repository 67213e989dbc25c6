using Fennotor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Fennotor.Interop.UniV3.UserConnections
{
    /// <summary>
    /// UniSql Instance Connection
    /// </summary>
    public class InstanceConnection : IInstanceConnection
    {
        /// <summary>
        /// How many times should we retry SQL Exceptions externally?
        /// </summary>
        const int MaxRetries = 10;

        public virtual string ApplicationName { get; set; }
        public virtual string ConnectionString { get; protected set; }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        public virtual SqlConnection Connection { get; protected set; }
        public virtual Replacer Replacer { get; protected set; }


        /// <summary>
        /// Gets/sets the datasource. Eg. a tcp connection to a sql server. Eg. tcp:sqlserver.example\Instance
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public virtual string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the UserID.
        /// </summary>
        /// <value>
        /// The user ID.
        /// </value>
        public virtual string UserID { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public virtual string Password { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstanceConnection"/> class.
        /// </summary>
        public InstanceConnection()
        {
            // Replacer must exist before any command text or database name passes through
            // ReplaceString.
            Replacer = new Replacer();
            try
            {
                ApplicationName = Assembly.GetEntryAssembly().GetName().Name;
            }
            catch (NullReferenceException)
            {
                // GetEntryAssembly returns null when the entry point is unmanaged, so the
                // executable file name stands in for the application name.
                ApplicationName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstanceConnection"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <param name="applicationName">Name of the application.</param>
        public InstanceConnection(string dataSource, string userId, string password, string applicationName = null)
            : this()
        {
            DataSource = dataSource;
            UserID = userId;
            Password = password;
            // A null argument keeps the name derived from the entry assembly.
            if (applicationName != null)
            {
                ApplicationName = applicationName;
            }
        }

        /// <summary>
        /// Determines whether this instance is connected.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsConnected
        {
            get
            {
                if (Connection == null)
                {
                    return false;
                }
                return Connection.State == ConnectionState.Open;
            } 
        }

        /// <summary>
        /// Determines whether this instance is working.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is working; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool IsWorking
        {
            get
            {
                if (!IsConnected)
                {
                    return false;
                }
                // Runs a real round trip, so an open but dead connection reports false or throws
                // instead of passing.
                return GetSQLDefault("SELECT 42", 0) == 42;
            }
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        public virtual bool Connect()
        {
            SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder();
            csBuilder.ApplicationName = ApplicationName;
            csBuilder.DataSource = DataSource;
            // MARS lets a reader stay open while other commands run on this single shared
            // connection, as GetList and nested helpers do.
            csBuilder.MultipleActiveResultSets = true;
            csBuilder.UserID = UserID;
            csBuilder.Password = Password;
            string conString = csBuilder.ToString();
            try
            {
                Connection = new SqlConnection(conString);
                Connection.Open();
            }
            catch when (string.IsNullOrEmpty(UserID) || string.IsNullOrEmpty(Password))
            {
                // Without a SQL login and password, Windows authentication is tried with the same
                // builder; a second failure propagates. A failed login with both given propagates.
                csBuilder.IntegratedSecurity = true;
                conString = csBuilder.ToString();
                Connection = new SqlConnection(conString);
                Connection.Open();
            }
            // Stored only after a successful Open, so GetDbConnection and
            // GetEntityConnectionString reuse the variant that worked.
            ConnectionString = conString;
            // Session settings are lost on reconnect, which is why they are reissued here on every
            // Connect.
            Execute("SET DATEFORMAT DMY");
            Execute("SET DATEFIRST 1");

            return true;
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public virtual void Close()
        {
            if (Connection == null)
            {
                return;
            }
            if (Connection.State == ConnectionState.Closed)
            {
                return;
            }
            Connection.Close();
        }

        #region SafetySqlCall

        private void Reconnect()
        {
            // Up to MaxRetries attempts, 5 seconds apart, so a persistent SqlException is
            // rethrown after the last attempt.
            for (int i = 0; i < MaxRetries; i++)
            {
                try
                {
                    Connect();
                    break;
                }
                catch(SqlException)
                {
                    if (i >= MaxRetries - 1)
                    {
                        throw;
                    }
                    System.Threading.Thread.Sleep(5000);
                    continue;
                }
            }
        }

        private void SafelyExecute(Action action)
        {
            for (int i = 0; i < MaxRetries; i++)
            {
                try
                {
                    action.Invoke();
                    break;
                }
                catch (SqlException ex)
                {
                    if (i >= MaxRetries - 1)
                    {
                        throw;
                    }
                    int state = ex.Number;
                    // Only these error numbers are treated as a lost connection worth
                    // reconnecting; any other SqlException is rethrown at once.
                    if (state == 0 || state == 904)
                    {
                        Reconnect();
                        continue;
                    }
                    throw;
                }
                catch (InvalidOperationException)
                {
                    if (i >= MaxRetries - 1)
                    {
                        throw;
                    }
                    // InvalidOperationException is retried only when the connection itself is
                    // closed or broken; otherwise it is a usage error and is rethrown.
                    if ((Connection.State == ConnectionState.Closed) || (Connection.State == ConnectionState.Broken))
                    {
                        Reconnect();
                        continue;
                    }
                    throw;
                }
                break;
            }
        }
        #endregion

        /// <summary>
        /// Gets a DB connection.
        /// </summary>
        /// <param name="initialCatalog">The initial catalog.</param>
        /// <returns></returns>
        public virtual System.Data.Common.DbConnection GetDbConnection(string initialCatalog)
        {
            // A fresh, unopened connection on the same server and credentials; the caller owns
            // opening and disposing it.
            string conStr = new SqlConnectionStringBuilder(ConnectionString) { InitialCatalog = Replacer.ReplaceString(initialCatalog) }.ToString();
            return new SqlConnection(conStr);
        }

        public virtual string GetEntityConnectionString(string initialCatalog, string dataModelName)
        {
            var sqlcs = new SqlConnectionStringBuilder(ConnectionString);
            var ecb = new System.Data.EntityClient.EntityConnectionStringBuilder();

            sqlcs.InitialCatalog = initialCatalog;
            ecb.Provider = "System.Data.SqlClient";
            ecb.ProviderConnectionString = sqlcs.ToString();
            // Expects the model's csdl, ssdl and msl resources embedded under the given name in
            // some loaded assembly.
            ecb.Metadata = string.Format("res://*/{0}.csdl|res://*/{0}.ssdl|res://*/{0}.msl", dataModelName);

            return ecb.ToString();
        }

        public virtual SqlCommand GetCommand(string text, CommandType commandType = CommandType.Text)
        {
            // Commands join the current transaction, because SqlClient rejects commands on a
            // connection with a pending transaction unless they carry it.
            return new SqlCommand(Replacer.ReplaceString(text), Connection) { CommandType = commandType, Transaction = Transaction };
        }

        private void GenerateParametersFromObjectArray(SqlParameterCollection sqlParameterCollection, object[] parameters)
        {
            if(parameters != null)
            {
                int i = 0;
                foreach (var parameter in parameters)
                {
                    // Values bind positionally as @1, @2, ... in array order, so query text must
                    // use these names.
                    sqlParameterCollection.AddWithValue("@" + (++i), parameter);
                }
            }
        }

        /// <summary>
        /// Executes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public virtual int ExecuteEx(string text, object[] parameters = null)
        {
            int returnValue = 0;
            SafelyExecute(() =>
            {
                using (SqlCommand sqlCommand = GetCommand(text))
                {
                    GenerateParametersFromObjectArray(sqlCommand.Parameters, parameters);
                    returnValue = sqlCommand.ExecuteNonQuery();
                }
            });
            return returnValue;     
        }

        /// <summary>
        /// Executes the specified sql query.
        /// </summary>
        /// <param name="text">The SQL query.</param>
        /// <param name="parameters">The parameters.</param>
        public virtual int Execute(string text, params object[] parameters)
        {
            return ExecuteEx(text, parameters);
        }

        /// <summary>
        /// Gets the SQL.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public virtual object GetSQLEx(string text, object defaultValue, object[] parameters = null)
        {
            object returnValue = null;
            SafelyExecute(() =>
            {
                // The text passes through ReplaceString here and again inside GetCommand.
                using (SqlCommand sqlCommand = GetCommand(Replacer.ReplaceString(text)))
                {
                    GenerateParametersFromObjectArray(sqlCommand.Parameters, parameters);
                    returnValue = sqlCommand.ExecuteScalar();
                    // Both no row (null) and a NULL column value map to defaultValue.
                    if (returnValue == null || returnValue == DBNull.Value)
                    {
                        returnValue = defaultValue;
                    }
                }
            });
            return returnValue;
        }
        #region Get ...

        public virtual T GetSQLEx<T>(string text, T defaultValue, object[] parameters = null)
        {
            // The cast unboxes exactly, so the column's SQL type must match T; an int column read
            // as long throws InvalidCastException.
            return (T)GetSQLEx(text, (object)defaultValue, parameters);
        }

        public virtual object GetSQL(string text, params object[] parameters)
        {
            return GetSQLEx(text,null,parameters);
        }

        public virtual T GetSQL<T>(string text, params object[] parameters)
        {
            return GetSQLEx<T>(text, default(T), parameters);
        }

        public virtual object GetSQLDefault(string text, object defaultValue, params object[] parameters)
        {
            return GetSQLEx(text, defaultValue, parameters);
        }

        public virtual T GetSQLDefault<T>(string text, T defaultValue, params object[] parameters)
        {
            return GetSQLEx<T>(text, defaultValue, parameters);
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public virtual IList<T> GetListEx<T>(string text, object[] parameters = null)
        {
            using (SqlDataReader reader = ExecuteReaderEx(text, parameters))
            {
                List<T> returnValue = new List<T>();
                while (reader.Read())
                {
                    // Reads only the first column; a NULL value throws for value types.
                    returnValue.Add((T)reader[0]);
                }
                return returnValue;
            }
        }

        public virtual IList<T> GetList<T>(string text, params object[] parameters)
        {
            return GetListEx<T>(text, parameters);
        }

        /// <summary>
        /// Gets the dict.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public IDictionary<string, object> GetDictEx(string text, object[] parameters = null)
        {
            using (SqlDataReader reader = ExecuteReaderEx(text, parameters))
            {
                // Returns null when the query yields no rows; only the first row is read.
                if (reader.Read())
                {
                    Dictionary<string, object> returnValue = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        returnValue.Add(reader.GetName(i), reader.GetValue(i));
                    }
                    return returnValue;
                }
            }
            return null;
        }
        public IDictionary<string, object> GetDict(string text, params object[] parameters)
        {
            return GetDictEx(text, parameters);        
        }
        #endregion
        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <returns></returns>
        public virtual SqlDataReader ExecuteReaderEx(string text, object[] parameters = null)
        {
            SqlDataReader reader = null;
            SafelyExecute(() =>
            {
                SqlCommand sqlCommand = GetCommand(text);
                GenerateParametersFromObjectArray(sqlCommand.Parameters, parameters);
                reader = sqlCommand.ExecuteReader();
            });
            return reader;
        }

        public virtual SqlDataReader ExecuteReader(string text, params object[] parameters)
        {
            return ExecuteReaderEx(text, parameters);
        }

        public virtual SqlDataReader ExecureReader(string text, params object[] parameters)
        {
            return ExecuteReaderEx(text, parameters);
        }

        /// <summary>
        /// Appends to the given table and returns its total row count, including rows that were
        /// already there.
        /// </summary>
        public virtual int ExecuteDataTableEx(DataTable dataTable, string text, object[] parameters)
        {
            using (SqlDataReader reader = ExecuteReaderEx(text, parameters))
            {
                dataTable.Load(reader);
                reader.Close();
                return dataTable.Rows.Count;
            }
        }

        /// <summary>
        /// Executes the data table.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public virtual DataTable ExecuteDataTable(string text, params object[] parameters)
        {
            using (SqlDataReader reader = ExecuteReaderEx(text, parameters))
            {
                DataTable dataTable = new DataTable();
                dataTable.Load(reader);
                reader.Close();
                return dataTable;
            }
        }

        /// <summary>
        /// Sets the DB.
        /// </summary>
        /// <param name="databaseName">Name of the database.</param>
        public void SetDB(string databaseName)
        {
            Connection.ChangeDatabase(Replacer.ReplaceString(databaseName));
        }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        /// <value>
        /// The transaction.
        /// </value>
        public SqlTransaction Transaction { get; protected set; }

        /// <summary>
        /// Begins the transaction.
        /// </summary>
        /// <returns></returns>
        public SqlTransaction BeginTransaction()
        {
            Transaction = Connection.BeginTransaction();
            return Transaction;
        }

        /// <summary>
        /// Disposes the transaction.
        /// </summary>
        private void DisposeTransaction()
        {
            Transaction.Dispose();
            Transaction = null;
        }

        /// <summary>
        /// Commits the transaction.
        /// </summary>
        public void CommitTransaction()
        {
            Transaction.Commit();
            DisposeTransaction();
        }

        /// <summary>
        /// Rollbacks the transaction.
        /// </summary>
        public void RollbackTransaction()
        {
            Transaction.Rollback();
            DisposeTransaction();
        }
    }
}
