/*
 * Wraps a Color under a name and saves it as a single XML element named after the item. The
 * element is tagged with this class's full type name, and its text is produced by
 * DataConverter.convertColor.
 */
using System.Drawing;
using System.Xml;

namespace Bioinformatics
{
	public class ColorData : MyData<Color>
	{
		public ColorData()
		{
			type = typeof( ColorData );
		}

		public ColorData( Color value, string name )
		{
			type = typeof( ColorData );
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

			node.InnerText = DataConverter.convertColor( value );

			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
