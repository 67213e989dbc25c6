/*
 * Loads every row of the settings table into memory once, when the repository is constructed. Get
 * answers only from that cache. Set updates the cache and then writes the row back to the
 * database.
 */
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Text;

namespace Fennotor.Timereg.Main.CoreServices
{
    class DbSettingsRepository : ISettingsRepository
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        /// <summary>
        /// Holds null both for a NULL Value column and, through Get, for a name that is absent, so
        /// callers cannot tell the two apart.
        /// </summary>
        private readonly Dictionary<string, string> settings;

        public DbSettingsRepository(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;

            Dictionary<string, string> settings = new Dictionary<string, string>();
            using (var connection = connectionFactory.OpenConnection())
            using (var reader = connection.ExecuteReader("SELECT Name, Value FROM t.[WorkPlan].[Settings];"))
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    var value = reader[1];
                    // Dictionary.Add throws if two rows share a Name, which aborts construction.
                    settings.Add(name, value == DBNull.Value ? null : value.ToString());
                }
            }
            this.settings = settings;
        }

        public string Get(string name)
        {
            if (!settings.ContainsKey(name)) return null;
            return settings[name];
        }

        public void Set(string name, string value)
        {
            // UPDATE first, then INSERT only if no row matched. @0 is the name and @1 is the
            // value, matching the argument order below.
            string sql = @"UPDATE t.[WorkPlan].[Settings] SET [Value] = @1 WHERE Name = @0;
IF @@ROWCOUNT < 1 INSERT INTO t.[WorkPlan].[Settings] ([Name], [Value]) VALUES (@0, @1);";

            // The cache changes before the database write. If the write throws, the cache still
            // holds the new value.
            this.settings[name] = value;
            using (var connection = this.connectionFactory.OpenConnection())
                connection.ExecuteNonQuery(sql, name, value);
        }
    }
}
