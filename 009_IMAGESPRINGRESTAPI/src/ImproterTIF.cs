/*
 * Reads a TIFF from memory with LibTiff and turns its first image into one frame of doubles, one
 * array per row. extractMetainformation records width, height and a frame count of 1. importData
 * then checks those sizes against LibTiff's scanline size and converts each scanline, reading
 * 8-bit samples as one byte and all others as two. preview runs the same full import.
 */
using System;
using System.Collections.Generic;
using BitMiracle.LibTiff.Classic;

namespace Image_Importer
{
    public class ImporterTIF : Importer
    {
        public ImageData import(string path, string filename)
        {
            List<MyImage> matrices = new List<MyImage>();
            Metainformation meta = new Metainformation();
            matrices.Add(new MyImage(importData(path, filename,out meta)));

            ImageData imgData = new ImageData();
            imgData.data = matrices;
            imgData.metainformation = meta;

            return imgData;
        }
        
        private double[][] importData(string path, string filename, out Metainformation metainf)
        {
            byte[] buffer;
            buffer = System.IO.File.ReadAllBytes(path+filename);
            System.IO.MemoryStream memstr = new System.IO.MemoryStream(buffer);

            // The whole file is read into a MemoryStream and opened from there, so LibTiff reads
            // no data from the file path itself.
            using (Tiff image = Tiff.ClientOpen("in-memory","r", memstr, new TiffStream()))
            {
                metainf = extractMetainformation(image);

                FieldValue[] bitsField = image.GetField(TiffTag.BITSPERSAMPLE);
                // A missing BITSPERSAMPLE tag counts as 1 bit, which is not 8, so such images are
                // read as two bytes per pixel.
                int bitsPerSample = bitsField != null ? bitsField[0].ToInt() : 1;
                int bytesPerPixel = bitsPerSample == 8 ? 1 : 2;
                int scanlineSize = image.ScanlineSize();

                // Guards the row loop. A 1000-pixel-wide 16-bit image needs 2000 bytes per
                // scanline, and the long cast keeps xdim * bytesPerPixel from overflowing int.
                if (metainf.hw_data.xdim < 0 || metainf.hw_data.ydim < 0
                    || (long)metainf.hw_data.xdim * bytesPerPixel > scanlineSize)
                {
                    throw new System.IO.InvalidDataException("Image dimensions do not match the scanline size of " + filename + ".");
                }

                byte[] scanline = new byte[scanlineSize];
                List<double[]> rows = new List<double[]>();

                for (int i = 0; i < metainf.hw_data.ydim; i++)
                {
                    if (!image.ReadScanline(scanline, i))
                    {
                        throw new System.IO.InvalidDataException("Could not read scanline " + i + " of " + filename + ".");
                    }
                    double[] row = new double[metainf.hw_data.xdim];
                    int readStreamCounter = 0;

                    for (int j = 0; j < metainf.hw_data.xdim; j++)
                    {
                        if (bitsPerSample == 8)
                        {
                            row[j] = scanline[readStreamCounter];
                            readStreamCounter++;
                        }
                        else
                        {
                            // Assembles a 16-bit value low byte first: bytes 0x34 then 0x12 give
                            // 0x1234, which is 4660.
                            row[j] = (((scanline[readStreamCounter + 1]) << 8) | (scanline[readStreamCounter]));
                            readStreamCounter += 2;
                        }
                    }
                    rows.Add(row);
                }

                double[][] loadData = rows.ToArray();

                image.Dispose();
                memstr.Close();

                return loadData;
            }
        }

        private Metainformation extractMetainformation(Tiff image)
        {
            Metainformation metainf = new Metainformation();

            metainf.hw_data.frames = 1;

            FieldValue[] value = image.GetField(TiffTag.IMAGEWIDTH);
            // GetField returns null when the tag is absent, so a file without width or height
            // throws NullReferenceException here.
            Int32 width = value[0].ToInt();
            metainf.hw_data.xdim = width;

            value = image.GetField(TiffTag.IMAGELENGTH);
            Int32 height = value[0].ToInt();
            metainf.hw_data.ydim = height;

            return metainf;
        }
        
        public ImageData preview(string path, string filename)
        {
            return import(path, filename);
        }
    }
}
