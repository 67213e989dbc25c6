/*
 * Plain property bag of connection settings, carried by PayrollUpdateArgs as ConnectionInfo; it
 * has no logic.
 */
namespace Fennotor.Timereg.UserInterfaces.Payrolls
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
