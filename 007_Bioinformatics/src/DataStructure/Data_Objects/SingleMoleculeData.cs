/*
 * Writes one molecule as an element named after this item, with coordinate and intensity children.
 * Each child carries a type attribute naming PointData or DoubleData, and its text comes from
 * DataConverter, so the stored molecule must be set before saving. The item's own type property
 * holds SingleMolecule rather than this class.
 */
using System.Linq;
using Bioinformatics;
using System.Xml;
using DataStructure.Data_Objects;

namespace DataStructure.Data_Objects
{
	public class SingleMoleculeData : MyData<SingleMolecule>
	{
		#region Constructor
		public SingleMoleculeData()
		{
			type = typeof( SingleMolecule );
		}

		public SingleMoleculeData( SingleMolecule value, string name )
		{
			type = typeof( SingleMolecule );
			this.name = name;
			this.value = value;
		}
		#endregion

		#region XML
		public override void saveToXML( XmlDocument document, XmlNode root, out XmlNode createdNode )
		{
			XmlNode node = document.CreateElement( name );
			// Create the attribute type.
			XmlAttribute att = document.CreateAttribute( "type" );
			att.InnerText = type.ToString();
			node.Attributes.Append( att );

			// Create two children for the moleucle: coordinate and intensity.
			XmlNode coordinate = document.CreateElement( "coordinate" );
			// att is reassigned to a new attribute for each child, since the first one already
			// belongs to the molecule element.
			att = document.CreateAttribute( "type" );
			att.InnerText = typeof( PointData ).ToString();
			coordinate.Attributes.Append( att );
			coordinate.InnerText = DataConverter.convertPoint( value.coordinate );

			XmlNode intensity = document.CreateElement( "intensity" );
			att = document.CreateAttribute( "type" );
			att.InnerText = typeof( DoubleData ).ToString();
			intensity.Attributes.Append( att );
			intensity.InnerText = DataConverter.convertDouble( value.intensity );

			node.AppendChild( coordinate );
			node.AppendChild( intensity );

			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
