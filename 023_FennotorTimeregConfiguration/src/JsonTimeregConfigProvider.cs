/*
 * Builds a TimeregConfig by reading up to two JSON files, machine-wide first and then per-user.
 * Each file that exists is merged over the result so far, and the merged object is converted at
 * the end. Files that do not exist are skipped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Text;

namespace Fennotor.Timereg.Configuration
{
    public class JsonTimeregConfigProvider : ITimeregConfigProvider
    {
        /// <summary>
        /// Order matters: a later file overrides an earlier one, so per-user values win over
        /// machine-wide ones.
        /// </summary>
        private static readonly string[] ConfigFiles =
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Fennotor", "WorkPlanV2", "config.json"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fennotor", "WorkPlanV2", "config.json"),
        };

        private readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Formatting = Formatting.Indented
        };

        /// <summary>
        /// Replace makes an array in a later file supersede the earlier array instead of being
        /// combined with it.
        /// </summary>
        private static readonly JsonMergeSettings JsonMergeSettings = new JsonMergeSettings {MergeArrayHandling = MergeArrayHandling.Replace};

        public TimeregConfig GetConfig()
        {
            JObject jsonObject = new JObject();

            foreach (string configFile in ConfigFiles)
            {
                if (File.Exists(configFile))
                {
                    JObject configObject = JObject.Parse(File.ReadAllText(configFile, Encoding.UTF8));
                    jsonObject.Merge(configObject, JsonMergeSettings);
                }
            }

            // With no files present, the empty object yields a TimeregConfig holding only its
            // property defaults.
            return jsonObject.ToObject<TimeregConfig>();
        }
    }
}
