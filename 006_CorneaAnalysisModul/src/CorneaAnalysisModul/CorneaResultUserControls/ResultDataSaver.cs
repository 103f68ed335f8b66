/*
 * Holds the outcome of one analysed image as a data contract. It carries the counts and
 * percentages per cell shape class, the density, the chart bucket counts, the stored point sets,
 * the drawing colours and the images. The Bitmap and Image properties carry no DataMember, so the
 * contract sees them only through the byte-array properties at the end. Those encode each image as
 * PNG when serialized and rebuild fresh Bitmaps when deserialized. Serializing therefore calls the
 * byte getters, which need their source images set, and deserializing fills the images through the
 * byte setters.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ImageProcessing;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    [DataContract]
    public class ResultDataSaver
    {
        [DataMember]
        public string user { get; set; }

        [DataMember]
        public string date { get; set; }

        [DataMember]
        public string time { get; set; }

        [DataMember]
        public string transplantNr { get; set; }

        [DataMember]
        public string density { get; set; }
        [DataMember]
        public int cellsDetected { get; set; } 
        [DataMember]
        public int cellsSelected { get; set; } 

        [DataMember]
        public string donatorAge { get; set; }

        [DataMember]
        public int quadrNr { get; set; }

        [DataMember]
        public int pentNr { get; set; }

        [DataMember]
        public int hexNr { get; set; }

        [DataMember]
        public int heptNr { get; set; }

        [DataMember]
        public int otherNr { get; set; }

        [DataMember]
        public int cellfreeNr { get; set; }

        [DataMember]
        public double quadrPerc { get; set; }

        [DataMember]
        public double pentPerc { get; set; }

        [DataMember]
        public double hexPerc { get; set; }

        [DataMember]
        public double heptPerc { get; set; }

        [DataMember]
        public double otherPerc { get; set; }

        [DataMember]
        public double cellfreePerc { get; set; }

        [DataMember]
        public string comment { get; set; }

        [DataMember]
        public string originalImageName { get; set; }

        [DataMember]
        public string preProcessedImageName { get; set; }

        [DataMember]
        public string processedImageName { get; set; }

        [DataMember]
        public Dictionary<int, List<Point>> idxCellPairs { get; set; }

        /// <summary>
        /// A public field rather than a property, yet still a DataMember. Its initializer runs only
        /// when the object is constructed, because the contract serializer restores instances
        /// without running constructors. A deserialized instance therefore holds the stored value,
        /// or null if the member is absent.
        /// </summary>
        [DataMember]
        public Dictionary<int, List<Point>> shapes = new Dictionary<int, List<Point>>();

        [DataMember]
        public Dictionary<int, List<Point>> focused { get; set; }

        /// <summary>
        /// Serialized as part of the object graph, so CellDetection must itself be serializable by
        /// the contract serializer.
        /// </summary>
        [DataMember]
        public CellDetection cellOperations { get; set; }

        #region Charts

        /// <summary>
        /// Integer counts for the chart buckets, named by their bounds. They are assigned by
        /// callers, and nothing in this class derives them from the point sets.
        /// </summary>
        [DataMember]
        public int _24to28 { get; set; }
        [DataMember]
        public int _8to12 { get; set; }
        [DataMember]
        public int _12to16 { get; set; }
        [DataMember]
        public int _16to20 { get; set; }
        [DataMember]
        public int _20to24 { get; set; }
        [DataMember]
        public int _bigger28Smaller8 { get; set; }

        // charts
        public List<Image> charts { get; set; }

        // images
        public Bitmap originalImage { get; set; }
        /// <summary>
        /// None of these Bitmaps is a DataMember. originalImage, originalDetectionImage and
        /// originalSelectionImage reach stored data only through the byte properties below, and
        /// charts only through chartsAsByte.
        /// </summary>
        public Bitmap originalDetectionImage { get; set; }
        public Bitmap originalSelectionImage { get; set; }
        public Bitmap processedImage { get; set; }

        /// <summary>
        /// Default drawing colours for new instances. The serializer restores the properties below
        /// without running these initializers, so stored data lacking a colour member yields an
        /// empty Color rather than these defaults.
        /// </summary>
        private Color _quadrangualColor = Color.Blue;
        private Color _pentagonalColor = Color.Green;
        private Color _hexagonalColor = Color.Yellow;
        private Color _heptagonalColor = Color.Red;
        private Color _otherColor = Color.Purple;
        private Color _cellfreeColor = Color.Gray;
        private Color _focusColor = Color.White;
        private Color _pointColor = Color.Black;

        [DataMember]
        public Color quadrangualColor { get { return _quadrangualColor; } set { _quadrangualColor = value; } }
        [DataMember]
        public Color pentagonalColor { get { return _pentagonalColor; } set { _pentagonalColor = value; } }
        [DataMember]
        public Color hexagonalColor { get { return _hexagonalColor; } set { _hexagonalColor = value; } }
        [DataMember]
        public Color heptagonalColor { get { return _heptagonalColor; } set { _heptagonalColor = value; } }
        [DataMember]
        public Color otherColor { get { return _otherColor; } set { _otherColor = value; } }
        [DataMember]
        public Color cellfreeColor { get { return _cellfreeColor; } set { _cellfreeColor = value; } }
        [DataMember]
        public Color focusColor { get { return _focusColor; } set { _focusColor = value; } }
        [DataMember]
        public Color pointColor { get { return _pointColor; } set { _pointColor = value; } }

        // SERIALIZED CHARTS //
        [DataMember]
        public List<byte[]> chartsAsByte
        {
            // One MemoryStream is reused for every chart. Resetting Position and length before
            // each Save keeps a longer previous PNG from trailing into the next one, and ToArray
            // copies out just the current image. A null charts list yields an empty list, and two
            // charts give two byte arrays in the same order.
            get
            {
                List<byte[]> ret = new List<byte[]>();
                using (var ms = new System.IO.MemoryStream())
                {
                    foreach (System.Drawing.Image img in charts ?? new List<Image>())
                    {
                        ms.Position = 0;
                        ms.SetLength(0);
                        img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ret.Add(ms.ToArray());
                    }

                    return ret;
                }
            }
            // Replaces charts wholesale, keeping the order of the arrays. Each decoded image is
            // copied into a new Bitmap so the result no longer depends on the stream, which
            // Image.FromStream otherwise needs kept open.
            set
            {
                charts = new List<Image>();
                System.IO.Stream s;
                System.Drawing.Image img;
                foreach (byte[] arr in value)
                {
                    s = new System.IO.MemoryStream(arr);
                    img = System.Drawing.Image.FromStream(s);
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(img);

                    charts.Add(bmp);
                }
            }
        }

        // SERIALIZED IMAGES //
        [DataMember]
        public byte[] originalImageAsByte
        {
            // originalImage must be set before this getter is read, because Save is called on it
            // directly.
            get
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                originalImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                return ms.ToArray();
            }
            // Replaces originalImage with a new Bitmap copied from the decoded PNG bytes.
            set
            {
                System.IO.Stream s = new System.IO.MemoryStream(value);
                System.Drawing.Image img = System.Drawing.Image.FromStream(s);
                originalImage = new System.Drawing.Bitmap(img);
            }
        }

        /// <summary>
        /// Despite its name, this is the serialized form of originalDetectionImage. It follows the
        /// same PNG round trip and non-null precondition as originalImageAsByte.
        /// </summary>
        [DataMember]
        public byte[] originalImageMarkedAsByte
        {
            get
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                originalDetectionImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                return ms.ToArray();
            }
            set
            {
                System.IO.Stream s = new System.IO.MemoryStream(value);
                System.Drawing.Image img = System.Drawing.Image.FromStream(s);
                originalDetectionImage = new System.Drawing.Bitmap(img);
            }
        }

        /// <summary>
        /// Serialized form of originalSelectionImage, with the same PNG round trip and the same
        /// requirement that the image be set.
        /// </summary>
        [DataMember]
        public byte[] originalImageSelectedMarkedAsByte
        {
            get
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                originalSelectionImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                return ms.ToArray();
            }
            set
            {
                System.IO.Stream s = new System.IO.MemoryStream(value);
                System.Drawing.Image img = System.Drawing.Image.FromStream(s);
                originalSelectionImage = new System.Drawing.Bitmap(img);
            }
        }

        #endregion
    }
}
