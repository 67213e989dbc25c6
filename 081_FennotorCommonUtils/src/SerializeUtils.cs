using System.IO;
using System.Xml.Serialization;

namespace Fennotor.Common.Utils
{
    /// <summary>
    /// XML text for objects that XmlSerializer can handle; the settings and command-line
    /// arguments of the parts are stored and passed this way.
    /// </summary>
    public static class SerializeUtils
    {
        public static string ToXmlString<T>(this T obj)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// A null or empty text gives default(T), as for a setting that was never stored; text
        /// that is not XML of T throws.
        /// </summary>
        public static T FromXmlString<T>(this string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
