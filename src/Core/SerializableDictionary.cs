/*
 * Lets a dictionary travel through XmlSerializer. WriteXml writes one item element per pair,
 * holding the key and then the value, and each is written by an XmlSerializer built for its own
 * type. ReadXml reads that same layout back and adds the pairs in document order. The hidden
 * indexer returns default(TValue) for a missing key instead of throwing.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
	/// <summary>
	/// A Dictionary that XmlSerializer can write and read; its indexer gives the default for a
	/// missing key.
	/// </summary>
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		public new TValue this[TKey key]
		{
			// Only this hiding indexer forgives a missing key; code that holds the object as a
			// Dictionary<TKey, TValue> reaches the base indexer, which throws
			// KeyNotFoundException.
			get { return TryGetValue(key, out TValue value) ? value : default(TValue); }
			set { base[key] = value; }
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			bool isEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();
			// An empty element such as <Data /> has no end tag, so reading stops after its start
			// element.
			if (isEmpty)
			{
				return;
			}
			while (reader.MoveToContent() == XmlNodeType.Element)
			{
				reader.ReadStartElement("item");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				// Add throws on a repeated key, so XML that holds the same key twice fails to
				// load.
				Add(key, (TValue)valueSerializer.Deserialize(reader));
				reader.ReadEndElement();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			foreach (KeyValuePair<TKey, TValue> pair in this)
			{
				writer.WriteStartElement("item");
				keySerializer.Serialize(writer, pair.Key);
				valueSerializer.Serialize(writer, pair.Value);
				writer.WriteEndElement();
			}
		}
	}
}
