namespace CyteDex
{
    /// <summary>
    /// Connection details plus the client number and year the imported transactions belong to.
    /// </summary>
    public class UniConnectionInfo
    {
        /// <summary>
        ///  UniVerse server connection string
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// UniVerse user name
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// UniVerse password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Numeric user id, kept apart from the UserID login name used to connect.
        /// </summary>
        public int UniUserID { get; set; }

        /// <summary>
        /// Client number
        /// </summary>
        public int ClientNo { get; set; }

        /// <summary>
        /// Client year
        /// </summary>
        public int ClientYear { get; set; }
    }
}
