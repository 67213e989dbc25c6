/*
 * Looks up a customer name by account number, joining the debtor row to its name row through
 * NameID.
 */
using System.Collections.Concurrent;
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class CustomerNameSource : ICustomerNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public CustomerNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            // The key passed to GetName is compared with the debtor's Kontonr, not with the name
            // row's ID.
            nameCache = new NameCache<int, string>(this.connectionFactory, "SELECT Name FROM c..c_Name AS cn JOIN c..DEBITOR AS deb ON deb.NameID = cn.ID WHERE deb.Kontonr = @0;");
        }


        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
