/*
 * Wraps a bitmap under a name and writes it as one XML element. The element's attributes carry the
 * type name and pixel size, and its text comes from DataConverter.convertBitmap.
 */
using System.Xml;
using System.Drawing;

namespace Bioinformatics
{
	public class BitmapData : MyData<Bitmap>
	{
		public BitmapData()
		{
			type = typeof( BitmapData );
		}

		public BitmapData( Bitmap value, string name )
		{
			type = typeof( BitmapData );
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

			// Create the attribute width.
			XmlAttribute att2 = document.CreateAttribute( "width" );
			// A null bitmap still gets the width and heigth attributes, but their text is left
			// empty.
			if ( value != null )
			{
				att2.InnerText = value.Width.ToString();
			}
			node.Attributes.Append( att2 );

			// Create the attribute height.
			XmlAttribute att3 = document.CreateAttribute( "heigth" );
			if ( value != null )
			{
				att3.InnerText = value.Height.ToString();
			}
			node.Attributes.Append( att3 );

			node.InnerText = DataConverter.convertBitmap( value );

			// The element is attached only after its attributes and text are set, and createdNode
			// lets callers add children to it.
			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
