/*
 * Maps each cell to the molecules found in it and writes one element that holds, for each cell,
 * the output of CellData followed by that cell's molecules. The type property holds the dictionary
 * type itself rather than this class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DataStructure.Data_Objects;

namespace Bioinformatics
{
	public class SingleMoleculeToCellData : MyData<Dictionary<Cell, List<SingleMolecule>>>
	{
		#region Constructor
		public SingleMoleculeToCellData()
		{
			type = typeof( Dictionary<Cell, List<SingleMolecule>> );
		}

		public SingleMoleculeToCellData( Dictionary<Cell, List<SingleMolecule>> value, string name )
		{
			type = typeof( Dictionary<Cell, List<SingleMolecule>> );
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

			for ( int i = 0; i < value.Count; i++ )
			{
				CellData cl = new CellData( this.value.ElementAt( i ).Key, "cell" );

				XmlNode tempNode = null;
				// The node that CellData reports as created becomes the parent for
				// SingleMoleculeList, so each cell's molecule elements are written beneath it.
				// tempNode is then reused for the list's own output.
				cl.saveToXML( document, node, out tempNode );
				SingleMoleculeList smList = new SingleMoleculeList( this.value.ElementAt( i ).Value, "molecule" );
				smList.saveToXML( document, tempNode, out tempNode );
			}
			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
