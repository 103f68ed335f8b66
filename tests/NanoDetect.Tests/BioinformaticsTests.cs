/*
 * Checks two parts of the Bioinformatics library against inputs built by hand. The first test
 * builds a two-level tree of named data objects and saves it through Document. It then loads the
 * tree back from the compressed file beside the chosen path and compares every leaf, including a
 * null bitmap. The second test builds two constant-valued frames and a rectangular cell outline,
 * then checks that configureOriginalPart cuts the same masked region out of each frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Bioinformatics;
using Xunit;

namespace NanoDetect.Tests
{
    public class BioinformaticsTests
    {
        [Fact]
        public void documentRoundTripKeepsACompositeOfSeveralTypes()
        {
            // Every pixel gets its own colour, e.g. (2, 1) becomes ARGB (255, 20, 101, 7), so a
            // reload that swaps rows and columns or mirrors the image fails the pixel comparison
            // below.
            Bitmap picture = new Bitmap(3, 2);
            for (int y = 0; y < 2; y++)
                for (int x = 0; x < 3; x++)
                    picture.SetPixel(x, y, Color.FromArgb(255, 10 * x, 100 + y, 7));

            // After loading, components are found again by name through getComponent, so each name
            // must be unique within its parent.
            CompositeData data = new CompositeData("SingleMoleculeAnalysis");
            CompositeData gui = new CompositeData("GuiStates");
            gui.addData(new IntegerData(4, "scalingFactor"));
            gui.addData(new DictionaryData<string, Color>(new Dictionary<string, Color> { { "groupA", Color.FromArgb(255, 1, 2, 3) } }, "GroupColors"));
            gui.addData(new StringData("groupA", "lastGroup"));
            data.addData(gui);
            CompositeData result = new CompositeData("ResultSaver");
            result.addData(new DoubleData(2.5, "alpha"));
            result.addData(new BoolData(true, "cellsDetected"));
            result.addData(new DoubleDataList(new List<double> { 1.5, -3 }, "estimatedBackground"));
            result.addData(new IntegerList(new List<int> { 7, 8, 9 }, "settings"));
            result.addData(new IntegerList(new List<int> { 40000 }, "pixelCounts"));
            result.addData(new StringDataList(new List<string> { "a.spe", "b.spe" }, "files"));
            result.addData(new ColorData(Color.FromArgb(200, 30, 60, 90), "color"));
            result.addData(new BitmapData(picture, "image"));
            // A null bitmap is stored too and must come back as null rather than as an empty
            // image.
            result.addData(new BitmapData(null, "paintBitmap"));
            data.addData(result);

            // A directory named by a GUID keeps repeated runs apart; the finally block deletes it
            // with everything saved inside.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Document doc = new Document(Path.Combine(dir, "project.xml"));
                doc.setData(data);
                // Saving is expected to write a compressed file with the .gz extension in place of
                // the .xml name, so no .xml file may remain.
                doc.saveToXML();
                Assert.False(File.Exists(Path.Combine(dir, "project.xml")));

                CompositeData loaded = new Document(null).loadFromXML(Path.Combine(dir, "project.gz"));
                Assert.Equal("SingleMoleculeAnalysis", loaded.name);
                CompositeData lgui = (CompositeData)loaded.getComponent("GuiStates");
                Assert.Equal(4, ((IntegerData)lgui.getComponent("scalingFactor")).value);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3), ((DictionaryData<string, Color>)lgui.getComponent("GroupColors")).value["groupA"]);
                Assert.Equal("groupA", ((StringData)lgui.getComponent("lastGroup")).value);

                CompositeData lresult = (CompositeData)loaded.getComponent("ResultSaver");
                Assert.Equal(2.5, ((DoubleData)lresult.getComponent("alpha")).value);
                Assert.True(((BoolData)lresult.getComponent("cellsDetected")).value);
                Assert.Equal(new List<double> { 1.5, -3 }, ((DoubleDataList)lresult.getComponent("estimatedBackground")).value);
                Assert.Equal(new List<int> { 7, 8, 9 }, ((IntegerList)lresult.getComponent("settings")).value);
                Assert.Equal(new List<int> { 40000 }, ((IntegerList)lresult.getComponent("pixelCounts")).value);
                Assert.Equal(new List<string> { "a.spe", "b.spe" }, ((StringDataList)lresult.getComponent("files")).value);
                Assert.Equal(Color.FromArgb(200, 30, 60, 90), ((ColorData)lresult.getComponent("color")).value);
                Bitmap lpicture = ((BitmapData)lresult.getComponent("image")).value;
                Assert.Equal(3, lpicture.Width);
                Assert.Equal(2, lpicture.Height);
                // Colours are compared through ToArgb, which looks only at the packed channel
                // values, because Color equality also compares name and known-colour state.
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 3; x++)
                        Assert.Equal(picture.GetPixel(x, y).ToArgb(), lpicture.GetPixel(x, y).ToArgb());
                Assert.Null(((BitmapData)lresult.getComponent("paintBitmap")).value);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void configureOriginalPartMasksEveryFrameOfANonSquareImage()
        {
            // 4 rows x 7 columns; frame c holds the value c + 1 everywhere
            List<double[][]> frames = new List<double[][]>();
            for (int c = 0; c < 2; c++)
            {
                double[][] frame = new double[4][];
                for (int y = 0; y < 4; y++)
                {
                    frame[y] = new double[7];
                    for (int x = 0; x < 7; x++) frame[y][x] = c + 1;
                }
                frames.Add(frame);
            }
            Cell cell = new Cell(3, 2, 4, 2, 3);
            // The outline is the rectangle from (1, 1) to (5, 3), while the bounding box spans the
            // whole 7 x 4 image in the corner order top-left, top-right, bottom-left,
            // bottom-right.
            cell.points = new List<Point> { new Point(1, 1), new Point(5, 1), new Point(5, 3), new Point(1, 3) };
            cell.boundingBox = new[] { new Point(0, 0), new Point(6, 0), new Point(0, 3), new Point(6, 3) };

            cell.configureOriginalPart(frames);

            // The count must lie between the 4 outline corners and 27, one less than the 28 pixels
            // of the 7 x 4 box, so at least one pixel of the box is masked out; both frames must
            // give the same count.
            Assert.Equal(2, cell.cellCounts.Count);
            int count = cell.cellCounts[0];
            Assert.InRange(count, 4, 27);
            Assert.Equal(count, cell.cellCounts[1]);
            // Frame c holds c + 1 everywhere, so its cut-out part sums to (c + 1) times the count
            // only if pixels outside the mask add nothing; with a count of 15, frame 1 must sum to
            // 30.
            for (int c = 0; c < 2; c++)
            {
                double sum = 0;
                foreach (double[] row in cell.originalImagePart[c]) foreach (double v in row) sum += v;
                Assert.Equal((c + 1) * count, sum);
            }
        }
    }
}
