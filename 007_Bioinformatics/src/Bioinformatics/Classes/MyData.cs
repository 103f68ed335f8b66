/*
 * Gives every data item a typed value and builds trees of them, in which CompositeData holds an
 * ordered list of child items that may themselves be CompositeData. Items are found and replaced
 * by name. saveToXML walks the tree depth first, making an element for each nested group and
 * letting each leaf item write its own element into the current parent.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace Bioinformatics
{
	public class MyData<T> : AbstractData
	{
		#region Properties
		public T value { get; set; }
		#endregion

	}
	public class CompositeData : MyData<List<AbstractData>>
	{
		public CompositeData( string name )
		{
			this.name = name;
			value = new List<AbstractData>();
			type = typeof( CompositeData );
		}

		public CompositeData( List<AbstractData> data, string name )
		{
			value = new List<AbstractData>();
			value.AddRange( data );
			this.name = name;
			type = typeof( CompositeData );
		}

		#region Methods

		public void addData( AbstractData component )
		{
			value.Add( component );
		}

		/// <summary>
		/// Returns the first child whose name equals dataName, or null when none matches.
		/// </summary>
		public AbstractData getComponent( string dataName )
		{
			for ( int c = 0; c < value.Count; c++ )
			{
				if ( value.ElementAt( c ).name == dataName )
				{
					return value.ElementAt(c);
				}
			}
			return null;
		}

		public void setComponent( string dataName, AbstractData data )
		{
			// Removes every child with this name, stepping c back after each removal so that the
			// entry shifted into slot c is not skipped. It then appends data at the end, so for
			// [a, b, a], setting a leaves [b, data].
			for ( int c = 0; c < value.Count; c++ )
			{
				if ( value.ElementAt( c ).name == dataName )
				{
					value.RemoveAt( c );
					c--;
				}
			}
			value.Add( data );
		}

		public void removeData( AbstractData component )
		{
			value.Remove( component );
		}

		public void loadFromXML( XmlDocument document, XmlNode root ) 
		{	
			foreach ( XmlNode node in document.DocumentElement.ChildNodes )
			{
				string dataName = node.InnerText;
			}
		}

		public void saveToXML( XmlDocument document, XmlNode root ) 
		{
			XmlNode node = document.CreateElement( name );
			Dictionary<XmlNode, XmlNode> hierarchy = new Dictionary<XmlNode, XmlNode>();
			hierarchy.Add( root, node );
			processDocument( this, document, node, hierarchy );
			root.AppendChild( node );
		}

		private void processDocument(
			CompositeData currentData, XmlDocument document, XmlNode root, Dictionary<XmlNode, XmlNode> hierarchy )
		{
			// Children are written in list order. A nested group's element is appended only after
			// its recursion finishes, which still places it ahead of later siblings.
			for ( int c = 0; c < currentData.value.Count; c++ )
			{
				// If is not the ending node.
				if( currentData.value.ElementAt( c ) is CompositeData )
				{
					XmlNode node = document.CreateElement( currentData.value.ElementAt( c ).name );
					// Create the attribute type.
					XmlAttribute att = document.CreateAttribute( "type" ); 
					att.InnerText = type.ToString();
					node.Attributes.Append( att );
					hierarchy.Add( node, root );
					// Go deeper in the tree.
					processDocument( ( CompositeData )currentData.value.ElementAt( c ), document, node, hierarchy );
					// Attach the child to the parent.
					root.AppendChild( node );
				}
				else // If is the ending node, then process the element. 
				{
					XmlNode createdNode = null;
					( currentData.value.ElementAt( c ) ).saveToXML( document, root, out createdNode );			
				}
			}
		}

		#endregion

	}
}
