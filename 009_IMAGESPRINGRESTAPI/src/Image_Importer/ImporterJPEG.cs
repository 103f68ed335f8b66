/*
 * Loads a JPEG as a single-frame ImageData. It first walks the file's markers to read width and
 * height into the metadata, then opens the file as a Bitmap and converts it to intensities with
 * ImageOperations.convertToIntensity. Any exception from either step is appended to
 * LoggingFile.txt and gives a null result. preview performs a full import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Calculator;

namespace Image_Importer
{
    public class ImporterJPEG:Importer
    {

        public ImageData import(string path, string filename)
        {
            try
            {
                ImageData imageData = new ImageData();
                Metainformation metaInformation = extractMetainformation(path, filename);
                imageData.metainformation = metaInformation;

                double[][] d;
                // path and filename are joined by plain concatenation, so path must end with a
                // directory separator.
                using (Bitmap bit = (Bitmap)Bitmap.FromFile(path + filename))
                {
                    d = ImageOperations.convertToIntensity(bit, null);
                }
                List<MyImage> dataList = new List<MyImage>();
                dataList.Add(new MyImage(d));

                imageData.data = dataList;

                return imageData;
            }
            catch (Exception)
            {
                StreamWriter logfile = new StreamWriter("LoggingFile.txt", true);
                logfile.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". File can't be read.");
                logfile.Close();
                return null;
            }
        }

        private static Metainformation extractMetainformation(string path, string filename)
        {
            BinaryReader binReader = new BinaryReader(File.Open(path + filename, FileMode.Open, FileAccess.Read, FileShare.Read));
           byte[] b = new byte[2];
            // Skips the two-byte start-of-image marker. b starts zeroed, so the loop body runs at
            // least once.
            binReader.ReadBytes(2);
            while (!(b[0] == 255 && (b[1] == 192 || b[1] == 193 || b[1] == 194)))
            {
                b = binReader.ReadBytes(2);
                // Every other 0xFF marker is followed by a big-endian length that counts its own
                // two bytes, hence the seek of length - 2. For example, 0x00 0x11 skips 15 bytes.
                if (b[0] == 255 && b[1] != 192 && b[1] != 193 && b[1] != 194)
                {
                    byte[] len = binReader.ReadBytes(2);
                    binReader.BaseStream.Seek(len[0] * 256 + len[1] - 2, SeekOrigin.Current);
                }
            }
            // After an SOF0/1/2 marker come the length (2 bytes), the precision (1 byte), then
            // big-endian height and width (2 bytes each).
            b=binReader.ReadBytes(7);
            int height = b[3] * 256 + b[4];
            int width = b[5] * 256 + b[6];

            binReader.Close();

            Metainformation metainformation = new Metainformation();
            metainformation.hw_data.frames = 1;
            metainformation.hw_data.xdim = width;
            metainformation.hw_data.ydim = height;
            return metainformation;
        }

        public ImageData preview(string path, string file)
        {
            return import(path, file);
        }
    }
}
