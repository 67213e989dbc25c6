using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EvmeRio
{
    /// <summary>
    /// Older importer that claims every unbatched staging row for a new batch and runs each row's
    /// handler in turn. It does not validate rows, track per-row status or take the shared import
    /// lock.
    /// </summary>
    public class DataImport
    {
        private DataSet CurrentDataSet;
        private SqlDataAdapter DataAdapter;
        public DataImport()
        {
        }

        public DataImport(IUniClientConnection connection)
            : this()
        {
            Connection = connection;
        }

        public IUniClientConnection Connection { get; set; }

        public DataTable CurrentData { get; set; }
        private string MainTableName = "t..Import_Data";

        public void GetData()
        {
            // The insert and the max(ID) read run as one batch. The new batch id is taken as the
            // highest batch still at status 0.
            int BatchIDNum = Convert.ToInt32(Connection.GetSQL<int>(" insert into t..Import_Batch (CreatedDate,Status) values (GetDate(),0);  select max(ID) from t..Import_Batch where status = 0 "));
            if (BatchIDNum > 0)
            {
                // Rows whose batch reference is null or 0 are claimed by this batch. Rows already
                // claimed by an earlier batch keep their reference.
                Connection.Execute(string.Format(" update t..Import_Data set Import_BatchRef = {0} where isnull(Import_BatchRef,0) = 0 ", BatchIDNum));
            }
            // The left join keeps rows whose handler id has no match. Those rows get an empty
            // DataHandlerAQN and StartImport skips them.
            string sql = String.Format("SELECT impd.*,imph.DataHandlerAQN FROM {0} impd left join t..Import_Handlers imph on impd.Import_HandlerRef = imph.ID WHERE Status = 0 and Import_BatchRef = " + BatchIDNum.ToString(), MainTableName);
            SqlDataAdapter adapter = new SqlDataAdapter(Connection.GetCommand(sql, System.Data.CommandType.Text));
            SqlCommandBuilder cmdb = new SqlCommandBuilder(adapter);
            // OverwriteChanges makes the generated UPDATE and DELETE match rows by key only, not
            // by their original values.
            cmdb.ConflictOption = ConflictOption.OverwriteChanges;
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(MainTableName);
            dt.BeginLoadData();
            adapter.Fill(ds, MainTableName);
            dt.EndLoadData();
            // AcceptChanges marks every loaded row as unchanged, so the adapter has nothing to
            // write back until a row is edited.
            ds.AcceptChanges();
            DataAdapter = adapter;
            CurrentDataSet = ds;
            CurrentData = dt;
        }

        public void StartImport()
        {
            string myAQN;
            string thedata;

            // Requires GetData to have run first, because CurrentData is null until then. The
            // result of DoImport is not checked, so a failed row does not stop the loop.
            foreach (DataRow rw in CurrentData.Rows)
            {
                myAQN = rw["DataHandlerAQN"].ToString();
                thedata = rw["Data"].ToString();
                if (!myAQN.Equals(""))
                {
                    IImportHandler myImportHandler = CreateImportHandler(myAQN);
                    if (myImportHandler != null)
                    {
                        myImportHandler.Connection = Connection;
                        myImportHandler.Data = thedata;
                        myImportHandler.DoImport();
                    }
                }
            }
        }

        ///<summary>
        /// Create importhandler
        ///</summary>
        public IImportHandler CreateImportHandler(string aqn)
        {
            // Returns null instead of throwing when the type cannot be resolved, does not
            // implement IImportHandler, or fails to construct.
            try
            {
                Type type = System.Type.GetType(aqn);
                if (type == null || !typeof(IImportHandler).IsAssignableFrom(type))
                {
                    return null;
                }
                return Activator.CreateInstance(type) as IImportHandler;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
