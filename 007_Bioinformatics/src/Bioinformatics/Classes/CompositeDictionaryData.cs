/*
 * Holds a dictionary from keys of type T to CompositeData groups and writes it as one element. Its
 * children are the groups' own trees, in the dictionary's enumeration order, and the keys
 * themselves are not written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
	public class CompositeDictionaryData<T, U> : MyData<Dictionary<T, CompositeData>>
	{
		#region Constructor
		public CompositeDictionaryData()
		{
			this.type = typeof( DictionaryData<T, CompositeData> );
		}

		public CompositeDictionaryData( Dictionary<T, CompositeData> data, string name )
		{
			this.type = typeof( DictionaryData<T, CompositeData> );
			this.name = name;
			this.value = data;
		}

		public CompositeDictionaryData( string name )
		{
			this.type = typeof( DictionaryData<T, U> );
			this.name = name;
			this.value = new Dictionary<T, CompositeData>();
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

			for ( int c = 0; c < value.Count; c++ )
			{
				// Each group saves through CompositeData's two-argument saveToXML, which builds
				// the group's whole subtree and appends it under node, so only the group names
				// tell the entries apart.
				this.value.ElementAt( c ).Value.saveToXML( document, node );
			}

			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
