/*
 * Converts objects to and from XML text with XmlSerializer; this is the format AddToImportData
 * stores in the Data column.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EvmeRio
{
    public static class StringsSerializationMethods
    {
        /// <summary>
        /// Serialize the object and return as string
        /// </summary>
        public static string SerializeToString(object obj)
        {
            // The serializer is built from the runtime type, so a subclass serializes its own
            // members. A null obj throws here.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            // Writes newlines inside text as character entities, so they survive being read back.
            xmlWriterSettings.NewLineHandling = NewLineHandling.Entitize;
            using (StringWriter str = new StringWriter())
            using (XmlWriter xwriter = XmlWriter.Create(str, xmlWriterSettings))
            {
                serializer.Serialize(xwriter, obj);
                return str.ToString();
            }

        }

        /// <summary>
        /// Deserialize from xml string to Object 
        /// </summary>
        public static T DeserializeFromString<T>(string xmlString)
        {
            // Null or whitespace-only input returns default(T), for example null when T is a
            // class.
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                return default(T);
            }

            // A StringWriter reports UTF-16, so SerializeToString declares utf-16; encoding with
            // Encoding.Unicode produces bytes that match that declaration.
            using (MemoryStream memStream = new MemoryStream(Encoding.Unicode.GetBytes(xmlString)))
            {
                var serializer = new XmlSerializer(typeof(T));
                var result = (T)serializer.Deserialize(memStream);
                return result;
            }
        }
    }
}
