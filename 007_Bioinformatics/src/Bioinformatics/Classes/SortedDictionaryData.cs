/*
 * Wraps a SortedDictionary and writes it as one element with an element child per entry. Each
 * entry holds a key child and a value child whose text comes from DataConverter.convert and whose
 * type attribute names T or U. Entries come out in the dictionary's key order, because ElementAt
 * follows the sorted enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DataStructure.Data_Objects;

namespace Bioinformatics
{
	public class SortedDictionaryData<T, U> : MyData<SortedDictionary<T, U>>
	{
		#region Constructor

		public SortedDictionaryData()
		{
			type = typeof( SortedDictionary<T, U> );
		}

		public SortedDictionaryData( SortedDictionary<T, U> data, string name )
		{
			type = typeof( SortedDictionary<T, U> );
			this.name = name;
			this.value = data;
		}

		public SortedDictionaryData( string name )
		{
			type = typeof( SortedDictionary<T, U> );
			this.name = name;
			this.value = new SortedDictionary<T, U>();
		}
		#endregion

		#region XML
		public override void saveToXML( XmlDocument document, XmlNode root, out XmlNode createdNode )
		{
			XmlNode node = document.CreateElement( name );
			// Create the attribute type.
			XmlAttribute att = document.CreateAttribute( "type" );
			att.InnerText = typeof( DictionaryData<T, U> ).ToString();
			node.Attributes.Append( att );

			for ( int j = 0; j < value.Count; j++ )
			{
				// Example: for SortedDictionary<string, int>, each entry holds a key typed
				// System.String and a value typed System.Int32, while the outer type attribute
				// reads Bioinformatics.DictionaryData`2[System.String,System.Int32].
				XmlNode elementNode = document.CreateElement( "element" );
				XmlNode keyNode = document.CreateElement( "key" );
				XmlAttribute att2 = document.CreateAttribute( "type" );
				att2.InnerText = typeof( T ).ToString();
				keyNode.InnerText =
					DataConverter.convert( this.value.ElementAt( j ).Key, typeof( T ).ToString() );
				keyNode.Attributes.Append( att2 );
				XmlNode valueNode = document.CreateElement( "value" );
				// A separate attribute object is created for the value node instead of reusing the
				// one already attached to the key node.
				att2 = document.CreateAttribute( "type" );
				att2.InnerText = typeof( U ).ToString();
				valueNode.InnerText =
					DataConverter.convert( this.value.ElementAt( j ).Value, typeof( U ).ToString() );
				valueNode.Attributes.Append( att2 );

				elementNode.AppendChild( keyNode );
				elementNode.AppendChild( valueNode );

				node.AppendChild( elementNode );
			}
			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
