/*
 * Configures log4net once per process from the JSON-based timereg settings and hands out loggers
 * that write through that setup. The static constructor builds an optional debugger appender and
 * an optional file appender, each attached through BasicConfigurator, before GetLogger can return
 * any logger.
 */
using log4net.Appender;
using log4net.Config;
using log4net.Filter;
using log4net.Layout;
using Fennotor.Timereg.Configuration;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Level = log4net.Core.Level;
using log4net;

namespace Fennotor.Timereg.Logging.Log4Net
{
    public class Log4NetLoggingProvider : ILoggingProvider
    {
        // See: https://logging.apache.org/log4net/release/manual/configuration.html

        private static readonly ITimeregConfigProvider TimeregConfigProvider;
        private static readonly TimeregConfig Config;

        static Log4NetLoggingProvider()
        {
            TimeregConfigProvider = new JsonTimeregConfigProvider();
            Config = TimeregConfigProvider.GetConfig();

            // The timestamp down to the second plus the process id keeps two instances started in
            // the same second from sharing one file.
            var fileName = $"{DateTime.Now:yyyy-MM-dd HH-mm-ss} ({Process.GetCurrentProcess().Id}).log";
            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Fennotor AS\\TimeregV3\\Logs");

            // This runs even when file logging is disabled, and an existing folder is left as it
            // is.
            Directory.CreateDirectory(folderPath);

            if (Debugger.IsAttached)
            {
                var debugAppender = new DebugAppender();

                debugAppender.Layout = new PatternLayout("[%thread] %level - %message%newline%exception");
                debugAppender.ActivateOptions();

                BasicConfigurator.Configure(debugAppender);
            }

            if (Config.EnableLog)
            {
                var fileAppender = new FileAppender
                {
                    AppendToFile = true,
                    Encoding = Encoding.UTF8,
                    File = Path.Combine(folderPath, fileName)
                };

                fileAppender.Layout = new PatternLayout("%date [%thread] %level %logger - %message%newline%exception");
                // Only events at or above the configured Verbosity reach the file; with Verbosity
                // Warn, Info and Debug are filtered out while Warn, Error and Fatal pass.
                fileAppender.AddFilter(new LevelRangeFilter { LevelMax = Level.Off, LevelMin = LogLevelToLog4NetLevel(Config.Verbosity) });
                fileAppender.ActivateOptions();

                BasicConfigurator.Configure(fileAppender);
            }
            log4net.LogManager.GetLogger(typeof(Log4NetLogger)).Info("Logger initialized.");
        }

        public ILogger GetLogger(string name) => new Log4NetLogger(name);

        /// <summary>
        /// An unknown level throws here, inside the static constructor, so the provider type fails
        /// to initialize.
        /// </summary>
        private static Level LogLevelToLog4NetLevel(LogLevel logLevel)
        {
            return logLevel switch
            {
                LogLevel.Fatal => Level.Fatal,
                LogLevel.Error => Level.Error,
                LogLevel.Warn => Level.Warn,
                LogLevel.Info => Level.Info,
                LogLevel.Debug => Level.Debug,
                _ => throw new Exception($"Unsupported log level: {logLevel}")
            };
        }
    }
}
