/*
 * Converts objects to and from XML strings with XmlSerializer; ImportDataItem and ManageDataItem
 * store SerializeToString output in Import_Data.Data.
 */
using System.Text;

using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Data.Common;
using System.IO;
using System.Xml;

namespace EvmeRio
{
	public static class StringsSerializationMethods
	{
		public static string SerializeToString(object obj)
		{
			XmlSerializer _xs = new XmlSerializer(obj.GetType());
			XmlWriterSettings _settings = new XmlWriterSettings();
			// Entitize writes line breaks inside text as character references, so they come back
			// unchanged when read.
			_settings.NewLineHandling = NewLineHandling.Entitize;

			StringWriter _sw = new StringWriter();

			using (XmlWriter _xtw = XmlWriter.Create(_sw, _settings))
			{
				_xs.Serialize(_xtw, obj);
				return _sw.ToString();
			}
		}
		public static T DeserializeFromString<T>(string xmlString)
		{

			// Null, empty or whitespace input returns default(T) instead of throwing.
			if (string.IsNullOrWhiteSpace(xmlString))
			{
				return default(T);
			}

			// The string is encoded as UTF-16 bytes, matching the utf-16 declaration that a
			// StringWriter-based write produces.
			using (MemoryStream _stm = new MemoryStream(Encoding.Unicode.GetBytes(xmlString)))
			{
				XmlSerializer _xs = new XmlSerializer(typeof(T));
				return (T)_xs.Deserialize(_stm);
			}
		}
	}
}
