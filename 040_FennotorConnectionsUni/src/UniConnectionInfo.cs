/*
 * Mutable Uni connection settings that add client context to the base connection info. The full
 * constructor blanks UserId and Password, so the factory uses integrated security, and a
 * ClientYear of zero makes it look up the latest year.
 */
namespace Fennotor.Connections.Uni
{
    public class UniConnectionInfo : ConnectionInfo, IUniConnectionInfo
    {
        public UniConnectionInfo()
        {
        }

        public UniConnectionInfo(string dataSource, int moduleId, int clientNo, int clientYear, int uniUserId)
        {
            DataSource = dataSource;
            ModuleId = moduleId;
            ClientNo = clientNo;
            ClientYear = clientYear;
            UniUserId = uniUserId;
            base.UserId = string.Empty;
            base.Password = string.Empty;
        }

        public int ClientNo { get; set; }
        public int ClientYear { get; set; }
        public int ModuleId { get; set; }
        public int UniUserId { get; set; }
    }
}
