/*
 * Maps group names to lists of file names and writes them as one element. That element holds a
 * Group element per key, and each Group has a Filename child per file, in list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
	public class GroupedFileNamesData : MyData<Dictionary<string, List<string>>>
	{
		public GroupedFileNamesData()
		{
			type = typeof( GroupedFileNamesData );
		}

		public GroupedFileNamesData( Dictionary<string, List<string>> value, string name )
		{
			type = typeof( GroupedFileNamesData );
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

			for ( int c = 0; c < value.Count; c++ )
			{
				XmlNode group = document.CreateElement( "Group" );
				// The key text is set before the Filename children are added, because assigning
				// InnerText afterwards would replace those children. Each Group therefore holds
				// the key text followed by its Filename elements.
				group.InnerText = this.value.ElementAt( c ).Key;
				for ( int c1 = 0; c1 < this.value.ElementAt( c ).Value.Count; c1++ )
				{
					XmlNode fileName = document.CreateElement( "Filename" );
					fileName.InnerText = this.value.ElementAt( c ).Value[ c1 ];
					group.AppendChild( fileName );
				}
				node.AppendChild( group );
			}
			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
