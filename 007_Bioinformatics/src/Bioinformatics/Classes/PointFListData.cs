/*
 * Wraps a list of PointF values under a name and saves it as one element named after the item. The
 * element has a type attribute holding this class's full type name, and its text comes from
 * DataConverter.convertPointFList.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Bioinformatics
{
	public class PointFListData : MyData<List<PointF>>
	{
		public PointFListData()
		{
			type = typeof( PointFListData );
		}

		public PointFListData( List<PointF> value, string name )
		{
			type = typeof( PointFListData );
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

			node.InnerText = DataConverter.convertPointFList( value );

			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
