namespace Fennotor.Interop.UniV3.UserConnections
{
    /// <summary>
    /// Hands out sequential numbers from the Neste column of the series row matching group,
    /// registry and task, preferring the default series row.
    /// </summary>
    public class NumberSeries
    {
        private int ID;

        public IUniClientConnection Connection { get; set; }
        
        public string TableName { get; set; }

        public int GroupID { get; set; }
        public int RegistryID { get; set; }
        public int TaskID { get; set; }

        public NumberSeries() { }

        public NumberSeries(IUniClientConnection connection, string tableName, int groupId = 0, int registryId = 0, int taskId = 0)
            : this()
        {
            Connection = connection;
            TableName = tableName;
            GroupID = groupId;
            RegistryID = registryId;
            TaskID = taskId;
            Setup();
        }

        public void Setup()
        {
            var query = "SELECT ID FROM " + TableName + " WHERE GruppeID = @1 AND RegisterID = @2 AND OppgaveID = @3";
            // A row flagged as default series is preferred, else any matching row; with no match
            // ID stays 0 and later calls address the row with ID 0.
            int stdId = Connection.GetSQLDefault(query + " AND ISNULL(StandardSerie,0) <> 0", -1, GroupID, RegistryID, TaskID);
            if (stdId > 0)
            {
                ID = stdId;
                return;
            }
            ID = Connection.GetSQLDefault(query, 0, GroupID, RegistryID, TaskID);
        }

        public int PeekNext()
        {
            return Connection.GetSQLDefault("SELECT Neste FROM " + TableName + " WHERE ID = @1", -1, ID);
        }

        /// <summary>
        /// Read and update are separate statements, so two callers can receive the same number
        /// unless a transaction or lock serializes them. Example: Neste 100 returns 100 and stores
        /// 101.
        /// </summary>
        public int GetNext()
        {
            int val = PeekNext();
            if (Connection.Execute("UPDATE " + TableName + " SET Neste = @2 WHERE ID = @1", ID, val + 1) > 0)
            {
                return val;
            }
            // -1 means the update touched no row.
            return -1;
        }
    }
}
