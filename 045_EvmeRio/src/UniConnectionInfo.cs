/*
 * Database connection settings together with the user and client numbers, carried as
 * TransImportArgs.ConnectionInfo.
 */
namespace EvmeRio
{
    public class UniConnectionInfo
    {
        public string DataSource { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public int UniUserID { get; set; }
        public int ClientNo { get; set; }
        public int ClientYear { get; set; }
    }
}
