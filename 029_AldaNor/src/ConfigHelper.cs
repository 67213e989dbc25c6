/*
 * Reads and rewrites the JSON configuration file kept in the machine-wide application data folder,
 * mapping camel-case JSON names to the properties. GetConfig supplies the service at startup.
 * EncryptPasswords is the command-line path that rewrites every server password in encrypted form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;

namespace AldaNor
{
    static class ConfigHelper
    {
        private static readonly string ConfigFile =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Fennotor", "cytedex.json");

        public static Config GetConfig()
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };

            try
            {
                // A missing file is rethrown with a message naming the path; other errors, such as
                // malformed JSON, pass through unchanged.
                return JsonConvert.DeserializeObject<Config>(File.ReadAllText(ConfigFile), settings);
            }
            catch(FileNotFoundException)
            {
                throw new Exception($"Configuration file '{ConfigFile}' not found. Create one and try again.");
            }
        }

        public static void EncryptPasswords()
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };

            try
            {
                var config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(ConfigFile), settings);
                foreach(var server in config.Servers)
                {
                    // Decrypting and then re-encrypting turns both plain and already encrypted
                    // entries into the aes256 form.
                    var password = server.GetDecryptedPassword();
                    server.SetPassword(password);
                }

                // File.Create truncates the existing file, and the configuration is then written
                // back indented.
                using (var stream = File.Create(ConfigFile))
                using (var sw = new StreamWriter(stream))
                using (var jw = new JsonTextWriter(sw) { Formatting = Formatting.Indented })
                {
                    var serializer = JsonSerializer.Create(settings);
                    serializer.Serialize(jw, config);
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception($"Configuration file '{ConfigFile}' not found. Create one and try again.");
            }
        }
    }
}
