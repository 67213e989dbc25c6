/*
 * Resolves a payroll entry ID to the ID and name of its salary type.
 */
using Fennotor.Timereg.Data.Extensions;

namespace Fennotor.Timereg.Data.NameSources
{
    public class PayrollNameSource : IPayrollNameSource
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly NameCache<int, string> nameCache;


        public PayrollNameSource(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
            // The subquery takes the SalaryType of the payroll row with that ID, and TOP 1 keeps
            // it to a single value. The outer query then joins that type's ID and Typename with a
            // space.
            string query = @"SELECT (lnt.ID + ' ' + lnt.Typename) FROM y..LN_TransType AS lnt WHERE lnt.ID = (SELECT TOP 1 p.SalaryType FROM t..Payroll AS p WHERE p.ID = @0);";
            nameCache = new NameCache<int, string>(this.connectionFactory, query);
        }


        public string GetName(int key)
        {
            return nameCache[key];
        }
    }
}
