namespace Fennotor.Connections.Uni
{
    /// <summary>
    /// Settings for one SQL Server; an empty UserId or Password selects Windows login.
    /// </summary>
    public class ConnectionInfo : IConnectionInfo
    {
        public string DataSource { get; set; }
        public string Password { get; set; }
        public string UserId { get; set; }
    }
}
