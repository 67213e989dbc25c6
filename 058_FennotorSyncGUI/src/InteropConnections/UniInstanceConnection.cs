namespace Fennotor.Sync.InteropConnections
{
    /// <summary>
    /// Database names for IInstanceConnection.GetDbConnection, which passes them through the
    /// connection's alias replacer.
    /// </summary>
    public static class UniInstanceConnection
    {
        /// <summary>
        /// The client's unit_ database, which holds the sync configuration (t..SyncTypes,
        /// t..SyncSettings).
        /// </summary>
        public const string UniConfig = "t..";
    }
}
