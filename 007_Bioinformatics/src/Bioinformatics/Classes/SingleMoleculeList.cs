/*
 * Wraps a list of molecules under a name. Saving writes one element per molecule, each named
 * "molecule", through SingleMoleculeData directly under the root the caller passes in. The list's
 * own element is only created with its type attribute and is returned through createdNode.
 */
using System.Collections.Generic;
using System.Xml;
using DataStructure.Data_Objects;

namespace Bioinformatics
{
	public class SingleMoleculeList : MyData<List<SingleMolecule>>
	{
		public SingleMoleculeList()
		{
			type = typeof( SingleMoleculeList );
		}

		public SingleMoleculeList( List<SingleMolecule> value, string name )
		{
			type = typeof( SingleMoleculeList );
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

			XmlNode tempNode = null;
			for ( int i = 0; i < value.Count; i++ )
			{
				SingleMoleculeData sm = new SingleMoleculeData( value[ i ], "molecule" );
				sm.saveToXML( document, root, out tempNode );
			}

			createdNode = node;
		}
		#endregion
	}
}
