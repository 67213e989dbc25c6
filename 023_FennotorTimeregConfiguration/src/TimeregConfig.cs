/*
 * Holds the logging settings; without file values, logging is on at Info verbosity.
 */
using Fennotor.Timereg.Logging;

namespace Fennotor.Timereg.Configuration
{
    public class TimeregConfig
    {
        public bool EnableLog { get; set; } = true;
        public LogLevel Verbosity { get; set; } = LogLevel.Info;
    }
}
