using System;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
    /// <summary>
    /// Class for string value data which has name and value
    /// </summary>
    public class StringData : MyData<String>
    {
        /// <summary>
        /// name stays unassigned here, and saveToXML uses it as the element name, so set it before
        /// saving.
        /// </summary>
        public StringData()
        {
            this.type = typeof(StringData);
        }

        /// <summary>
        /// Constructor for String Data. Value is param value
        /// </summary>
        public StringData(string value, string name)
        {
            this.name = name;
            this.type = typeof(StringData);
            this.value = value;
        }

        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode nodeElement = document.CreateElement(this.name);
            XmlAttribute attribute = document.CreateAttribute("type");
            // Both constructors set type to StringData.
            attribute.InnerText = type.ToString();
            nodeElement.Attributes.Append(attribute);
            nodeElement.InnerText = DataConverter.convertString(value);
            root.AppendChild(nodeElement);
            createdNode = nodeElement;
        }

    }
}
