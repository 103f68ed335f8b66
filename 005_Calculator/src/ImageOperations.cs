using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Conversions between bitmaps and intensity arrays ([row y][column x]), crops and bounding boxes.
    /// </summary>
    public static class ImageOperations
    {
        #region pixel layout

        /// <summary>
        /// One pixel of a Format32bppArgb bitmap as it lies in memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ColorARGB
        {
            public byte B;
            public byte G;
            public byte R;
            public byte A;
        }

        #endregion

        #region bitmap to arrays

        public static double[][] convertToIntensity(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int[] pixels = readArgb(bitmap);
            double[][] result = new double[bitmap.Height][];
            for (int y = 0; y < result.Length; y++)
            {
                result[y] = new double[width];
                for (int x = 0; x < width; x++)
                {
                    result[y][x] = intensity(pixels[y * width + x]);
                }
            }
            return result;
        }

        public static double[][] convertToIntensity(Bitmap bitmap, object unused)
        {
            return convertToIntensity(bitmap);
        }

        public static Color[][] convertBitmapToColorArray(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int[] pixels = readArgb(bitmap);
            Color[][] result = new Color[bitmap.Height][];
            for (int y = 0; y < result.Length; y++)
            {
                result[y] = new Color[width];
                for (int x = 0; x < width; x++)
                {
                    result[y][x] = Color.FromArgb(pixels[y * width + x]);
                }
            }
            return result;
        }

        /// <summary>
        /// Mean of 0.3 R + 0.59 G + 0.11 B inside the rectangle.
        /// </summary>
        public static double calculateMean(Bitmap bitmap, Rectangle rectangle)
        {
            int[] pixels = readArgb(bitmap);
            double sum = 0;
            for (int y = rectangle.Top; y < rectangle.Bottom; y++)
            {
                for (int x = rectangle.Left; x < rectangle.Right; x++)
                {
                    sum += intensity(pixels[y * bitmap.Width + x]);
                }
            }
            return sum / (rectangle.Width * rectangle.Height);
        }

        private static double intensity(int argb)
        {
            Color color = Color.FromArgb(argb);
            return 0.3 * color.R + 0.59 * color.G + 0.11 * color.B;
        }

        /// <summary>
        /// All pixels as ARGB values, row after row; 8bpp-indexed bitmaps are read through their palette.
        /// </summary>
        private static int[] readArgb(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int[] pixels = new int[width * height];
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            if (bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                Color[] palette = bitmap.Palette.Entries;
                BitmapData data = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
                byte[] row = new byte[width];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, width);
                    for (int x = 0; x < width; x++)
                    {
                        pixels[y * width + x] = palette[row[x]].ToArgb();
                    }
                }
                bitmap.UnlockBits(data);
            }
            else
            {
                BitmapData data = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width, width);
                }
                bitmap.UnlockBits(data);
            }
            return pixels;
        }

        #endregion

        #region arrays to bitmap

        /// <summary>
        /// Grey bitmap of the values. Values that lie in 0..255 (with a maximum above 1) are shown as they are;
        /// any other range (0/1 masks, raw camera counts, edge values) is stretched from its minimum to its maximum onto 0..255.
        /// </summary>
        public static Bitmap createGeneralBitmap(double[][] data)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            for (int y = 0; y < data.Length; y++)
            {
                for (int x = 0; x < data[y].Length; x++)
                {
                    min = Math.Min(min, data[y][x]);
                    max = Math.Max(max, data[y][x]);
                }
            }
            if (min >= 0 && max <= 255 && max > 1)
            {
                return createBitmap(data, 0, 1);
            }
            return createBitmap(data, min, max > min ? 255 / (max - min) : 0);
        }

        public static Bitmap createGeneralBitmap_binary(double[][] data)
        {
            double[][] binary = new double[data.Length][];
            for (int y = 0; y < data.Length; y++)
            {
                binary[y] = new double[data[y].Length];
                for (int x = 0; x < data[y].Length; x++)
                {
                    binary[y][x] = data[y][x] != 0 ? 255 : 0;
                }
            }
            return createBitmap(binary, 0, 1);
        }

        /// <summary>
        /// Grey bitmap in which the value 'scaling' (and above) is white. The preview flag gives the same picture.
        /// </summary>
        public static Bitmap createGeneralBitmap_scaling(double[][] data, int scaling, bool preview)
        {
            return createBitmap(data, 0, 255.0 / scaling);
        }

        /// <summary>
        /// Bitmap smaller by 'factor': each pixel is the mean of a factor x factor block.
        /// </summary>
        public static Bitmap downScaleBitmap(double[][] data, int factor)
        {
            double[][] small = new double[data.Length / factor][];
            for (int i = 0; i < small.Length; i++)
            {
                small[i] = new double[data[0].Length / factor];
                for (int j = 0; j < small[i].Length; j++)
                {
                    small[i][j] = Operations_Arithmetic.calculate(data, i, j, factor);
                }
            }
            return createGeneralBitmap(small);
        }

        /// <summary>
        /// Non-indexed 32bpp grey bitmap, grey = (value - offset) * factor, cut to 0..255.
        /// </summary>
        private static Bitmap createBitmap(double[][] data, double offset, double factor)
        {
            int height = data.Length;
            int width = data[0].Length;
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            int[] row = new int[width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double value = Math.Round((data[y][x] - offset) * factor);
                    int grey = value > 255 ? 255 : (value > 0 ? (int)value : 0);
                    row[x] = Color.FromArgb(grey, grey, grey).ToArgb();
                }
                Marshal.Copy(row, 0, bitmapData.Scan0 + y * bitmapData.Stride, width);
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        #endregion

        #region boxes and crops

        /// <summary>
        /// Corners top-left, top-right, bottom-left, bottom-right of the points (X = column, Y = row).
        /// </summary>
        public static Point[] searchBoundingBox(Point[] points)
        {
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = int.MinValue;
            int maxY = int.MinValue;
            foreach (Point point in points)
            {
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
            }
            return new Point[] { new Point(minX, minY), new Point(maxX, minY), new Point(minX, maxY), new Point(maxX, maxY) };
        }

        /// <summary>
        /// Part of the picture inside the box (corners as searchBoundingBox gives them, bounds included).
        /// Positions outside the picture are 0; null if no pixel of the box lies in the picture.
        /// </summary>
        public static double[][] extractBoundaryBox(double[][] picture, Point[] box)
        {
            int left = box[0].X;
            int top = box[0].Y;
            int width = box[1].X - left + 1;
            int height = box[2].Y - top + 1;
            if (width < 1 || height < 1 || left >= picture[0].Length || top >= picture.Length || left + width <= 0 || top + height <= 0)
            {
                return null;
            }
            double[][] part = new double[height][];
            for (int y = 0; y < height; y++)
            {
                part[y] = new double[width];
                for (int x = 0; x < width; x++)
                {
                    int row = top + y;
                    int column = left + x;
                    if (row >= 0 && row < picture.Length && column >= 0 && column < picture[row].Length)
                    {
                        part[y][x] = picture[row][column];
                    }
                }
            }
            return part;
        }

        /// <summary>
        /// Part of the bitmap inside the box (bounds included); outside the bitmap stays transparent black.
        /// </summary>
        public static Bitmap extractBoundaryBox2(Bitmap bitmap, Point[] box)
        {
            int left = box[0].X;
            int top = box[0].Y;
            int width = box[1].X - left + 1;
            int height = box[2].Y - top + 1;
            int[] pixels = readArgb(bitmap);
            Bitmap part = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = part.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            int[] row = new int[width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int sourceX = left + x;
                    int sourceY = top + y;
                    bool inside = sourceX >= 0 && sourceY >= 0 && sourceX < bitmap.Width && sourceY < bitmap.Height;
                    row[x] = inside ? pixels[sourceY * bitmap.Width + sourceX] : 0;
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, width);
            }
            part.UnlockBits(data);
            return part;
        }

        /// <summary>
        /// As extractBoundaryBox2, but the corners are given as (X = row, Y = column), as CellDetectionAlgorithms builds them from a cell centre.
        /// </summary>
        public static Bitmap extractBoundaryBoxBitmap2(Bitmap bitmap, Point[] box, object unused)
        {
            return extractBoundaryBox2(bitmap, searchBoundingBox(box.Select(p => new Point(p.Y, p.X)).ToArray()));
        }

        /// <summary>
        /// The centre size x size part of the picture (smaller where the picture is smaller).
        /// </summary>
        public static double[][] cropImages(double[][] picture, int size)
        {
            int height = Math.Min(size, picture.Length);
            int width = Math.Min(size, picture[0].Length);
            int top = (picture.Length - height) / 2;
            int left = (picture[0].Length - width) / 2;
            double[][] result = new double[height][];
            for (int y = 0; y < height; y++)
            {
                result[y] = new double[width];
                Array.Copy(picture[top + y], left, result[y], 0, width);
            }
            return result;
        }

        #endregion

        #region picture box

        /// <summary>
        /// Point of the picture box control -> pixel {x, y} of the image it shows (after its SizeMode).
        /// </summary>
        public static int[] xy_projection(Bitmap bitmap, int x, int y, PictureBox pictureBox)
        {
            double scaleX = 1;
            double scaleY = 1;
            double offsetX = 0;
            double offsetY = 0;
            switch (pictureBox.SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    scaleX = (double)pictureBox.ClientSize.Width / bitmap.Width;
                    scaleY = (double)pictureBox.ClientSize.Height / bitmap.Height;
                    break;
                case PictureBoxSizeMode.Zoom:
                    scaleX = Math.Min((double)pictureBox.ClientSize.Width / bitmap.Width, (double)pictureBox.ClientSize.Height / bitmap.Height);
                    scaleY = scaleX;
                    offsetX = (pictureBox.ClientSize.Width - bitmap.Width * scaleX) / 2;
                    offsetY = (pictureBox.ClientSize.Height - bitmap.Height * scaleY) / 2;
                    break;
                case PictureBoxSizeMode.CenterImage:
                    offsetX = (pictureBox.ClientSize.Width - bitmap.Width) / 2;
                    offsetY = (pictureBox.ClientSize.Height - bitmap.Height) / 2;
                    break;
            }
            return new int[] { (int)Math.Floor((x - offsetX) / scaleX), (int)Math.Floor((y - offsetY) / scaleY) };
        }

        #endregion
    }
}
