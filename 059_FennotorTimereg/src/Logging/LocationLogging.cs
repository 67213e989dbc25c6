/*
 * A provider returns loggers by name; each log call takes a level, a message and an optional
 * exception.
 */
using System;

namespace Fennotor.Timereg.Logging
{
    public interface ILogger
    {
        void Log(LogLevel level, string message, Exception exception = null);
    }

    public interface ILoggingProvider
    {
        ILogger GetLogger(string name);
    }

    /// <summary>
    /// Lower values mean more severe levels.
    /// </summary>
    public enum LogLevel
    {
        Fatal = 0,
        Error = 100,
        Warn = 200,
        Info = 300,
        Debug = 999,
        Test = 1000,
    }
}
