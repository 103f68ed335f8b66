/*
 * Stores a named Int32 and writes it as one XML element, whose type attribute holds IntegerData's
 * type name and whose text comes from DataConverter.convertInteger.
 */
using System;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
    public class IntegerData : MyData<Int32>
    {
        /// <summary>
        /// Constructor for Integer Data. Default value is 0
        /// </summary>
        public IntegerData()
        {
            this.type = typeof(IntegerData);
        }

        /// <summary>
        /// Constructor for Integer Data. Value is param value
        /// </summary>
        public IntegerData(int value, string name)
        {
            this.type = typeof(IntegerData);
            this.name = name;
            this.value = value;
        }

        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode nodeElement = document.CreateElement(this.name);
            // The type attribute is the node's first attribute, which the loader reads through
            // Attributes[0] to decide how to rebuild the node.
            XmlAttribute attribute = document.CreateAttribute("type");
            attribute.InnerText = type.ToString();
            nodeElement.Attributes.Append(attribute);
            nodeElement.InnerText = DataConverter.convertInteger(this.value);
            root.AppendChild(nodeElement);
            createdNode = nodeElement;
        }

    }
}
