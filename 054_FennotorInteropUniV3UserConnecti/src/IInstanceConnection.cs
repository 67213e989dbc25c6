/*
 * Declares a SQL Server connection: its settings and state, connect and close, and a family of
 * helpers that run SQL text with positional parameter values and return row counts, scalars,
 * lists, dictionaries, readers or filled tables. The extension methods in ConnectionExtensions
 * build on GetCommand, ExecuteEx, GetListEx, ExecuteDataTable and BeginTransaction.
 */
using Fennotor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public interface IInstanceConnection
    {
        string ApplicationName { get; set; }
        string ConnectionString { get; }
        SqlConnection Connection { get; }
        Replacer Replacer { get; }
        string DataSource { get; set; }
        string UserID { get; set; }
        string Password { get; set; }

        bool IsConnected { get; }
        bool IsWorking { get; }

        bool Connect();
        void Close();

        DbConnection GetDbConnection(string initialCatalog);
        string GetEntityConnectionString(string initialCatalog, string dataModelName);

        /// <summary>
        /// Returns a SqlCommand for the text; the extension methods add named parameters to it with
        /// AddWithValue and dispose of it with a using block.
        /// </summary>
        SqlCommand GetCommand(string text, CommandType commandType = CommandType.Text);
        int ExecuteEx(string text, object[] parameters = null);
        int Execute(string text, params object[] parameters);
        object GetSQLEx(string text, object defaultValue, object[] parameters = null);
        T GetSQLEx<T>(string text, T defaultValue, object[] parameters = null);
        object GetSQL(string text, params object[] parameters);
        T GetSQL<T>(string text, params object[] parameters);
        object GetSQLDefault(string text, object defaultValue, params object[] parameters);
        T GetSQLDefault<T>(string text, T defaultValue, params object[] parameters);
        IList<T> GetListEx<T>(string text, object[] parameters = null);
        IList<T> GetList<T>(string text, params object[] parameters);
        IDictionary<string, object> GetDictEx(string text, object[] parameters = null);
        IDictionary<string, object> GetDict(string text, params object[] parameters);
        SqlDataReader ExecuteReaderEx(string text, object[] parameters = null);
        SqlDataReader ExecuteReader(string text, params object[] parameters);
        [Obsolete("This method's name is misspelled, and is thus obsolete. From now on, please use the correctly spelled ExecuteReader instead. This will most likely eventually be removed.")]
        SqlDataReader ExecureReader(string text, params object[] parameters);
        int ExecuteDataTableEx(DataTable dataTable, string text, object[] parameters);
        DataTable ExecuteDataTable(string text, params object[] parameters);
        void SetDB(string databaseName);
        /// <summary>
        /// MassInsert calls Save and then Commit on the returned transaction once for each row it
        /// inserts.
        /// </summary>
        SqlTransaction BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }
}
