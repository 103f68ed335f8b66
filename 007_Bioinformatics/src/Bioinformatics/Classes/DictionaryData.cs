/*
 * Holds a named dictionary of T keys and U values and writes it into an XmlDocument. Each
 * constructor sets type to the closed generic type, and its string form becomes the type attribute
 * on save. saveToXML turns each entry into an element child holding key and value nodes, each
 * tagged with its own type name and filled by DataConverter.convert, then appends the node to root
 * and returns it through createdNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
    /// <summary>
    /// Class to store Dictionary object. It is generic over key and value types. Every object has Type and Dictionary is for storing Dictionary object.
    /// </summary>
    /// <typeparam name="T">Key Type</typeparam>
    /// <typeparam name="U">Value Type</typeparam>
    public class DictionaryData<T, U> : MyData<Dictionary<T, U>>
    {
        private string p;

        /// <summary>
        /// Dictionary Data constructor. Default value is null
        /// </summary>
        public DictionaryData()
        {
            this.type = typeof(DictionaryData<T,U>);
        }

        public DictionaryData(Dictionary<T,U> data, string name)
        {
            this.type = typeof(DictionaryData<T, U>);
            this.name = name;
            this.value = data;
        }

        /// <summary>
        /// Starts with an empty dictionary, so saving writes a node with no element children.
        /// </summary>
        public DictionaryData(string name)
        {
            this.type = typeof(DictionaryData<T, U>);
            this.name = name;
            this.value = new Dictionary<T,U>();
        }

        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode nodeElement = document.CreateElement(this.name);
            XmlAttribute attribute = document.CreateAttribute("type");
            attribute.InnerText = typeof(DictionaryData<T,U>).ToString();
            nodeElement.Attributes.Append(attribute);
            // Entries are read by position through ElementAt, so they are written in the
            // dictionary's enumeration order.
            for (int i = 0; i < value.Count; i++)
            {
                XmlNode elementNode = document.CreateElement("element");


                XmlNode keyNode = document.CreateElement("key");
                XmlAttribute attributeKey = document.CreateAttribute("type");
                // typeof(T).ToString() gives the full type name, for example System.Int32 for int,
                // and the same string is passed to DataConverter.convert with the key.
                attributeKey.InnerText = typeof(T).ToString();
                keyNode.InnerText = DataConverter.convert(value.ElementAt(i).Key,typeof(T).ToString());
                keyNode.Attributes.Append(attributeKey);


                XmlNode valueNode = document.CreateElement("value");
                XmlAttribute attributeValue = document.CreateAttribute("type");
                attributeValue.InnerText = typeof(U).ToString();
                valueNode.InnerText = DataConverter.convert(value.ElementAt(i).Value, typeof(U).ToString());
                valueNode.Attributes.Append(attributeValue);

                elementNode.AppendChild(keyNode);
                elementNode.AppendChild(valueNode);

                nodeElement.AppendChild(elementNode);
            }
            root.AppendChild(nodeElement);
            createdNode = nodeElement;
        }
    }
}
