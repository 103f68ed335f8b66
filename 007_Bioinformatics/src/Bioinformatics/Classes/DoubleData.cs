using System;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
    /// <summary>
    /// Class for double value data which has name and value
    /// </summary>
    public class DoubleData : MyData<Double>
    {
        /// <summary>
        /// Constructor for Double Data class. Default value is 0
        /// </summary>
        public DoubleData()
        {
            this.type = typeof(DoubleData);
        }

        /// <summary>
        /// Constructor for Double Data. Value is param value
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="name">Name</param>
        public DoubleData(double value, string name)
        {
            this.type = typeof(DoubleData);
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Writes one element named after this.name, which must be a valid XML element name, with
        /// the text from DataConverter.convertDouble.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode nodeElement = document.CreateElement(this.name);
            XmlAttribute attribute = document.CreateAttribute("type");
            // Both constructors set type to DoubleData, so the attribute always names this class.
            attribute.InnerText = type.ToString();
            nodeElement.Attributes.Append(attribute);
            nodeElement.InnerText = DataConverter.convertDouble(value);
            root.AppendChild(nodeElement);
            createdNode = nodeElement;
        }
 
    }
}
