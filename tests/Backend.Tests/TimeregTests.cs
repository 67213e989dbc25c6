/*
 * Covers two Timereg parts. TimeregTests needs no database: its static constructor points the
 * per-user folders at a fresh temp home and writes a config.json there, then the tests read the
 * config and check which log levels reach the log file. TimeregSqlTests uses the shared SQL
 * fixture to build a client with three activities, and checks the name and completion sources that
 * query them.
 */
using System;
using System.IO;
using System.Linq;
using Fennotor.Connections.Extensions;
using Fennotor.Timereg.Completion.IntelliCompleteSources;
using Fennotor.Timereg.Configuration;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Data.Extensions;
using Fennotor.Timereg.Data.NameSources;
using Fennotor.Timereg.Logging;
using Fennotor.Timereg.Logging.Log4Net;
using Fennotor.Timereg.Main.Factories;
using Fennotor.Timereg.UniInterop;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// No collection attribute, so these tests run without the SQL fixture.
    /// </summary>
    public class TimeregTests
    {
        // config.json (023) is read from the per-user folder, which Mono takes from XDG_CONFIG_HOME;
        // 070's log folder lies under XDG_DATA_HOME. Both are set before either class is first used.
        private static readonly string Home = Path.Combine(Path.GetTempPath(), "timereg-tests-" + Guid.NewGuid().ToString("N"));

        static TimeregTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            // GetFolderPath resolves from the variable just set, so config.json lands in the
            // folder that the config provider reads.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fennotor", "WorkPlanV2");
            Directory.CreateDirectory(folder);
            // Only verbosity is given; every other setting keeps its default, which the EnableLog
            // assertion relies on.
            File.WriteAllText(Path.Combine(folder, "config.json"), "{ \"verbosity\": \"Warn\" }");
        }

        [Fact]
        public void ConfigProvider_ReadsConfigJsonOverTheDefaults()
        {
            var config = new JsonTimeregConfigProvider().GetConfig();

            Assert.Equal(LogLevel.Warn, config.Verbosity);
            Assert.True(config.EnableLog);
        }

        [Fact]
        public void Log4NetLogger_WritesTheLogFileFromTheConfiguredLevelUp()
        {
            // The logger name given here appears in every log line, as in "WARN TimeregTests -
            // ...".
            var logger = new Log4NetLoggingProvider().GetLogger("TimeregTests");
            logger.Log(LogLevel.Info, "info message");
            logger.Log(LogLevel.Warn, "warn message");
            logger.Log(LogLevel.Error, "error message", new InvalidOperationException("the exception"));

            var logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Fennotor AS\\TimeregV3\\Logs");
            // Single requires exactly one .log file in the folder, which holds because the temp
            // home is new on each run.
            var log = File.ReadAllText(Directory.GetFiles(logFolder, "*.log").Single());
            // With verbosity Warn from config.json, Info is filtered out while Warn and Error are
            // written.
            Assert.DoesNotContain("info message", log);
            Assert.Contains("WARN TimeregTests - warn message", log);
            Assert.Contains("ERROR TimeregTests - error message", log);
            // The exception passed with the error is written to the log as well.
            Assert.Contains("the exception", log);
        }
    }

    [Collection("sql")]
    public class TimeregSqlTests
    {
        private readonly SqlServerFixture sql;

        public TimeregSqlTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        // A client of its own per test, with three hour activities; 071's factory over 075's login
        // info, as the Bootstrapper registers them.
        private ITimeregDbConnectionFactory CreateClientWithActivities(int clientNo)
        {
            var info = sql.CreateClient(clientNo, 2024);
            // The factory takes the connection info and a UniLoginInfo built from that same info.
            var connectionFactory = new TimeregDbConnectionFactory(info, new UniLoginInfo(info));
            using (var connection = connectionFactory.OpenConnection())
            {
                // 1307 has NotActive NULL, 1308 has 1 and 1309 has 0, so the sources can be
                // checked against active, inactive and unset flags.
                connection.ExecuteNonQuery("INSERT INTO t..Activities (ActivityID, ActivityName, NotActive) VALUES (@0, @1, NULL), (@2, @3, 1), (@4, @5, 0);",
                    1307, "Montering", 1308, "Demontering", 1309, "Reise");
            }
            return connectionFactory;
        }

        [Fact]
        public void HourActivityNameSource_AnswersFromTheDatabase()
        {
            var nameSource = new HourActivityNameSource(CreateClientWithActivities(1301));

            Assert.Equal("Montering", nameSource.GetName(1307));
            // An unknown activity number gives null rather than an exception.
            Assert.Null(nameSource.GetName(1399));
        }

        [Fact]
        public void HourActivityCompletionSource_FindsActiveActivitiesByNameOrNumber()
        {
            var completionSource = new HourActivityIntelliCompleteSource(CreateClientWithActivities(1302));

            // "ontering" matches both Montering and Demontering, but only 1307 is returned because
            // 1308 is not active; a NULL flag counts as active.
            Assert.Equal(new[] { "1307 Montering" }, completionSource.Query("ontering", 10).Select(i => i.Key + " " + i.Description));
            // A query of digits finds an activity by its number.
            Assert.Equal(new[] { "1309 Reise" }, completionSource.Query("1309", 10).Select(i => i.Key + " " + i.Description));
        }

        [Fact]
        public void OrderCompletionSource_FindsOpenOrders_AlsoOnesWithoutAComment()
        {
            var connectionFactory = CreateClientWithActivities(1303);
            using (var connection = connectionFactory.OpenConnection())
                connection.ExecuteNonQuery("INSERT INTO c..ORDRE (Ordrenr, Kommentarer, ms_avsluttet) VALUES (4711, NULL, 0), (4712, 'Kai', 0), (4713, 'Ferdig', 1);");

            // A NULL comment gives an empty description, hence "4711 " with a trailing space; the
            // closed order 4713 is left out; results are sorted because their order is not
            // asserted.
            Assert.Equal(new[] { "4711 ", "4712 Kai" }, new OrderIntelliCompleteSource(connectionFactory).Query("471", 10).Select(i => i.Key + " " + i.Description).OrderBy(s => s));
        }
    }
}
