/*
 * Deserialized settings: the server list and a polling interval in seconds, which defaults to 30.
 */
using System.Collections.Generic;

namespace AldaNor
{
    public class Config
    {
        public List<ServerConfig> Servers { get; set; }

        public int Interval { get; set; } = 30;
    }
}
