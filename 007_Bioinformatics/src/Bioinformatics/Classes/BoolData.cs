/*
 * Wraps a boolean under a name and writes it as one element named after the item. The element has
 * a type attribute holding this class's full type name, and its text is DataConverter's text for
 * the value.
 */
using System.Xml;

namespace Bioinformatics
{
	public class BoolData : MyData<bool>
	{
		public BoolData()
		{
			type = typeof( BoolData );
		}

		public BoolData( bool value, string name )
		{
			type = typeof( BoolData );
			this.name = name;
			this.value = value;
		}

		#region XML
		public override void saveToXML( XmlDocument document, XmlNode root, out XmlNode createdNode )
		{
			XmlNode node = document.CreateElement( name );
			// Create the attribute type.
			XmlAttribute att = document.CreateAttribute( "type" );
			att.InnerText = type.ToString();
			node.Attributes.Append( att );

			node.InnerText = DataConverter.convertBool( this.value );

			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
