/*
 * Stores, per sample, every frame added under a name (the sample's own file or a connected
 * white-light file) and hands out copies of them, optionally cropped, as arrays, images or
 * bitmaps. Detection results are painted onto copies of the sample's frames and kept as one bitmap
 * list per file name. resetDetectionResults drops these bitmaps but keeps the frames. Only the
 * file name, path and file connections go into a saved data object, so frames and bitmaps are not
 * written with it.
 */
using Bioinformatics;
using Calculator;
using Image_Importer;
using SingleMoleculAnalysisSimpleModul;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SingleMoleculeAnalysisSimpleModul
{
    /// <summary>
    /// Frame store of one sample: the frames of its SPE file and of its white-light file,
    /// and the bitmaps painted with the detection results.
    /// </summary>
    public class ImageDataSaver
    {
        #region Properties

        public string filename { get; set; }
        public string path { get; set; }

        /// <summary>
        /// SPE name -> name of its white-light frames ("[white] " + file name).
        /// </summary>
        public Dictionary<string, string> fileConnections { get; set; }

        public Dictionary<string, List<Bitmap>> paintedDetectionBitmaps { get; set; }
        public Dictionary<string, List<Bitmap>> detectedCellsBitmap { get; set; }
        public Dictionary<string, List<Bitmap>> detectedMoleculesBitmap { get; set; }

        /// <summary>
        /// Frames per name, in the order addImage received them, so a frame's index is its position
        /// of arrival.
        /// </summary>
        private Dictionary<string, List<MyImage>> images;

        #endregion

        #region Constructor

        public ImageDataSaver(string filename)
        {
            this.filename = filename;
            this.fileConnections = new Dictionary<string, string>();
            this.paintedDetectionBitmaps = new Dictionary<string, List<Bitmap>>();
            this.detectedCellsBitmap = new Dictionary<string, List<Bitmap>>();
            this.detectedMoleculesBitmap = new Dictionary<string, List<Bitmap>>();
            this.images = new Dictionary<string, List<MyImage>>();
        }

        #endregion

        #region Frames

        public void connectImageFiles(string speName, string whiteName)
        {
            // A second call for the same SPE name replaces the earlier white-light name.
            fileConnections[speName] = whiteName;
        }

        public void addImage(string name, MyImage frame, int scaling)
        {
            // The list for a name is created with its first frame.
            if (!images.ContainsKey(name))
            {
                images.Add(name, new List<MyImage>());
            }
            images[name].Add(frame);
        }

        /// <summary>
        /// Copy of frame frameIdx of name as [row][column], cut to crop x crop when the frame is larger.
        /// </summary>
        public double[][] getImage(string name, int startFrame, int frameIdx, int crop)
        {
            // Throws KeyNotFoundException if no frame was added under name, and
            // ArgumentOutOfRangeException if frameIdx is past the frames added.
            double[][] data = images[name][frameIdx].data;
            // Cropping happens only for a positive crop and a frame larger than it in either
            // direction. A 512 x 400 frame with crop 256 is cut, while the same frame with crop 0
            // or 600 is returned as is.
            if (crop > 0 && (data.Length > crop || data[0].Length > crop))
            {
                data = ImageOperations.cropImages(data, crop);
            }
            // Each row is cloned, so callers can change the returned array without touching the
            // stored frame.
            return data.Select(row => (double[])row.Clone()).ToArray();
        }

        public MyImage getImageWhitelight(string whiteName, int idx, int crop)
        {
            MyImage image = new MyImage(getImage(whiteName, 0, idx, crop));
            // The metainformation is taken from the stored frame, because the new image is built
            // from pixel data only.
            image.metainformation = images[whiteName][idx].metainformation;
            return image;
        }

        public Bitmap getImageByNameBitmap(string name, int startFrame, int scaling, bool flag, int crop, ResultDataSaver saver, int frameIdx)
        {
            return ImageOperations.createGeneralBitmap_scaling(getImage(name, startFrame, frameIdx, crop), scaling, flag);
        }

        /// <summary>
        /// {width, height} of the (cropped) frames.
        /// </summary>
        public int[] getSizes(string name, int startFrame, int crop)
        {
            // Measured on frame 0 after cropping, so the sizes hold for other frames only if they
            // have the same size.
            double[][] data = getImage(name, startFrame, 0, crop);
            return new int[] { data[0].Length, data.Length };
        }

        #endregion

        #region Detection results

        public Dictionary<string, List<Bitmap>> getPaintedDetectionBitmaps()
        {
            return paintedDetectionBitmaps;
        }

        public void resetDetectionResults()
        {
            paintedDetectionBitmaps.Clear();
            detectedCellsBitmap.Clear();
            detectedMoleculesBitmap.Clear();
        }

        /// <summary>
        /// Produces one bitmap per entry of positions: entry i is painted on frame i of
        /// saver.filename, so at least positions.Count frames must be stored under that name. The
        /// new list replaces any earlier one for that file.
        /// </summary>
        public void saveSingleMoleculeDetectionResults(ResultDataSaver saver, List<Point[]> positions, int scaling)
        {
            List<Bitmap> bitmaps = new List<Bitmap>();
            for (int i = 0; i < positions.Count; i++)
            {
                MyImage frame = new MyImage(getImage(saver.filename, saver.startFrame, i, saver.crop));
                bitmaps.Add(DetectionAlgorithms.paintSingleMolecules_points(positions[i], frame, scaling));
            }
            paintedDetectionBitmaps[saver.filename] = bitmaps;
        }

        public void refreshingleMoleculeDetectionResults(ResultDataSaver saver)
        {
            List<Point[]> positions = new List<Point[]>();
            // Pads to imageCount entries. With imageCount 5 and 3 molecule lists, frames 3 and 4
            // get empty point arrays and are painted without molecules.
            for (int i = 0; i < saver.imageCount; i++)
            {
                if (i < saver.singleMolecules.Count)
                {
                    positions.Add(saver.singleMolecules[i].Select(m => m.coordinate).ToArray());
                }
                else
                {
                    positions.Add(new Point[0]);
                }
            }
            saveSingleMoleculeDetectionResults(saver, positions, saver.scalingFactor);
        }

        #endregion

        #region Saving

        public void addToDataObject(CompositeData data)
        {
            CompositeData imageSaver = new CompositeData("ImageDataSaver");
            imageSaver.addData(new StringData(this.filename, "filename"));
            imageSaver.addData(new StringData(this.path, "path"));
            imageSaver.addData(new DictionaryData<string, string>(this.fileConnections, "fileConnections"));
            data.addData(imageSaver);
        }

        #endregion
    }
}
