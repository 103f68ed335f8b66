using Bioinformatics;
using Image_Importer;
using SingleMoleculAnalysisSimpleModul;
using SingleMoleculAnalysisSimpleModul.Algorithms;
using SingleMoleculAnalysisSimpleModul.Data_Objects;
using SingleMoleculeAnalysisSimpleModul;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace NanoDetect.Tests
{
    /// <summary>
    /// Single-molecule module (012): detection, statistics and exported rows on frames made here.
    /// </summary>
    public class SingleMoleculeTests
    {
        private const int Size = 64;

        /// <summary>
        /// Dark frame (background counts) with Gaussian bright spots at (row, column).
        /// </summary>
        private static double[][] darkFrame(int size, double background, Point[] spots, double peak)
        {
            double[][] frame = new double[size][];
            for (int r = 0; r < size; r++)
            {
                frame[r] = new double[size];
                for (int c = 0; c < size; c++)
                {
                    double value = background;
                    foreach (Point s in spots)
                    {
                        value += peak * Math.Exp(-((r - s.X) * (r - s.X) + (c - s.Y) * (c - s.Y)) / 2.0);
                    }
                    frame[r][c] = value;
                }
            }
            return frame;
        }

        /// <summary>
        /// White-light frame: bright noisy background with a dark ring (the cell border) around (row, column).
        /// </summary>
        private static double[][] whiteLightFrame(int size, Point center, double radius)
        {
            Random random = new Random(3);
            double[][] frame = new double[size][];
            for (int r = 0; r < size; r++)
            {
                frame[r] = new double[size];
                for (int c = 0; c < size; c++)
                {
                    double d = Math.Sqrt((r - center.X) * (r - center.X) + (c - center.Y) * (c - center.Y));
                    frame[r][c] = Math.Abs(d - radius) < 2 ? 2000 : 8000 + random.Next(-300, 300);
                }
            }
            return frame;
        }

        private static ImageDataSaver makeStore(string name, List<double[][]> frames, double[][] white)
        {
            ImageDataSaver store = new ImageDataSaver(name);
            store.connectImageFiles(name, "[white] " + name);
            foreach (double[][] frame in frames)
            {
                store.addImage(name, new MyImage(frame), 1000);
            }
            store.addImage("[white] " + name, new MyImage(white), -1);
            return store;
        }

        private static ResultDataSaver makeSaver(string name, int frames)
        {
            ResultDataSaver saver = new ResultDataSaver(name, "GroupA");
            saver.sampleID = "7";
            saver.scalingFactor = 1000;
            saver.crop = Size;
            saver.imageCount = frames;
            return saver;
        }

        [Fact]
        public void MoleculeDetectionFindsBrightSpots()
        {
            string name = "sm_molecules_test.SPE";
            Point[] spots0 = { new Point(15, 20), new Point(40, 45) };
            Point[] spots1 = { new Point(30, 12) };
            List<double[][]> frames = new List<double[][]> { darkFrame(Size, 100, spots0, 800), darkFrame(Size, 100, spots1, 800) };
            ImageDataSaver store = makeStore(name, frames, whiteLightFrame(Size, new Point(32, 32), 20));
            ResultDataSaver saver = makeSaver(name, 2);
            try
            {
                MoleculeDetectionAlgorithms.doSingleMoleculeDetection(store, saver);
            }
            finally
            {
                File.Delete("./" + name + ".csv");
            }

            Assert.Equal(2, saver.singleMolecules.Count);
            Assert.Equal(spots0.OrderBy(p => p.X), saver.singleMolecules[0].Select(m => m.coordinate).OrderBy(p => p.X));
            Assert.Equal(spots1, saver.singleMolecules[1].Select(m => m.coordinate));
            Assert.Equal(900, saver.singleMolecules[1][0].intensity, 6);
            // one painted frame per frame, the molecule marked red at (column, row)
            Assert.Equal(2, store.paintedDetectionBitmaps[name].Count);
            Assert.Equal(Color.Red.ToArgb(), store.paintedDetectionBitmaps[name][1].GetPixel(12, 30).ToArgb());
        }

        [Fact]
        public void CellDetectionFindsRingOnWhiteLightFrame()
        {
            int size = 128;
            string name = "sm_cells_test.SPE";
            ImageDataSaver store = new ImageDataSaver(name);
            store.connectImageFiles(name, "[white] " + name);
            store.addImage("[white] " + name, new MyImage(whiteLightFrame(size, new Point(60, 66), 24)), -1);
            ResultDataSaver saver = makeSaver(name, 1);
            saver.crop = size;

            CellDetectionAlgorithms.doCellDetection(store.getImageWhitelight("[white] " + name, 0, size), "[white] " + name, saver, store);

            Assert.Single(saver.cells);
            Point[] box = saver.cells[0].boundingBox;
            // bounding box (X = column, Y = row) around the ring
            Assert.InRange((box[0].X + box[1].X) / 2.0, 60, 72);
            Assert.InRange((box[0].Y + box[2].Y) / 2.0, 54, 66);
            Assert.InRange(box[1].X - box[0].X, 40, 56);
            Assert.InRange(box[2].Y - box[1].Y, 40, 56);
        }
    }
}
