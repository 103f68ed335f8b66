/*
 * Tests the image importers against files built in a fresh temporary directory and checks the
 * ImageData shape, pixel values and metadata they return. SPE files are made from a fixed header
 * and a uint16 ramp, TIFF files through LibTiff, and JPEG files through System.Drawing. Each pixel
 * value encodes its frame, row and column, so a single asserted value exposes a swapped axis or a
 * wrong frame offset. xUnit builds a new instance per test, so the constructor creates the
 * directory and Dispose removes it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using Image_Importer;
using Xunit;

namespace NanoDetect.Tests
{
    public class ImporterTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps the directories of separate instances apart. The trailing
        /// separator lets tests build paths as dir + name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nd-import-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public ImporterTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes every file a test wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>The 4100-byte SPE header with the fields the importers read (uint16 data).</summary>
        internal static byte[] speHeader(string version, int xdim, int ydim, int frames)
        {
            // The array starts zeroed, so any header byte not written below stays zero.
            byte[] header = new byte[4100];
            // Copies the given bytes into the header at the given byte offset.
            Action<int, byte[]> put = (offset, bytes) => Array.Copy(bytes, 0, header, offset, bytes.Length);
            put(20, Encoding.ASCII.GetBytes("01Jan2020"));
            // The width is stored as two bytes at offset 42, and the height as two bytes at offset
            // 656.
            put(42, BitConverter.GetBytes((ushort)xdim));
            put(108, BitConverter.GetBytes((ushort)3));
            put(172, Encoding.ASCII.GetBytes("103000"));
            put(656, BitConverter.GetBytes((ushort)ydim));
            // Tests vary only this string ("9.1.50" against "2.5.21") to drive the importer down
            // different paths for the same pixel layout.
            put(688, Encoding.ASCII.GetBytes(version));
            // The frame count is written as a four-byte int, unlike the two-byte dimensions.
            put(1446, BitConverter.GetBytes(frames));
            put(2996, BitConverter.GetBytes(0x01234567u));
            return header;
        }

        /// <summary>
        /// SPE file in which pixel (x, y) of frame f holds 100 f + 10 y + x.
        /// </summary>
        private string writeSpe(string name, string version, int xdim, int ydim, int frames)
        {
            // Frames follow the header back to back, row by row, with x varying fastest. For
            // example, frame 2, y 1, x 3 is written as 213.
            using (BinaryWriter writer = new BinaryWriter(File.Create(dir + name)))
            {
                writer.Write(speHeader(version, xdim, ydim, frames));
                for (int f = 0; f < frames; f++)
                {
                    for (int y = 0; y < ydim; y++)
                    {
                        for (int x = 0; x < xdim; x++)
                        {
                            writer.Write((ushort)(100 * f + 10 * y + x));
                        }
                    }
                }
            }
            // Only the name is returned, because import takes the directory and the file name as
            // separate arguments.
            return name;
        }

        [Fact]
        public void SdtControlSpe_ImportsFrameRangeAsRowsOfColumns()
        {
            // The file is 4 wide, 3 high and has 3 frames. A start of 1 and an end of 2 select two
            // frames, so the range is inclusive.
            string file = writeSpe("movie.spe", "9.1.50", 4, 3, 3);
            ImporterSPE importer = new ImporterSPE();
            importer.setStartFrame(1);
            importer.setEndFrame(2);

            ImageData images = importer.import(dir, file);

            Assert.Equal(2, images.data.Count);
            Assert.Equal(3, images.data[0].data.Length);
            Assert.Equal(4, images.data[0].data[0].Length);
            // data[0] is frame 1, so row 2, column 3 holds 100 + 20 + 3 = 123.
            Assert.Equal(123, images.data[0].data[2][3]);
            Assert.Equal(201, images.data[1].data[0][1]);
            Assert.Equal(4, images.metainformation.hw_data.xdim);
            Assert.Equal(3, images.metainformation.hw_data.ydim);
            // The metadata still reports all 3 frames in the file, not the 2 that were imported.
            Assert.Equal(3, images.metainformation.hw_data.frames);
        }

        [Fact]
        public void SdtControlSpeOfOneRow_ReadsEveryValue()
        {
            // Both frames are read because no range is set. Each frame is only one row high.
            string file = writeSpe("line.spe", "9.1.50", 3, 1, 2);

            ImageData images = new ImporterSPE().import(dir, file);

            // Because each frame is a single row, the two frames come back as the two rows of one
            // image rather than as two images.
            Assert.Single(images.data);
            double sum = 0;
            foreach (double[] row in images.data[0].data)
            {
                foreach (double value in row)
                {
                    sum += value;
                }
            }
            // The total covers every stored value: 0..2 from frame 0 and 100..102 from frame 1.
            Assert.Equal(0 + 1 + 2 + 100 + 101 + 102, sum);
            Assert.Equal(new double[] { 100, 101, 102 }, images.data[0].data[1]);
        }

        [Fact]
        public void PlainWinViewSpeOfOneRow_GivesOneRowPerFrame()
        {
            // With the other version string, the same one-row layout is still expected to give
            // each frame its own row of data[0].
            string file = writeSpe("line.spe", "2.5.21", 3, 1, 2);
            ImporterSPE importer = new ImporterSPE();
            importer.setEndFrame(1);

            ImageData images = importer.import(dir, file);

            Assert.Equal(new double[] { 0, 1, 2 }, images.data[0].data[0]);
            Assert.Equal(new double[] { 100, 101, 102 }, images.data[0].data[1]);
        }

        [Fact]
        public void ScanComment_WithABlankYStart_IsRead()
        {
            // The 2x2 header leaves room for one small frame. The comment text is placed over
            // bytes 200 to 599.
            byte[] header = speHeader("9.1.50", 2, 2, 1);
            char[] comment = new string('0', 400).ToCharArray();
            "COMVER05".CopyTo(0, comment, 60, 8);
            "000000500000000700".CopyTo(0, comment, 117, 18);
            // Blanks overwrite the digits at 169 to 177, and the test expects a scan_start_y_in_mm
            // of 0 from them.
            for (int i = 169; i < 178; i++)
            {
                comment[i] = ' ';
            }
            Array.Copy(Encoding.ASCII.GetBytes(comment), 0, header, 200, 400);
            // The 8 extra bytes are one 2x2 frame of uint16 values.
            File.WriteAllBytes(dir + "scan.spe", header.Concat(new byte[8]).ToArray());

            Metainformation meta = new ImporterSPE().getMetaInformation(dir + "scan.spe");

            Assert.Equal(5, meta.versions.COM_MAJ);
            Assert.Equal(0, meta.experiment_parameters.scan_start_y_in_mm);
            // The final argument compares to 9 decimal places.
            Assert.Equal(0.0005, meta.experiment_parameters.t_delay_prebleach_in_Sec, 9);
            Assert.Equal(0.0007, meta.experiment_parameters.t_bleach_in_sec, 9);
        }

        [Fact]
        public void SdtControlSpe_PreviewGivesTwoFramesFromTheStart()
        {
            // The file is 2x2 with 4 frames, and the preview asks for 2 of them.
            string file = writeSpe("preview.spe", "9.1.51", 2, 2, 4);

            ImageData preview = new ImporterSPE().preview(dir, file, 2);

            Assert.Equal(2, preview.data.Count);
            // 211 traces to frame 2, row 1, column 1, and 300 traces to frame 3, row 0, column 0.
            // The two returned frames are therefore file frames 2 and 3.
            Assert.Equal(211, preview.data[0].data[1][1]);
            Assert.Equal(300, preview.data[1].data[0][0]);
        }

        [Fact]
        public void SpeHeader_IsReadWhileAnotherReaderHoldsTheFile()
        {
            string file = writeSpe("header.spe", "9.1.50", 5, 2, 7);
            // This stream keeps the file open with FileShare.Read. getMetaInformation has to open
            // it with a share mode compatible with that.
            using (new FileStream(dir + file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Metainformation meta = new ImporterSPE().getMetaInformation(dir + file);

                Assert.Equal(5, meta.hw_data.xdim);
                Assert.Equal(2, meta.hw_data.ydim);
                Assert.Equal(7, meta.hw_data.frames);
            }
        }

        [Fact]
        public void NonSpeFile_GivesNullAndALogLine()
        {
            File.WriteAllBytes(dir + "other.spe", new byte[5000]);
            // The current log length is recorded so the assertion only looks at text appended
            // during this test. The relative path resolves against the working directory.
            long logLength = File.Exists("LoggingFile.txt") ? new FileInfo("LoggingFile.txt").Length : 0;

            // A file of 5000 zero bytes carries none of the values speHeader writes, and import is
            // expected to return null.
            Assert.Null(new ImporterSPE().import(dir + "other.spe"));
            Assert.Contains("Controlnumber", File.ReadAllText("LoggingFile.txt").Substring((int)logLength));
        }

        [Fact]
        public void PlainWinViewSpe_ReadsTheChosenFrames()
        {
            string file = writeSpe("winview.spe", "2.5.21", 4, 3, 3);
            ImporterSPE importer = new ImporterSPE();
            importer.setStartFrame(1);
            importer.setEndFrame(2);

            ImageData images = importer.import(dir, file);

            Assert.Equal(2, images.data.Count);
            for (int f = 0; f < 2; f++)
            {
                Assert.Equal(3, images.data[f].data.Length);
                for (int y = 0; y < 3; y++)
                {
                    // f + 1 accounts for the start frame of 1. For example, f = 0 and y = 2 give
                    // 120, 121, 122 and 123.
                    Assert.Equal(new double[] { 0, 1, 2, 3 }.Select(x => 100.0 * (f + 1) + 10 * y + x), images.data[f].data[y]);
                }
            }
        }

        [Fact]
        public void Tif16Bit_ImportsRowsOfColumns()
        {
            using (Tiff tiff = Tiff.Open(dir + "image.tif", "w"))
            {
                // The image is 3x2, 16-bit grayscale with one sample per pixel, packed
                // contiguously.
                tiff.SetField(TiffTag.IMAGEWIDTH, 3);
                tiff.SetField(TiffTag.IMAGELENGTH, 2);
                tiff.SetField(TiffTag.BITSPERSAMPLE, 16);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                for (int row = 0; row < 2; row++)
                {
                    byte[] line = new byte[6];
                    for (int column = 0; column < 3; column++)
                    {
                        // Each sample is 1000 * row + column + 300, so row 1, column 2 is 1302.
                        Array.Copy(BitConverter.GetBytes((ushort)(1000 * row + column + 300)), 0, line, 2 * column, 2);
                    }
                    tiff.WriteScanline(line, row);
                }
            }

            // Rows are expected to map to image height and columns to width.
            ImageData image = new ImporterTIF().import(dir, "image.tif");

            Assert.Equal(new double[] { 300, 301, 302 }, image.data[0].data[0]);
            Assert.Equal(1302, image.data[0].data[1][2]);
            Assert.Equal(3, image.metainformation.hw_data.xdim);
        }

        [Fact]
        public void GeneralImageProcessor_ImportsJpegByItsExtension()
        {
            // The bitmap is a 6x4 solid white image. JPEG is lossy, so the pixel check allows the
            // range 250 to 255.
            using (Bitmap bitmap = new Bitmap(6, 4))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                }
                bitmap.Save(dir + "photo.jpg", ImageFormat.Jpeg);
            }

            // The importer is chosen from the ".jpg" extension of the second argument.
            ImageData image = GeneralImageProcessor.doImport(dir + "photo.jpg", "photo.jpg");

            // The outer array length is the height (4), and each row's length is the width (6).
            Assert.Equal(4, image.data[0].data.Length);
            Assert.Equal(6, image.data[0].data[0].Length);
            Assert.InRange(image.data[0].data[2][3], 250, 255);
            Assert.Equal(6, image.metainformation.hw_data.xdim);
            Assert.Equal(4, image.metainformation.hw_data.ydim);
        }

        [Fact]
        public void Printer_ReturnsTheSnapshotOfThePanel()
        {
            // A red 40x30 panel is used so the snapshot can be checked by its size and its centre
            // pixel (20, 15).
            using (Panel panel = new Panel { Size = new Size(40, 30), BackColor = Color.Red })
            {
                Image image = new Printing.Printer().getPrintedImage(panel);

                Assert.Equal(new Size(40, 30), image.Size);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(20, 15).ToArgb());
            }
        }
    }
}
