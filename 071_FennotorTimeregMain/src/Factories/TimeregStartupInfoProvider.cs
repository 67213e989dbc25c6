/*
 * Hands out a copy of the startup info, made by a JSON round trip. Callers can change what they
 * receive without altering the instance held by the provider.
 */
using Fennotor.Timereg;
using Newtonsoft.Json;

namespace Fennotor.Timereg.Main.Factories
{
    public class TimeregStartupInfoProvider : ITimeregStartupInfoProvider
    {
        private readonly TimeregStartupInfo startupInfo;

        public TimeregStartupInfoProvider(TimeregStartupInfo startupInfo)
        {
            this.startupInfo = startupInfo;
        }

        public TimeregStartupInfo GetStartupInfo()
        {
            // Return a copy made by a JSON round trip
            string json = JsonConvert.SerializeObject(startupInfo);
            // Only members that Json.NET serializes by default reach the copy.
            var i = JsonConvert.DeserializeObject<TimeregStartupInfo>(json);

            return i;
        }
    }
}
