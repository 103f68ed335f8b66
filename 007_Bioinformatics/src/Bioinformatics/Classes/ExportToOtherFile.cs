using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.IO.Compression;

namespace Bioinformatics
{
    /// <summary>
    /// Document Class is for storing xml file path and data for export procces when main program call Finish method
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Path of export XML File
        /// </summary>
        public String filename { get; set; }

        /// <summary>
        /// Data for export
        /// </summary>
        public CompositeData data { get; set; }

        /// <summary>
        /// Constructor for Document class
        /// </summary>
        /// <param name="filename">Filename of XML file</param>
        public Document(String filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// Setter for data which will be exported
        /// </summary>
        /// <param name="data">CompositeData object for export</param>
        public void setData(CompositeData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Method for Finish. Creating XML file structure with all data.
        /// </summary>
        public void saveToXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode bioinformaticsData = doc.CreateElement("BioinformaticsData");
            // data must be set through setData first; its content is nested under a single
            // BioinformaticsData root element.
            data.saveToXML(doc, bioinformaticsData);
            doc.AppendChild(bioinformaticsData);
            // The plain XML is written first and then compressed from disk into a sibling .gz
            // file.
            doc.Save(filename);
            FileInfo fileInfo = new FileInfo(filename);
            bool compressed = false;
            using (FileStream originalFileStream = fileInfo.OpenRead())
            {
                // A hidden file or a name that already ends in .gz is left uncompressed, and the
                // plain XML file stays.
                if (((File.GetAttributes(fileInfo.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden) & fileInfo.Extension != ".gz")
                {
                    string temp_filename = fileInfo.FullName;
                    // Replace strips every ".xml" in the full path, not only the extension, e.g.
                    // "run.xml" becomes "run" and then "run.gz".
                    temp_filename = temp_filename.Replace(".xml", "");
                    using (FileStream compressedFileStream = File.Create(temp_filename + ".gz"))
                    {
                        using (GZipStream compressionStream = new GZipStream(compressedFileStream,
                           CompressionMode.Compress))
                        {
                                originalFileStream.CopyTo(compressionStream);
                                compressed = true;
                        }
                    }
                }
                    
            }
            // The delete runs only after the read stream is closed, since the plain file is still
            // open inside the using block.
            if (compressed)
                File.Delete(filename);
        }

        /// <summary>
        /// Load XML document and converts XML data to CompositeData structure
        /// </summary>
        /// <param name="filename">Path of the compressed XML file</param>
        /// <returns>Loaded CompositeData structure</returns>
        public CompositeData loadFromXML(String filename)
        {
            XmlDocument doc = new XmlDocument();
            // The file must be gzip-compressed; a plain XML file fails at the decompression
            // stream.
            using (GZipStream decompressionStream = new GZipStream(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read), CompressionMode.Decompress))
            using (XmlReader reader = XmlReader.Create(decompressionStream))
            {
                doc.Load(reader);
            }

            XmlNode bioinformaticsData = doc.SelectSingleNode("BioinformaticsData");
            // Only the first child of the root is read; further siblings are ignored.
            XmlNode dataObject = bioinformaticsData.ChildNodes[0];
            CompositeData newDataObject = new CompositeData(dataObject.Name);
            processXML(dataObject, newDataObject);
            data = newDataObject;

            return data;
        }

        /// <summary>
        /// Private method for recurse examining structure of XML file content. 
        /// </summary>
        /// <param name="dataObject">XMLNode structure to convert to CompositeData</param>
        /// <param name="newDataObject">Parent object</param>
        private void processXML(XmlNode dataObject, CompositeData newDataObject)
        {
            foreach (XmlNode node in dataObject.ChildNodes)
            {
                // The first attribute of every child has to be the type name, which the saveToXML
                // methods write as the first attribute.
                if (node.Attributes[0].InnerText.Equals("Bioinformatics.CompositeData"))
                {
                    CompositeData childDataObject = new CompositeData(node.Name);
                    processXML(node, childDataObject);
                    newDataObject.addData(childDataObject);

                } else
                {
                    // A type name with no match in DataConverter gives null, which is passed to
                    // addData as it is.
                    AbstractData element = DataConverter.convertAbstractData(node.Attributes[0].InnerText, node, node.Name);
                    newDataObject.addData(element);
                }
            }
        }

    }
}
