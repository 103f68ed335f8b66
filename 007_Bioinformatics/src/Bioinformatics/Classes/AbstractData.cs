/*
 * Base type for named data items that can write themselves as XML elements under a parent node.
 */
using System.Xml;

namespace Bioinformatics
{
	public abstract class AbstractData
	{
		#region Properties

		public System.Type type { get; set; }

		public string name { get; set; }

		#endregion

		public virtual void saveToXML( XmlDocument document, XmlNode root, out XmlNode refNode )
		{
			refNode = null;
		}
	}
}
