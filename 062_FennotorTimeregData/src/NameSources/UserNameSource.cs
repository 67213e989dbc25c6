/*
 * Maps a user ID to a name from adm_User in the uniadmin database, through a NameCache shared by
 * every GetName call on this instance. A missing user yields null.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources {
    public class UserNameSource : IUserNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public UserNameSource(ITimeregDbConnectionFactory connectionFactory) {
            this.connectionFactory = connectionFactory;
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT Name FROM uniadmin..adm_User WHERE ID = @0;");
        }


        public string GetName(int key) {
            return nameCache[key];
        }
    }
}
