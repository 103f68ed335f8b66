/*
 * Wraps several kinds of value as named MyData objects that write themselves into an XmlDocument:
 * double grids, number, string and point lists, cells and structure markers. DataConverter turns
 * values into delimited text and rebuilds typed objects from XML nodes. Each saveToXML creates an
 * element named after the object's name and adds a type attribute holding a runtime type name. It
 * stores the value as text from a DataConverter method and appends the element to the given root.
 * On reading, convertAbstractData switches on that type string and parses the node's text or child
 * nodes back into a data object. Cell also cuts per-channel image patches from inside its outline
 * polygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Linq;
using Calculator;

namespace DataStructure.Data_Objects
{
    /// <summary>
    /// MyData<typeparamref name="double[][]"/> = DoubleArrayData Class
    /// </summary>
    public class DoubleArrayData : Bioinformatics.MyData<double[][]>
    {
        public DoubleArrayData()
        {
            // Unlike the other wrappers here, this stores the array type rather than the class
            // type, so the type attribute it writes is the CLR name of double[][].
            type = typeof(double[][]);
        }

        public DoubleArrayData(double[][] value, string name)
        {
            type = typeof(double[][]);
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Pattern shared by every wrapper below: the element name comes from name, so a name that
        /// is not a valid XML element name makes CreateElement throw an XmlException before
        /// anything is appended.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            // The grid is flattened row after row with a ';' after every value, so {{1,2},{3,4}}
            // becomes "1;2;3;4;"; the row length is not stored, so a reader must know the shape.
            xmlAbstractData.InnerText = Bioinformatics.DataConverter.convertDoubleArray(value);
            root.AppendChild(xmlAbstractData);
            // The new element is returned through createdNode so that a caller can attach further
            // children to it.
            createdNode = xmlAbstractData;
        }
    }
}

namespace Bioinformatics
{
    /// <summary>
    /// MyData<typeparam name=”double list”/> = DoubleDataList Class
    /// </summary>
   
    public class DoubleDataList : MyData<List<double>>
    {
        public DoubleDataList()
        {
            // The type name stored here is the same string that returnDataObject matches to
            // rebuild a DoubleDataList, which is what lets this class round-trip.
            type = typeof(DoubleDataList);
        }

        public DoubleDataList(List<double> value, string name)
        {
            type = typeof(DoubleDataList);
            this.name = name;
            this.value = value;
        }

        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            xmlAbstractData.InnerText = DataConverter.convertDoubleList(value);
            root.AppendChild(xmlAbstractData);
            createdNode = xmlAbstractData;
        }
    }
    public class IntegerList : MyData<List<int>>
    {
        
        public IntegerList()
        {
            // This type name matches the IntegerList case in returnDataObject.
            type = typeof(IntegerList);
        }

        public IntegerList(List<int> value, string name)
        {
            type = typeof(IntegerList);
            this.name = name;
            this.value = value;
        }

        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            // A null list is written as empty text, and empty text is read back as an empty list
            // rather than null.
            xmlAbstractData.InnerText = DataConverter.convertIntegerList(value);
            root.AppendChild(xmlAbstractData);
            createdNode = xmlAbstractData;
        }
    }




    /// <summary>
    /// Class Cell concist of of Bounding Box (Point[]), Center Point coordination (Point), Features List(double[]) ... 
    /// </summary>
    public class Cell
    {
        /// <summary>
        /// Center point
        /// </summary>
        public Point center { get; set; }

        /// <summary>
        /// Features list
        /// </summary>
        /// 
        public List<double> features { get; set; }
        /// <summary>
        /// Outline of the cell. configureOriginalPart fills this polygon to build its mask, and
        /// CellData.saveToXML writes it as "x,y;x,y" text.
        /// </summary>
        public List<Point> points { get; set; }
        /// <summary>
        /// One cropped patch per image channel, appended by configureOriginalPart in the order the
        /// channels were given.
        /// </summary>
        public List<double[][]> originalImagePart { get; set; }
        /// <summary>
        /// Pixel count inside the outline for each channel, appended in step with
        /// originalImagePart.
        /// </summary>
        public List<int> cellCounts { get; set; }
        /// <summary>
        /// Set only by the parameterised constructor.
        /// </summary>
        public double area { get; set; }

        /// <summary>
        /// Corner points passed to ImageOperations.extractBoundaryBox to crop each masked channel.
        /// They are also serialised by CellData, which calls ToList on this array, so it must be
        /// set before saving.
        /// </summary>
        public Point[] boundingBox { get; set; }
        
        /// <summary>
        /// Leaves cellCounts, boundingBox and area unset; configureOriginalPart creates cellCounts
        /// when it finds it null.
        /// </summary>
        public Cell()
        {
            center = new Point(0, 0);
            features = new List<double>();
            points = new List<Point>();
            originalImagePart = new List<double[][]>();
        }

        /// <summary>
        /// features is filled in a fixed order: index 0 radiusX, 1 radiusY, 2 thickness, 3 quality.
        /// With Cell(10, 20, 4, 6, 1) the features are {4, 6, 1, 0}. originalparts is kept as given
        /// and may be null.
        /// </summary>
        public Cell(int x, int y, int radiusX, int radiusY, int thickness, double quality = 0, double area = 0, List<double[][]> originalparts = null)
        {
            center = new Point(x, y);
            features = new List<double>();
            features.Add(radiusX);
            features.Add(radiusY);
            features.Add(thickness);
            features.Add(quality);
            points = new List<Point>();
            this.area = area;
            this.originalImagePart = originalparts;

            // Starts empty even when originalparts already holds patches, so cellCounts and
            // originalImagePart can differ in length.
            this.cellCounts = new List<int>();
        }

        /// <summary>
        /// Builds a mask from the points polygon and multiplies each channel by it: pixels inside
        /// keep their value and pixels outside become 0. It then appends the inside-pixel count and
        /// the patch cropped to boundingBox for every channel. images must be non-empty, and every
        /// channel must be at least as large as images[0], whose size sets the mask.
        /// </summary>
        public void configureOriginalPart(List<double[][]> images) {
        
            // Lists are created lazily so that a Cell built by either constructor can be
            // configured.
            if (originalImagePart == null)
            {
                originalImagePart = new List<double[][]>();
            }
            if (cellCounts == null)
            {
                cellCounts = new List<int>();
            }

            // Mask size: width is the length of a row of images[0] and height is its number of
            // rows, matching the original[j][i] row-then-column indexing below.
            Bitmap bmp = new Bitmap(images[0][0].Length, images[0].Length);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(System.Drawing.Brushes.Black, new Rectangle(0, 0, images[0].GetLength(0), images[0][0].GetLength(0)));
                // Inside the outline the mask is white and outside it is black, so only the red
                // byte needs checking later.
                g.FillPolygon(Brushes.White, points.ToArray());

                // 32bpp ARGB gives exactly four bytes per pixel with no row padding, which is what
                // the i + j * w pointer offset below relies on.
                System.Drawing.Imaging.BitmapData bitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                unsafe
                {
                    // Reads the locked pixels in place; this needs the project to allow unsafe
                    // code.
                    ImageOperations.ColorARGB* basePtr2 = (ImageOperations.ColorARGB*)bitmapData.Scan0;

                    int w = bmp.Width;
                    int h = bmp.Height;

                    // The mask is the same for every channel, so each channel adds the same count;
                    // three channels add three equal entries to cellCounts.
                    for (int c = 0; c < images.Count; c++)
                    {
                        // A fresh zero-filled buffer per channel, so masked values from one
                        // channel never leak into the next.
                        double[][] original = Operations_2D.initialise(images[c].GetLength(0), images[c][0].GetLength(0));
                        int count = 0;

                        for (int i = 0; i < w; i++)
                        {
                            for (int j = 0; j < h; j++)
                            {
                                // Pixel (i, j) sits i + j*w entries from the start: on a
                                // 100-pixel-wide mask, pixel (3, 2) is entry 203.
                                ImageOperations.ColorARGB* tempPtr = basePtr2 + (i + j * w);
                                // A nonzero red byte means the pixel lies inside the filled
                                // polygon.
                                if (tempPtr->R != 0)
                                {
                                    original[j][i] = images[c][j][i];
                                    count++;
                                }
                                else
                                {
                                    original[j][i] = 0;
                                }
                            }
                        }
                        cellCounts.Add(count);
                        // Cropping happens after masking, so the patch contains only the cell's
                        // own pixels, with zeros around them.
                        originalImagePart.Add(ImageOperations.extractBoundaryBox(original, boundingBox));
                        original = null;
                    }
                }
                // Unlocking and disposing inside the using block release the mask before the
                // Graphics object is disposed.
                bmp.UnlockBits(bitmapData);
                bmp.Dispose();
            }
        }
    }

    /// <summary>
    /// MyData<typeparamref name="Cell"</typeparamref> /> = Cell class
    /// </summary>
    public class CellData : MyData<Cell>
    {
        public CellData()
        {
            type = typeof(CellData);
        }

        public CellData(Cell value, string name)
        {
            type = typeof(CellData);
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Writes a nested element: the cell element carries its own type attribute and holds
        /// center, features, points and boundingbox children. Each child has a type attribute
        /// naming the wrapper class whose text format it uses. area, cellCounts and
        /// originalImagePart are not written.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode created)
        {

            XmlNode xmlAbstractData = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);

            //Center
            XmlNode xmlCenter = document.CreateElement("center");
            xmlType = document.CreateAttribute("type");
            xmlType.InnerText = typeof(PointData).ToString();
            xmlCenter.Attributes.Append(xmlType);
            // Center is written as "x,y", for example "12,30".
            xmlCenter.InnerText = DataConverter.convertPoint(value.center);
            xmlAbstractData.AppendChild(xmlCenter);

            //Features
            XmlNode xmlFeatures = document.CreateElement("features");
            xmlType = document.CreateAttribute("type");
            xmlType.InnerText = typeof(DoubleDataList).ToString();
            xmlFeatures.Attributes.Append(xmlType);
            // Features follow the constructor order radiusX;radiusY;thickness;quality, e.g.
            // "4;6;1;0".
            xmlFeatures.InnerText = DataConverter.convertDoubleList(value.features);
            xmlAbstractData.AppendChild(xmlFeatures);

            //Points
            XmlNode xmlPoints = document.CreateElement("points");
            xmlType = document.CreateAttribute("type");
            xmlType.InnerText = typeof(PointListData).ToString();
            xmlPoints.Attributes.Append(xmlType);
            xmlPoints.InnerText = DataConverter.convertPointList(value.points);
            xmlAbstractData.AppendChild(xmlPoints);

            //Bouding Box
            XmlNode xmlBoudingBox = document.CreateElement("boundingbox");
            xmlType = document.CreateAttribute("type");
            xmlType.InnerText = typeof(PointListData).ToString();
            xmlBoudingBox.Attributes.Append(xmlType);
            // ToList on a null boundingBox throws, so the cell must have a bounding box before it
            // is saved.
            xmlBoudingBox.InnerText = DataConverter.convertPointList(value.boundingBox.ToList());
            xmlAbstractData.AppendChild(xmlBoudingBox);


            //root attr for Cell
            root.AppendChild(xmlAbstractData);
            // The returned node is the cell element, not one of its children.
            created = xmlAbstractData;
        }
    }
    /// <summary>
    /// MyData<typeparamref name=”Cell list”/> = CellList Class
    /// </summary>
    /// 
    public class CellList : MyData<List<Cell>>
    {
        public CellList()
        {
            type = typeof(CellList);
        }

        public CellList(List<Cell> value, string name)
        {
            type = typeof(CellList);
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Produces a container element holding one child element named "cell" per list entry, in
        /// list order, each written by CellData.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);

            for (int i = 0; i < value.Count; i++)
            {
                // Every child gets the fixed name "cell", so individual cells are told apart only
                // by their position.
                CellData mydata = new CellData(value[i], "cell");
                XmlNode xmlProperty = null;
                // Each cell is appended to the container, not to root, so the container owns all
                // cell nodes.
                mydata.saveToXML(document, xmlAbstractData, out xmlProperty);
            }

            createdNode = xmlAbstractData;
            // The container is attached to root after it is filled; an empty list still yields an
            // empty container element.
            root.AppendChild(xmlAbstractData);
        }
    }
    /// <summary>
    /// MyData<typeparam name="PointArrayData"> = PointArrayData Class</typeparam>
    /// </summary>
    public class PointArrayData : MyData<Point[]>
    {
        public PointArrayData()
        {
            type = typeof(PointArrayData);
        }

        public PointArrayData(Point[] value, string name)
        {
            type = typeof(PointArrayData);
            this.name = name;
            this.value = value;
        }

        #region AbstractData Members

        /// <summary>
        /// Uses the same "x,y;x,y" format as PointListData, so an array and a list of the same
        /// points produce identical text.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            // The array is copied into a list only to reuse convertPointList; a null array makes
            // ToList throw.
            xmlAbstractData.InnerText = DataConverter.convertPointList(value.ToList());
            root.AppendChild(xmlAbstractData);
            createdNode = xmlAbstractData;
        }

        #endregion
    }
    /// <summary>
    /// MyData<typeparamref name="Point"</typeparamref> /> = PointData Class
    /// </summary>
    public class PointData : MyData<Point>
    {
        public PointData()
        {
            type = typeof(PointData);
        }
        /// <summary>
        /// Point is a value type, so the wrapper keeps its own copy of the coordinates.
        /// </summary>
        public PointData(Point value, string name)
        {
            type = typeof(PointData);
            this.name = name;
            this.value = value;
        }

        // MyData AbstractData Members Override
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(this.name); //gelen node'un adında Create node yapar
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString(); //Sets type
            xmlAbstractData.Attributes.Append(xmlType);  // Appends node attribute list
            xmlAbstractData.InnerText = DataConverter.convertPoint(value); // Data Node value
            root.AppendChild(xmlAbstractData);  //Add a creted node to child node of root
            createdNode = xmlAbstractData;
        }
    }

    /// <summary>
    ///  MyData<typeparamref name=”Point list”/> = PointListData Class
    /// </summary>
    public class PointListData : MyData<List<Point>>
    {
        public PointListData()
        {
            type = typeof(PointListData);
        }

        public PointListData(List<Point> value, string name)
        {
                type = typeof(PointListData);
                this.name = name;
                this.value = value;
        }

        /// <summary>
        /// Points are written as "x,y" pairs separated by ';', e.g. [(3,4),(5,6)] gives "3,4;5,6";
        /// an empty list gives empty text.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            xmlAbstractData.InnerText = DataConverter.convertPointList(value);
            root.AppendChild(xmlAbstractData);
            createdNode = xmlAbstractData;
        }
    }
    /// <summary>
    /// MyData<typeparamref name=”String list”/> = StringDataList Class
    /// </summary>
    public class StringDataList : MyData<List<string>>
    {
        public StringDataList()
        {
            type = typeof(StringDataList);
        }
        public StringDataList(List<string> value, string name)
        {
            type = typeof(StringDataList);
            this.name = name;
            this.value = value;
        }
        /// <summary>
        /// Items are joined with ';' without escaping, so a string that itself contains ';' reads
        /// back as several items.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlAbstractData = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            xmlAbstractData.Attributes.Append(xmlType);
            xmlAbstractData.InnerText = DataConverter.convertStringList(value);
            root.AppendChild(xmlAbstractData);
            createdNode = xmlAbstractData;
        }
    }

    /// <summary>
    /// MyData<typeparamref name=”Object”/> = StructData Class
    /// </summary>
    public class StructData : MyData<object>
    {
        /// <summary>
        /// Written as the begin attribute; generateStructData reads it back with Convert.ToBoolean.
        /// </summary>
        public bool begin { get; set; }
        /// <summary>
        /// Builds a marker that has no name or value; generateStructData uses this form and fills
        /// the name in afterwards.
        /// </summary>
        public StructData(bool begin = true)
        {
            this.type = typeof(StructData);
            this.begin = begin;
        }

        /// <summary>
        /// Keeps a string value, but saveToXML does not write it.
        /// </summary>
        public StructData(string value, string name, bool begin = true)
        {
            this.name = name;
            this.type = typeof(StructData);
            this.value = value;
            this.begin = begin;
        }

        /// <summary>
        /// Writes an empty element with only type and begin attributes. generateStructData reads a
        /// value attribute only when there are exactly three attributes, so a StructData saved here
        /// reloads with no value.
        /// </summary>
        public override void saveToXML(XmlDocument document, XmlNode root, out XmlNode createdNode)
        {
            XmlNode xmlStruct = document.CreateElement(this.name);
            XmlAttribute xmlType = document.CreateAttribute("type");
            xmlType.InnerText = this.type.ToString();
            XmlAttribute xmlBegin = document.CreateAttribute("begin");
            // bool.ToString gives "True" or "False", which Convert.ToBoolean accepts when reading.
            xmlBegin.InnerText = this.begin.ToString();
            xmlStruct.Attributes.Append(xmlType);
            xmlStruct.Attributes.Append(xmlBegin);
            root.AppendChild(xmlStruct);
            createdNode = xmlStruct;
        }
    }

    /// <summary>
    ///  MyData<typeparamref name=”Converts from MyData to type”/> =  DataConverter class
    /// </summary>
    public static partial class DataConverter
    {
        
        /// <summary>
        /// Separates list items in every writer and in most readers. convertStringtoPointFList and
        /// convertStringtoBitmap split on a literal ';' instead, so changing this field would break
        /// their round trip.
        /// </summary>
        public static char itemDelimiter = ';';
        /// <summary>
        /// Separates the parts of a point or a color. convertStringtoPointFList splits on a literal
        /// ',' rather than reading this field.
        /// </summary>
        public static string coordinateDelimiter = ",";
        public static string convertString(string value) { return value; }
        public static string convertInteger(int value) { return value.ToString(); }
        public static string convertDouble(double value) { return value.ToString(); }

        #region Convert to String
        /// <summary>
        /// Converts a value to its string form according to the given type name.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="type">Full type name of the value, e.g. "System.String"</param>
        /// <returns>String form of the value, or null for an unknown type</returns>
        public static string convert(object value, string type)
        {
            // Chooses a format by the full type name string, e.g. "System.Drawing.Color"; the
            // caller must pass a value whose runtime type matches the name, or the cast throws
            // InvalidCastException.
            switch (type)
            {
                case "System.String":
                    // A null value throws here because ToString is called on it.
                    return value.ToString();
                case "System.Drawing.Color":
                    return convertColor((Color)value);
                case "System.Drawing.Point[]":
                    return convertPointArray((Point[])value);
                case "Bioinformatics.StringData":
                    // The wrapper types are unwrapped to their inner value before formatting.
                    return ((StringData)value).value.ToString();
                case "Bioinformatics.IntegerData":
                    return ((IntegerData)value).value.ToString();
            }
            // An unmatched type name gives null rather than an exception, so callers must check
            // for it.
            return null;
        }

        /// <summary>
        /// Same layout as convertPointList: [(1,2),(3,4)] gives "1,2;3,4".
        /// </summary>
        private static string convertPointArray(Point[] points)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < points.Length; i++)
            {
                if (i != 0)
                    sb.Append(itemDelimiter);
                sb.Append(points[i].X + coordinateDelimiter + points[i].Y);
            }
            return sb.ToString();
        }
        public static string convertColor(Color color)
        {
            // Alpha comes first, so opaque red becomes "255,255,0,0"; convertStringToColor reads
            // the four parts back in the same order.
            return color.A.ToString() + coordinateDelimiter + color.R.ToString() + coordinateDelimiter + color.G.ToString() + coordinateDelimiter + color.B.ToString();
        }

        #endregion



        #region AbstractData


        /// <summary>
        /// Entry point for rebuilding saved data: type is the type attribute written by saveToXML,
        /// value is the saved element, and name becomes the new object's name.
        /// </summary>
        public static AbstractData convertAbstractData(string type, XmlNode value, string name)
        {
            return returnDataObject(type, value, name);
        }
        
        /// <summary>
        /// The case strings are CLR type names as Type.ToString renders them, so generic types
        /// appear as e.g. DictionaryData`2[System.String,System.Drawing.Color]; renaming a class or
        /// namespace stops its saved data from matching.
        /// </summary>
        private static AbstractData returnDataObject(string type, XmlNode value, string name)
        {
            switch (type)
            {
                case "Bioinformatics.DoubleData":
                    return new DoubleData(convertStringtoDouble(value.InnerText), name);
                case "Bioinformatics.IntegerData":
                    return new IntegerData(convertStringtoInt(value.InnerText), name);
                case "Bioinformatics.StringData":
                    return new StringData(value.InnerText, name);
                case "Bioinformatics.DictionaryData`2[System.String,System.Drawing.Color]":
                    return generateDictionaryData_string_Color(value, name);
                case "Bioinformatics.StructData":
                    return generateStructData(value, name);
                case "Bioinformatics.ColorData":
                    return new ColorData(convertStringToColor(value.InnerText), name);
                case "Bioinformatics.BoolData":
                    return new BoolData(convertStringToBool(value.InnerText), name);
                case "Bioinformatics.DoubleDataList":
                    return new DoubleDataList(convertStringToDoubleDataList(value.InnerText), name);
                case "Bioinformatics.IntegerList":
                    return new IntegerList(convertStringToIntegerList(value.InnerText), name);
                case "Bioinformatics.StringDataList":
                    return new StringDataList(convertStringToStringDataList(value.InnerText), name);
                case "Bioinformatics.DictionaryData`2[Bioinformatics.StringData,Bioinformatics.CompositeData]":
                    // Two layouts share one type name, so the object name picks the parser: only a
                    // dictionary named "DictionaryTrajectories" is read as point trajectories.
                    if (name == "DictionaryTrajectories")
                    {
                        return generateCompositeDictionaryData_string_CompositeTrajectories(value, name);
                    }
                    else
                    {
                        return generateCompositeDictionaryData_string_Composite(value, name);
                    }
                case "Bioinformatics.BitmapData":
                    // The whole node is passed rather than its text because the bitmap size is
                    // read from the node's attributes.
                    return new BitmapData(convertStringtoBitmap(value), name);
                case "Bioinformatics.DictionaryData`2[Bioinformatics.StringData,Bioinformatics.IntegerData]":
                    return generateDictionaryData_string_int(value, name);
                case "Bioinformatics.MajorityVoteData":
                    return generateMajorityVoteData(value, name);
                // Unknown type names, including the wrappers that only save, yield null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Parses "x,y;x,y" text into floating-point points. A point whose text is empty or fails
        /// to parse becomes (0,0), so the list keeps one entry per ';'-separated token.
        /// </summary>
        private static List<PointF> convertStringtoPointFList(string coordinatesString)
        {
            List<PointF> list = new List<PointF>();

            // Splits on a literal ';' rather than itemDelimiter.
            string[] points = coordinatesString.Split(';');
            for (int i = 0; i < points.Length; i++)
            {
                // Starts as the default point, which is what the list gets when a token is empty
                // or either coordinate fails to parse.
                PointF p = new Point();

                if (points[i] != "")
                {
                    double x = 0;
                    double y = 0;
                    bool xCanConvert = false, yCanConvert = false;
                    string[] xy = points[i].Split(',');
                    // The body does not depend on j, so each pass computes the same x and y and
                    // the loop only repeats the parse.
                    for (int j = 0; j < xy.Length; j++)
                    {
                        //Eğer xy 4 elemandan oluşuyorsa diyelim ki 319,99795,299,29723 -> x = 319,99795, y = 299,29723
                        if (xy.Length == 4)
                        {
                            // Four parts arise when both coordinates were written with a comma
                            // decimal separator: "319,99795,299,29723" becomes x from "319,99795"
                            // and y from "299,29723", parsed under the current culture.
                            xCanConvert = Double.TryParse(points[i].Split(',')[0] + "," + points[i].Split(',')[1], out x);
                            yCanConvert = Double.TryParse(points[i].Split(',')[2] + "," + points[i].Split(',')[3], out y);
                        }
                        //eğer xy 3 elemandan oluşuyorsa diyelim ki: 319,99795,299 ise x ve y'den biri kusuratli sayı degeri olabilir
                        else if (xy.Length == 3)
                        {
                            double xOfXY = Convert.ToDouble(xy[0]), yOfYX = Convert.ToDouble(xy[2]);
                            // Example: "12,5,40" has 12 < 40, so x comes from "12,5" and y from
                            // "40". "40,12,5" has 40 >= 5, so x comes from "40" and y from "12,5".
                            if (xOfXY < yOfYX)
                            {
                                xCanConvert = Double.TryParse(xy[0] + "," + xy[1], out x);
                                yCanConvert = Double.TryParse(xy[2], out y);
                            }
                            else
                            {
                                xCanConvert = Double.TryParse(xy[0], out x);
                                yCanConvert = Double.TryParse(xy[1] + "," + xy[2], out y);
                            }
                        }
                        //Eğer xy 2 elemandan oluşuyorsa diyelim ki 319,299 değerindeki koordinatlar gibi 
                        else
                        {
                            // Plain "319,299" case. A nonempty token with no comma has no second
                            // part, so indexing [1] throws IndexOutOfRangeException.
                            xCanConvert = Double.TryParse(points[i].Split(',')[0], out x);
                            yCanConvert = Double.TryParse(points[i].Split(',')[1], out y);
                        }
                    }
                    // Both coordinates must parse; if either fails the point stays at (0,0)
                    // instead of keeping half a coordinate.
                    if (xCanConvert)
                    {
                        if (yCanConvert)
                        {
                            p.X = (float)x;
                            p.Y = (float)y;
                        }
                    }
                }

                list.Add(p);
            }
            return list;
        }

        /// <summary>
        /// Reads three levels. Each child of value is one dictionary entry, keyed by its element
        /// name. Each grandchild becomes a CompositeData named "TrajectorySet". Each
        /// great-grandchild's text becomes a point list named "XYCoordinates". Grandchild element
        /// names are dropped and replaced by the fixed name.
        /// </summary>
        private static AbstractData generateCompositeDictionaryData_string_CompositeTrajectories(XmlNode value, string name)
        {
            CompositeDictionaryData<StringData, CompositeData> mydata = new CompositeDictionaryData<StringData, CompositeData>(name);

            for (int i = 0; i < value.ChildNodes.Count; i++)
            {
                XmlNode node = value.ChildNodes.Item(i);
                string nameStr = node.Name;
                CompositeData compData = new CompositeData(nameStr);
                
                foreach (XmlNode childNode in value.ChildNodes.Item(i).ChildNodes)// value.ChildNodes.Item(i).ChildNodes bunlar TrajectorySet e denk geliyor. value.ChildNodes.Item(i).ChildNodes ile de XYCoordinates seçilmiş
                {
                    CompositeData compData2 = new CompositeData("TrajectorySet"); //Track set burdan gelip composite data 2 ye ekleniyor
                    foreach (XmlNode childNode2 in childNode.ChildNodes)
                    {
                        List<PointF> ptF = convertStringtoPointFList(childNode2.InnerText);
                        // Point lists are added in document order, so the order of trajectories
                        // inside a set is preserved.
                        compData2.addData(new PointFListData(ptF, "XYCoordinates"));
                    }
                    compData.value.Add(compData2);
                }

                // The key and the composite both take the entry's element name, so an entry
                // element <Track1> is stored under "Track1".
                mydata.value.Add(new StringData(nameStr, nameStr), compData);

            }
            return mydata;
        }
        /// <summary>
        /// Expects value's first child to hold the training section and its second child the test
        /// section, in that order. Each section child is one entry keyed by its element name, and
        /// each of that entry's children is parsed as one double score. The List&lt;string&gt; half
        /// of every pair is left empty.
        /// </summary>
        private static AbstractData generateMajorityVoteData(XmlNode value, string name)
        {
            MajorityVoteData mydata = new MajorityVoteData();
            mydata.name = name;
            // Both sections are created up front, so they exist even when a section has no
            // entries.
            mydata.value = new Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>>();
            mydata.value.Add("test", new Dictionary<string, KeyValuePair<List<string>, List<double>>>());
            mydata.value.Add("training", new Dictionary<string, KeyValuePair<List<string>, List<double>>>());
            // The sections are found by position, not by name, so swapping them in the XML swaps
            // training and test.
            XmlNode node = value.ChildNodes[0];
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                string ent = node.ChildNodes[i].Name;
                mydata.value["training"].Add(ent, new KeyValuePair<List<string>, List<double>>(new List<string>(), new List<double>()));

                for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                {
                    // KeyValuePair is a struct, so this copies the pair, but its Value list is
                    // shared; adding to curPair.Value therefore updates the list stored in the
                    // dictionary.
                    KeyValuePair<List<string>, List<double>> curPair = mydata.value["training"][ent];
                    // convertStringtoDouble accepts either ',' or '.' as the decimal mark, so
                    // "0,75" and "0.75" both store 0.75.
                    curPair.Value.Add(convertStringtoDouble(node.ChildNodes[i].ChildNodes[j].InnerText));
                }
            }
            // Adding an entry name that already exists in a section makes Dictionary.Add throw
            // ArgumentException.
            XmlNode node2 = value.ChildNodes[1];
            for (int i = 0; i < node2.ChildNodes.Count; i++)
            {
                string ent = node2.ChildNodes[i].Name;
                mydata.value["test"].Add(ent, new KeyValuePair<List<string>, List<double>>(new List<string>(), new List<double>()));

                for (int j = 0; j < node2.ChildNodes[i].ChildNodes.Count; j++)
                {
                    mydata.value["test"][ent].Value.Add(convertStringtoDouble(node2.ChildNodes[i].ChildNodes[j].InnerText));
                }
            }
            return mydata;
        }
        /// <summary>
        /// Rebuilds a bitmap from "A,R,G,B;" pixel text, using the node's second attribute as the
        /// width and its third as the height.
        /// </summary>
        private static Bitmap convertStringtoBitmap(XmlNode value)
        {
            // An empty width attribute means no bitmap was stored, and null is returned.
            if (value.Attributes[1].Value == "") return null;
            int width = int.Parse(value.Attributes[1].Value);
            int height = int.Parse(value.Attributes[2].Value);
            Bitmap bitmap = new Bitmap(width, height);
            string[] spl = value.InnerText.Split(';');
            int row = 0;
            int column = 0;
            // The writer ends every pixel with ';', so the final split piece is empty and is
            // skipped by stopping one short.
            for (int j = 0; j < spl.Length - 1; j++)
            {
                Color c = convertStringToColor(spl[j]);
                bitmap.SetPixel(column, row, c);
                column++;
                // Fills row by row: with width 3, pixels 0-2 land on row 0 at columns 0-2, then
                // column wraps to 0 and pixel 3 starts row 1.
                if (column != 0 && column % width == 0)
                {
                    row++;
                    column = 0;
                }
            }
            return bitmap;
        }
        /// <summary>
        /// Empty text gives an empty list. Otherwise every ';' piece must be an integer, because
        /// Convert.ToInt32 throws FormatException on anything else, including an empty piece from a
        /// trailing ';'.
        /// </summary>
        private static List<int> convertStringToIntegerList(string value)
        {

            List<int> mydata = new List<int>();
            if (value.Equals(string.Empty)) return mydata;
            foreach (var token in value.Split(itemDelimiter))
            {
                mydata.Add(System.Convert.ToInt32(token));
            }
            return mydata;
        }
        /// <summary>
        /// Empty text gives an empty list rather than one empty string, so a saved list containing
        /// only "" reloads as empty.
        /// </summary>
        private static List<string> convertStringToStringDataList(string value)
        {
            List<string> stringDataList = new List<string>();
            if (!value.Equals(string.Empty))
            {
                foreach (string token in value.Split(itemDelimiter))
                {
                    stringDataList.Add(token);
                }
            }
            return stringDataList;
        }
        private static List<double> convertStringToDoubleDataList(string value)
        {
            List<double> list = new List<double>();
            if (!value.Equals(string.Empty))
            {
                foreach (string token in value.Split(itemDelimiter))
                {
                    // Parsed with the current culture, matching how convertDoubleList formatted
                    // the values.
                    list.Add(System.Convert.ToDouble(token));
                }
            }
            return list;
        }

        /// <summary>
        /// Accepts "True" or "False" regardless of case and throws FormatException on other text.
        /// </summary>
        private static bool convertStringToBool(string value)
        {

            return System.Convert.ToBoolean(value);
        }
        /// <summary>
        /// Rebuilds a StructData from its attributes only: begin is required and value is read only
        /// when exactly three attributes are present.
        /// </summary>
        private static AbstractData generateStructData(XmlNode value, string name)
        {
            // Structer container
            StructData mydata = new StructData(true);

            if (value.Attributes.Count == 3)
            {
                mydata.value = value.Attributes["value"].InnerText;
            }
            // A missing begin attribute makes the indexer return null, and reading InnerText from
            // it throws.
            mydata.begin = System.Convert.ToBoolean(value.Attributes["begin"].InnerText);
            mydata.name = name;

            return mydata;
        }private static AbstractData generateDictionaryData_string_int(XmlNode value, string name)
        {
            // Each child of value is one entry: its first child's text is the key and its second
            // child's text is parsed with int.Parse, which throws on non-integer text.
            DictionaryData<string, int> mydata = new DictionaryData<string, int>(name);
            for (int i = 0; i < value.ChildNodes.Count; i++)
            {
                XmlNode node = value.ChildNodes.Item(i);
                string key = node.ChildNodes[0].InnerText;
                int val = int.Parse(node.ChildNodes[1].InnerText);
                mydata.value.Add(key, val);
            }
            return mydata;
        }
        private static AbstractData generateDictionaryData_string_Color(XmlNode value, string name)
        {
            DictionaryData<string, System.Drawing.Color> mydata = new DictionaryData<string, System.Drawing.Color>(name);
            for (int i = 0; i < value.ChildNodes.Count; i++)
            {
                XmlNode node = value.ChildNodes.Item(i);
                string key = node.ChildNodes[0].InnerText;
                // The value child holds "A,R,G,B" text as written by convertColor.
                System.Drawing.Color val = convertStringToColor(node.ChildNodes[1].InnerText);
                mydata.value.Add(key, val);
            }
            return mydata;
        }

        /// <summary>
        /// Same three-level layout as the trajectory reader, but each grandchild becomes a
        /// CompositeData named "resultSaver". Great-grandchildren become typed values chosen by
        /// their first attribute, which must exist.
        /// </summary>
        private static AbstractData generateCompositeDictionaryData_string_Composite(XmlNode value, string name)
        {
            CompositeDictionaryData<StringData, CompositeData> mydata = new CompositeDictionaryData<StringData, CompositeData>(name);

            for (int i = 0; i < value.ChildNodes.Count; i++)
            {
                XmlNode node = value.ChildNodes.Item(i);
                string nameStr = node.Name;
                CompositeData compData = new CompositeData(nameStr);
                foreach (XmlNode childNode in value.ChildNodes.Item(i).ChildNodes)
                {
                    CompositeData compData2 = new CompositeData("resultSaver");

                    foreach (XmlNode childNode2 in childNode.ChildNodes)
                    {
                        // The first attribute is taken as the type name, so it must come before
                        // any other attribute on the element.
                        string type = childNode2.Attributes.Item(0).Value;
                        // Only string, integer and double values are recognised; elements of any
                        // other type are skipped without error. int.Parse and double.Parse use the
                        // current culture and throw on bad text.
                        if (type.Equals("Bioinformatics.StringData")) compData2.addData(new StringData(childNode2.InnerText, childNode2.Name));
                        else if (type.Equals("Bioinformatics.IntegerData")) compData2.addData(new IntegerData(int.Parse(childNode2.InnerText), childNode2.Name));
                        else if (type.Equals("Bioinformatics.DoubleData")) compData2.addData(new DoubleData(double.Parse(childNode2.InnerText), childNode2.Name));
                    }
                    compData.value.Add(compData2);
                }

                mydata.value.Add(new StringData(nameStr, nameStr), compData);

            }

            return mydata;
        }
        
        
        
        private static System.Drawing.Color convertStringToColor(string value)
        {
            // Expects at least four parts in A,R,G,B order; "255,0,128,0" gives opaque green 128.
            // Fewer parts throw IndexOutOfRangeException, and components outside 0-255 make
            // FromArgb throw.
            string[] color = value.Split(coordinateDelimiter.ToCharArray()[0]);
            return Color.FromArgb(
                int.Parse(color[0]),
                int.Parse(color[1]),
                int.Parse(color[2]),
                int.Parse(color[3]));
        }
        private static int convertStringtoInt(string value)
        {
            int result = -1;
            // TryParse sets result to 0 when the text is not an integer, so bad input yields 0
            // rather than the initial -1.
            Int32.TryParse(value, out result);
            return result;
        }
        private static double convertStringtoDouble(string value)
        {
            double result = -1;
            // Both ',' and '.' become the current culture's decimal separator, so "3.25" and
            // "3,25" both parse as 3.25. Text that also has thousands separators ends up with two
            // separators and does not parse.
            string new_value = value.Replace("," , System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
                                                  .Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            // On failure TryParse leaves 0 in result, overwriting the initial -1.
            Double.TryParse(new_value, out result);
            return result;
        }

        #endregion

        #region Point
        //MyData
        public static string convertPoint(Point point)
        {
            // Integer coordinates only, e.g. (12,30) becomes "12,30".
            return point.X + coordinateDelimiter + point.Y;
        }
        #endregion

        #region Point List

        /// <summary>
        /// Separators go only between items, so [(1,2)] gives "1,2" and an empty list gives empty
        /// text.
        /// </summary>
        public static string convertPointList(List<Point> points)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                if (i != 0) sb.Append(itemDelimiter);
                sb.Append(points[i].X + coordinateDelimiter + points[i].Y);
            }
            return sb.ToString();
        }
        #endregion

        #region PointF List

        /// <summary>
        /// float.ToString follows the current culture, so on a culture with a comma decimal mark
        /// (1.5, 2) becomes "1,5,2"; convertStringtoPointFList handles these three- and four-part
        /// forms.
        /// </summary>
        public static string convertPointFList(List<PointF> points)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                if (i != 0) sb.Append(itemDelimiter);
                sb.Append(points[i].X + coordinateDelimiter + points[i].Y);
            }
            return sb.ToString();
        }
        #endregion

        #region Bitmap

        /// <summary>
        /// Walks the bitmap row by row and writes every pixel as "A,R,G,B" followed by ';',
        /// trailing ';' included. A 2x1 white bitmap gives "255,255,255,255;255,255,255,255;". A
        /// null bitmap gives empty text.
        /// </summary>
        public static string convertBitmap(System.Drawing.Bitmap bitmap)
        {
            StringBuilder sb = new StringBuilder();
            if (bitmap != null)
            {
                // The intensity grid is used only for its size: its row count is taken as the
                // height and its first row's length as the width.
                double[][] intensityValues = ImageOperations.convertToIntensity(bitmap); //Intensity'i calculate etmek icin yapıyoruz.
                for (int i = 0; i < intensityValues.GetLength(0); i++)
                {
                    for (int j = 0; j < intensityValues[0].GetLength(0); j++)
                    {
                        // GetPixel takes x then y, so j is the column and i the row, giving
                        // row-major order to match convertStringtoBitmap.
                        sb.Append(convertColor(bitmap.GetPixel(j, i)) + itemDelimiter);
                    }
                }
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Bool

        public static string convertBool(bool boolean)
        {
            return boolean.ToString();
        }
        #endregion

        #region MyPoint List

        /// <summary>
        /// Saves only each cell's center, as "x,y;x,y"; features, outline and bounding box are
        /// dropped.
        /// </summary>
        public static string convertMyPointList(List<Cell> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0) sb.Append(itemDelimiter);
                sb.Append(convertMyPointList(list[i]));
            }
            return sb.ToString();
        }

        public static string convertMyPointList(Cell cell)
        {
            return convertPoint(cell.center);
        }
        #endregion

        #region String List

        public static string convertStringList(List<string> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0) sb.Append(itemDelimiter);
                sb.Append(list[i]);
            }
            return sb.ToString();
        }
        #endregion

        #region Double List

        /// <summary>
        /// Separators go only between values, so this output has no trailing ';', unlike
        /// convertDoubleArray.
        /// </summary>
        public static string convertDoubleList(List<double> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0) sb.Append(itemDelimiter);
                sb.Append(list[i]);
            }
            return sb.ToString();
        }

        #endregion

        #region Int List

        public static string convertIntegerList(List<int> list)
        {
            StringBuilder sb = new StringBuilder();
            // A null list yields empty text instead of throwing.
            if (list != null) {
                for (int i = 0; i < list.Count; i++)
                {
                    if (i != 0) sb.Append(itemDelimiter);
                    sb.Append(list[i]);
                }
                return sb.ToString();
            }
            return "";
        }

        #endregion

        /// <summary>
        /// Row-major with a ';' after every value, so a 2x3 grid gives six values and six
        /// separators. A null grid gives empty text.
        /// </summary>
        public static string convertDoubleArray(double[][] myImage)
        {
            StringBuilder sb = new StringBuilder();
            if (myImage != null)
            {
                for (int i = 0; i < myImage.GetLength(0); i++)
                {
                    // The column count comes from the first row, so every row must be at least
                    // that long or indexing throws.
                    for (int j = 0; j < myImage[0].GetLength(0); j++)
                    {
                        sb.Append(myImage[i][j] + itemDelimiter.ToString());
                    }
                }
                return sb.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
