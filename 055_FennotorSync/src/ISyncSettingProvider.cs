namespace Fennotor.Sync
{
    /// <summary>
    /// Persists sync state per client, and owns the lock that keeps concurrent managers from
    /// running. SyncManager calls GetLock once before the run and again before every register, so
    /// GetLock must succeed repeatedly for the holder, and ReleaseLock is called once at the end of
    /// a run. GetLock may throw SyncException, reported as a message, or NoLockSyncException, which
    /// stops the run.
    /// </summary>
    public interface ISyncSettingProvider
    {
        /// <summary>
        /// Describes the location of the settings. Eg. "client 902 (2016)".
        /// </summary>
        /// <returns>Description string</returns>
        string GetSettingDescription();

        /// <summary>
        /// Creates a sync manager to work with the settings provided by this provider.
        /// </summary>
        /// <returns>SyncManager</returns>
        ISyncManager CreateManager();

        /// <summary>
        /// Acquires a lock that allows the provider to make changes to the sync register status, while preventing other processes from making changes (or setting their own lock).
        /// </summary>
        /// <returns>True if a lock can be acquired, false if not.</returns>
        bool GetLock();

        /// <summary>
        /// Releases a previously acquired lock, allowing other sync managers to run.
        /// </summary>
        void ReleaseLock();

        /// <summary>
        /// Retrieves the status for the sync settings, ie. the object that describes whether or not the last sync was completed, whether or not custom tables were ensured etc.
        /// </summary>
        SyncSettingStatus GetStatus();

        /// <summary>
        /// Updates the status for the sync settings.
        /// </summary>
        /// <param name="status">The updated status.</param>
        void SetStatus(SyncSettingStatus status);

        /// <summary>
        /// Retrieves the register status for a particular register.
        /// </summary>
        /// <param name="register">Sync register type.</param>
        /// <returns>Sync register status</returns>
        SyncRegisterStatus GetRegisterStatus(int register);

        /// <summary>
        /// Updates the register status for a particular register.
        /// </summary>
        /// <param name="register">Sync register type.</param>
        /// <param name="registerStatus">Sync register status</param>
        void SetRegisterStatus(int register, SyncRegisterStatus registerStatus);
    }
}
