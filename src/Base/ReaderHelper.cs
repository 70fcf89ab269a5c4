/*
 * Round-trips an object through an XML file with an XmlSerializer for T; each stream closes even
 * when serialization throws.
 */
using System.IO;
using System.Xml.Serialization;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Saves and loads an object as XML.
	/// </summary>
	public static class ReaderHelper
	{
		public static void Serialize<T>(string filename, T obj)
		{
			// File.Create truncates any existing file of that name.
			using (FileStream stream = File.Create(filename))
			{
				new XmlSerializer(typeof(T)).Serialize(stream, obj);
			}
		}

		public static T Deserialize<T>(string filename)
		{
			using (FileStream stream = File.OpenRead(filename))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}
	}
}
