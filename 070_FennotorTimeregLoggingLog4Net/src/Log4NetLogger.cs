/*
 * Adapts the application's ILogger interface to log4net: each instance wraps one named log4net
 * logger and forwards every call to the log4net method of matching severity.
 */
using log4net;
using System;

namespace Fennotor.Timereg.Logging.Log4Net
{
    public class Log4NetLogger : ILogger
    {
        private readonly ILog log;

        public Log4NetLogger(string name) => log = LogManager.GetLogger(name);

        public void Log(LogLevel level, string message, Exception exception)
        {
            // A level outside the five cases matches nothing, so the message is dropped without
            // error.
            switch (level)
            {
                case LogLevel.Fatal:
                    log.Fatal(message, exception);
                    break;
                case LogLevel.Error:
                    log.Error(message, exception);
                    break;
                case LogLevel.Warn:
                    log.Warn(message, exception);
                    break;
                case LogLevel.Info:
                    log.Info(message, exception);
                    break;
                case LogLevel.Debug:
                    log.Debug(message, exception);
                    break;
            }
        }
    }
}
