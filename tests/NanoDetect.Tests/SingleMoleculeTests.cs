/*
 * Checks the single-molecule module on synthetic frames. darkFrame paints Gaussian spots on a flat
 * background and whiteLightFrame paints a dark ring as a cell border. makeStore and makeSaver wrap
 * these in the image store and result saver that the algorithms read and fill. Molecule and cell
 * detection are tested on their own. The full analysis runs once per test class in the
 * AnalysedSample fixture, whose result, saver and store are shared by the tests that check counts,
 * intensities, distances and the exported ';' row.
 */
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
    public class SingleMoleculeTests : IClassFixture<SingleMoleculeTests.AnalysedSample>
    {
        private readonly AnalysedSample sample;

        public SingleMoleculeTests(AnalysedSample sample)
        {
            this.sample = sample;
        }

        /// <summary>
        /// One sample run through DetectionAlgorithms.performAnalysis: a ring cell on the white-light frame,
        /// frame 0 with molecules of 700 and 1100 counts in the cell and one of 1000 outside, frame 1 with one of 900 in the cell.
        /// </summary>
        public class AnalysedSample
        {
            /// <summary>
            /// One name keys the frames, the result saver and the analysis call.
            /// </summary>
            public const string Name = "sm_sample_test.SPE";
            public ImageDataSaver store;
            public ResultDataSaver saver;
            public CompositeData result;

            public AnalysedSample()
            {
                int size = 128;
                // Only the first layer carries the 100 background, so when the three layers are
                // summed the peaks of 600, 1000 and 900 become pixel values of 700, 1100 and 1000.
                double[][] frame0 = darkFrame(size, 100, new Point[] { new Point(55, 60) }, 600);
                double[][] inside = darkFrame(size, 0, new Point[] { new Point(68, 72) }, 1000);
                double[][] outside = darkFrame(size, 0, new Point[] { new Point(15, 20) }, 900);
                for (int r = 0; r < size; r++)
                {
                    for (int c = 0; c < size; c++)
                    {
                        frame0[r][c] += inside[r][c] + outside[r][c];
                    }
                }
                // Peak 800 on background 100 gives 900 counts at (62, 58), about 8.2 pixels from
                // the ring centre.
                double[][] frame1 = darkFrame(size, 100, new Point[] { new Point(62, 58) }, 800);
                // The ring has centre (60, 66) and radius 24. The frame 0 spots at (55, 60) and
                // (68, 72) lie 7.8 and 10 pixels from the centre, inside the ring; (15, 20) lies
                // far outside.
                store = makeStore(Name, new List<double[][]> { frame0, frame1 }, whiteLightFrame(size, new Point(60, 66), 24));
                saver = makeSaver(Name, 2);
                // Cropping to the full 128 pixels cuts no border, so the molecules stay where they
                // were painted.
                saver.crop = size;
                try
                {
                    result = DetectionAlgorithms.performAnalysis(saver, store, false, Name, Name);
                }
                finally
                {
                    // Removes the per-sample .csv in the working directory even when the analysis
                    // throws.
                    File.Delete("./" + Name + ".csv");
                }
            }
        }
        /// <summary>
        /// Crop used by makeSaver; the molecule test paints frames 8 pixels larger, so cropping
        /// shifts positions by 4.
        /// </summary>
        private const int Size = 64;

        /// <summary>
        /// Dark frame (background counts) with Gaussian bright spots at (row, column).
        /// </summary>
        internal static double[][] darkFrame(int size, double background, Point[] spots, double peak)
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
                        // Gaussian with sigma of one pixel: a spot's own pixel gets exactly
                        // background + peak. Five pixels away a spot adds peak·e^-12.5, so spots
                        // placed apart barely change each other's peaks. Point.X is the row and
                        // Point.Y the column.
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
        internal static double[][] whiteLightFrame(int size, Point center, double radius)
        {
            // The fixed seed gives the same noise, and so the same cell detection, on every run.
            Random random = new Random(3);
            double[][] frame = new double[size][];
            for (int r = 0; r < size; r++)
            {
                frame[r] = new double[size];
                for (int c = 0; c < size; c++)
                {
                    double d = Math.Sqrt((r - center.X) * (r - center.X) + (c - center.Y) * (c - center.Y));
                    // Pixels within 2 of the radius are 2000 and the rest are 8000 with noise from
                    // -300 to 299, so the ring is always darker than its surroundings.
                    frame[r][c] = Math.Abs(d - radius) < 2 ? 2000 : 8000 + random.Next(-300, 300);
                }
            }
            return frame;
        }

        private static ImageDataSaver makeStore(string name, List<double[][]> frames, double[][] white)
        {
            ImageDataSaver store = new ImageDataSaver(name);
            // Links the frames to their white-light image, whose name is the frames' name with the
            // [white] prefix.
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
            // frames of 72 x 72 pixels, analysed cut to the centre 64 x 64 (positions move by 4)
            Point[] spots0 = { new Point(19, 24), new Point(44, 49) };
            Point[] spots1 = { new Point(34, 16) };
            // Trace: with the 4-pixel crop offset, spot (19, 24) becomes (15, 20), (44, 49)
            // becomes (40, 45) and (34, 16) becomes (30, 12).
            List<double[][]> frames = new List<double[][]> { darkFrame(Size + 8, 100, spots0, 800), darkFrame(Size + 8, 100, spots1, 800) };
            ImageDataSaver store = makeStore(name, frames, whiteLightFrame(Size + 8, new Point(32, 32), 20));
            ResultDataSaver saver = makeSaver(name, 2);
            Assert.Equal(new[] { Size, Size }, store.getSizes(name, 0, saver.crop));
            try
            {
                MoleculeDetectionAlgorithms.doSingleMoleculeDetection(store, saver);
            }
            finally
            {
                File.Delete("./" + name + ".csv");
            }

            Assert.Equal(2, saver.singleMolecules.Count);
            Assert.Equal(new[] { new Point(15, 20), new Point(40, 45) }, saver.singleMolecules[0].Select(m => m.coordinate).OrderBy(p => p.X));
            Assert.Equal(new[] { new Point(30, 12) }, saver.singleMolecules[1].Select(m => m.coordinate));
            // 900 is the 800 peak plus the 100 background.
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

            // Only the white-light image is stored, and it is passed in at the full 128-pixel
            // crop.
            CellDetectionAlgorithms.doCellDetection(store.getImageWhitelight("[white] " + name, 0, size), "[white] " + name, saver, store);

            Assert.Single(saver.cells);
            Point[] box = saver.cells[0].boundingBox;
            // bounding box (X = column, Y = row) around the ring
            Assert.InRange((box[0].X + box[1].X) / 2.0, 60, 72);
            Assert.InRange((box[0].Y + box[2].Y) / 2.0, 54, 66);
            Assert.InRange(box[1].X - box[0].X, 40, 56);
            Assert.InRange(box[2].Y - box[1].Y, 40, 56);
        }
    
        [Fact]
        public void PerformAnalysisCountsMoleculesInTheCell()
        {
            CompositeData result = sample.result;
            // Three molecules in the cell over two frames: frame sums of 1800 and 900 average to a
            // SumInt of 1350, and (700 + 1100 + 900) / 3 = 900 is AvgCellInt.
            Assert.Equal(1, ((IntegerData)result.getComponent("cellCount")).value);
            Assert.Equal(3, ((IntegerData)result.getComponent("MolCount")).value);
            Assert.Equal(1350, ((DoubleData)result.getComponent("SumInt")).value, 6);
            Assert.Equal(900, ((DoubleData)result.getComponent("AvgCellInt")).value, 6);
            Assert.Equal(2, ((CompositeData)result.getComponent("detectedMolecules")).value.Count);
            Assert.Equal(2, ((CompositeData)result.getComponent("frameResults")).value.Count);
            // the molecule outside the cell is background, not counted
            Assert.Equal(3, sample.saver.singleMolecules[0].Count);
            Assert.Equal(2, sample.saver.singleMoleculesTocells[0][sample.saver.cells[0]].Count);
            Assert.Equal(2, sample.store.detectedCellsBitmap["[white] " + AnalysedSample.Name].Count);
            // the two molecules in the cell, (55, 60) and (68, 72), are 18 pixels apart (rounded)
            Assert.Equal(18, ((DoubleData)result.getComponent("DistComplete")).value, 6);
            Assert.Equal(18, ((DoubleData)result.getComponent("DistNearest")).value, 6);
        }

        [Fact]
        public void SampleWithMoleculesButNoCellsIsSaved()
        {
            ResultDataSaver saver = makeSaver("sm_nocell_test.SPE", 1);
            saver.singleMolecules.Add(new List<SingleMolecule> { new SingleMolecule(new Point(3, 4), 500) });
            // One molecule and no cells; the saver must still add one entry to the data object.
            DetectionAlgorithms.connectSingleMoleculesTocells(saver, Size, Size);
            CompositeData data = new CompositeData("Controls");

            saver.addToDataObject(data);

            Assert.Single(data.value);
        }

        [Fact]
        public void FrameAnalysisResultRowsHoldTheStatistics()
        {
            FrameAnalysisResult frames = new FrameAnalysisResult(sample.saver, sample.store);
            // Frame 0 holds the 700 and 1100 spots, frame 1 the 900 spot.
            Assert.Equal(new[] { 2, 1 }, frames.frameResults.Select(f => f.countMolecules));
            Assert.Equal(new[] { 1800.0, 900.0 }, frames.frameResults.Select(f => f.sumIntensity));
            Assert.Equal(1350.0, frames.result.sumIntensity, 6);
            double area = sample.saver.cells[0].area;
            Assert.True(area > 1000, "cell area " + area);
            // Frame 0's density is 2 molecules over the cell area in pixels.
            Assert.Equal(2 / area, frames.frameResults[0].density, 9);

            // the ';' row that the Antigen-D result merger reads back
            System.Text.StringBuilder row = new System.Text.StringBuilder();
            frames.saveToFile(row);
            FrameAnalysisResult read = new FrameAnalysisResult();
            // The written row ends with a newline, which is trimmed so the parser receives exactly
            // one row.
            read.loadfromXml(row.ToString().TrimEnd('\n'));
            Assert.Equal("GroupA", read.groupName);
            Assert.Equal(AnalysedSample.Name, read.result.filename);
            Assert.Equal("7", read.sampleID);
            Assert.Equal(3, read.result.countMolecules);
            Assert.Equal(1, read.result.countCells);
            Assert.Equal(900, read.result.averageCellIntensity, 6);
            Assert.Equal(frames.result.bulkIntensity, read.result.bulkIntensity, 6);
            Assert.Equal(0, read.result.negativeFiltering);
        }
    }
}
