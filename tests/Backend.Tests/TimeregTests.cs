using System;
using System.IO;
using System.Linq;
using Fennotor.Timereg.Configuration;
using Fennotor.Timereg.Logging;
using Fennotor.Timereg.Logging.Log4Net;
using Xunit;

namespace Backend.Tests
{
    public class TimeregTests
    {
        // config.json (023) is read from the per-user folder, which Mono takes from XDG_CONFIG_HOME;
        // 070's log folder lies under XDG_DATA_HOME. Both are set before either class is first used.
        private static readonly string Home = Path.Combine(Path.GetTempPath(), "timereg-tests-" + Guid.NewGuid().ToString("N"));

        static TimeregTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fennotor", "WorkPlanV2");
            Directory.CreateDirectory(folder);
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
            var logger = new Log4NetLoggingProvider().GetLogger("TimeregTests");
            logger.Log(LogLevel.Info, "info message");
            logger.Log(LogLevel.Warn, "warn message");
            logger.Log(LogLevel.Error, "error message", new InvalidOperationException("the exception"));

            var logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Fennotor AS\\TimeregV3\\Logs");
            var log = File.ReadAllText(Directory.GetFiles(logFolder, "*.log").Single());
            Assert.DoesNotContain("info message", log);
            Assert.Contains("WARN TimeregTests - warn message", log);
            Assert.Contains("ERROR TimeregTests - error message", log);
            Assert.Contains("the exception", log);
        }
    }
}
