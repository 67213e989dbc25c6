namespace Fennotor.Sync
{
    /// <summary>
    /// Only Success clears a record; any other value is stored as a failed record, and its int
    /// value is saved in the status.
    /// </summary>
    public enum SyncHandlerStatus
    {
        /// <summary>
        /// The import job affecting this record completed succesfully
        /// </summary>
        Success = 0,

        /// <summary>
        /// A connection to the server could not be established
        /// </summary>
        ConnectionError = 1,

        /// <summary>
        /// Could not log on to the server
        /// </summary>
        LoginError = 2,

        /// <summary>
        /// The import job was unable to process data properly
        /// </summary>
        DataError = 3,

        /// <summary>
        /// Spelling used by the custom handlers; the same value as Success
        /// </summary>
        Succes = Success,

        /// <summary>
        /// The record is handed to the import job, which has not completed yet
        /// </summary>
        Pending = 4,

        /// <summary>
        /// The import job for this record is running
        /// </summary>
        Processing = 5
    }
}
