using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageProcessing
{
    class DilationErosion
    {

        /// <summary>
        /// Dilates the image.
        /// </summary>
        /// <param name="bmp">Reference to the image</param>
        /// <param name="matrixSize">Character kernel matrix size.</param>
        public Bitmap dilate(Bitmap bmp, int matrixSize = 3)
        {
            // A mask size of 4 gives the same 3x3 kernel as 3, because (4 - 1) / 2 = 1.
            return dilateOrErate(bmp, matrixSize, MorphologyType.Dilation);
        }
        /// <summary>
        /// Errodes the image.
        /// </summary>
        /// <param name="bmp">Reference to the image</param>
        /// <param name="matrixSize">Character kernel matrix size.</param>
        public Bitmap erote(Bitmap bmp, int matrixSize = 3)
        {
            return dilateOrErate(bmp, matrixSize, MorphologyType.Erosion);
        }

        /// <summary>
        /// Actual processing work for dilation and erosion
        /// </summary>
        /// <param name="bmp">Bitmap to dilate or erode</param>
        /// <param name="matrixSize">Size of the character kernel. If you set size 3 you will create an 3x3 mask</param>
        /// <param name="type">If <see cref="MorphologyType.Dilation"/> is selected, dilation will be performed on the image.
        /// If <see cref="MorphologyType.Erosion"/> is selected, erosion will be performed on the image.</param>
        private Bitmap dilateOrErate(Bitmap bmp, int matrixSize, MorphologyType type)
        {
            // Lock the bitmap's bits.  
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
            // Locking as Format32bppArgb gives 4 bytes per pixel whatever the source format is,
            // which the "* 4" indexing below depends on.
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Get the address of the first line.
            IntPtr ptr = bmpData.Scan0;

            // Declare an array to hold the bytes of the bitmap.
            int bytes = bmpData.Stride * bmp.Height;
            // The buffer covers Stride * Height bytes, so any row padding is included.
            byte[] rgbValues = new byte[bytes];
            byte[] resultRgbValues = new byte[bytes];

            // Copy the RGB values into the array.
            System.Runtime.InteropServices.Marshal.Copy(ptr, rgbValues, 0, rgbValues.Length);

            // The source is unlocked right after the copy; all later work reads the managed array.
            bmp.UnlockBits(bmpData);
            doDilationOrErosion(matrixSize, rgbValues, ref resultRgbValues, bmpData.Stride, type, bmp.Width, bmp.Height);
            Bitmap morphologyResultImage = new Bitmap(bmp.Width, bmp.Height);

            // The new bitmap is also 32bpp ARGB at the same width, so its stride matches the
            // source's and the result buffer can be copied straight back.
            BitmapData morphologyResultData = morphologyResultImage.LockBits(new Rectangle(0, 0, morphologyResultImage.Width, morphologyResultImage.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            Marshal.Copy(resultRgbValues, 0, morphologyResultData.Scan0, resultRgbValues.Length);
            morphologyResultImage.UnlockBits(morphologyResultData);

            return morphologyResultImage;
        }

        /// <summary>
        /// Performs dilation or erosion to entered bytes of the image. If you want to apply dilation, just send enum <see cref="MorphologyType.Dilation"/> as type.
        /// If you want to apply erosion send <see cref="MorphologyType.Erosion"/> as type.
        /// </summary>
        /// <param name="matrixSize">Size of the character kernel.</param>
        /// <param name="pixelBuffer">Entered array bytes of the image to process.</param>
        /// <param name="resultBuffer">Output array where the processed image will be returned. An array of the same length as pixelBuffer is required.</param>
        /// <param name="stride">Stride of the <see cref="BitmapData">BitmapData</see> object.</param>
        /// <param name="type">Selects whether to perform dilation or erosion.</param>
        /// <param name="width">Width of the image in pixels.</param>
        /// <param name="height">Height of the image in pixels.</param>
        private void doDilationOrErosion(int matrixSize, byte[] pixelBuffer, ref byte[] resultBuffer, int stride, MorphologyType type, int width, int height)
        {
            // This is the kernel radius: a mask size of 5 gives 2, so the kernel covers 5x5
            // pixels.
            int filterOffset = (matrixSize - 1) / 2;
            int byteOffset = 0;

            byte blue = 0;
            byte green = 0;
            byte red = 0;
            // Dilation takes a maximum, so it starts from 0. Erosion takes a minimum, so it starts
            // from 255.
            byte initialValue = 0;
            if (type == MorphologyType.Erosion)
                initialValue = 255;

            // The bounds keep the whole kernel inside the image. Pixels closer than filterOffset
            // to an edge are never written and stay all-zero bytes in the result. With radius 2
            // and width 10, x runs from 2 to 7.
            for (int offsetY = filterOffset; offsetY < height - filterOffset; offsetY++)
            {
                for (int offsetX = filterOffset; offsetX < width - filterOffset; offsetX++)
                {
                    // This is the byte index of the blue channel of pixel (offsetX, offsetY);
                    // green and red follow it.
                    byteOffset = offsetY * stride + offsetX * 4;
                    blue = green = red = initialValue;

                    // Blue, green and red are filtered independently, so an output pixel can mix
                    // channels from different neighbours.
                    if(type == MorphologyType.Dilation)
                        doDilation(matrixSize, pixelBuffer, byteOffset, stride, ref blue, ref green, ref red);
                    else if(type == MorphologyType.Erosion)
                        doErosion(matrixSize, pixelBuffer, byteOffset, stride, ref blue, ref green, ref red);

                    resultBuffer[byteOffset] = blue;
                    resultBuffer[byteOffset + 1] = green;
                    resultBuffer[byteOffset + 2] = red;
                    // Alpha is always set to opaque; the source alpha is never read.
                    resultBuffer[byteOffset + 3] = 255;
                }
            }
        }
        private void doDilation(int matrixSize, byte[] pixelBuffer, int byteOffset, int stride, ref byte blue, ref byte green, ref byte red)
        {
            int filterOffset = (matrixSize - 1) / 2;
            int calcOffset = 0;
            // calculate dilation
            for (int filterOffsetY = -filterOffset; filterOffsetY <= filterOffset; filterOffsetY++)
            {
                for (int filterOffsetX = -filterOffset; filterOffsetX <= filterOffset; filterOffsetX++)
                {
                    // Stepping one kernel row moves by stride, not by width * 4, so row padding is
                    // skipped.
                    calcOffset = byteOffset + filterOffsetX * 4 + filterOffsetY * stride;
                    if (pixelBuffer[calcOffset] > blue) blue = pixelBuffer[calcOffset];
                    if (pixelBuffer[calcOffset + 1] > green) green = pixelBuffer[calcOffset + 1];
                    if (pixelBuffer[calcOffset + 2] > red) red = pixelBuffer[calcOffset + 2];
                }
            }
        }
        private void doErosion(int matrixSize, byte[] pixelBuffer, int byteOffset, int stride, ref byte blue, ref byte green, ref byte red)
        {
            int filterOffset = (matrixSize - 1) / 2;
            int calcOffset = 0;
            // calculate erosion
            for (int filterOffsetY = -filterOffset; filterOffsetY <= filterOffset; filterOffsetY++)
            {
                for (int filterOffsetX = -filterOffset; filterOffsetX <= filterOffset; filterOffsetX++)
                {
                    calcOffset = byteOffset + filterOffsetX * 4 + filterOffsetY * stride;
                    if (pixelBuffer[calcOffset] < blue) blue = pixelBuffer[calcOffset];
                    if (pixelBuffer[calcOffset + 1] < green) green = pixelBuffer[calcOffset + 1];
                    if (pixelBuffer[calcOffset + 2] < red) red = pixelBuffer[calcOffset + 2];

                }
            }
        }

        /// <summary>
        /// Types of morphology processing
        /// </summary>
        private enum MorphologyType
        {
            /// <summary>
            /// Dilatation applies Dilation operation to image where it extends the borders of shapes in the image
            /// It will have the reverse effect of <see cref="MorphologyType.Erosion"/>
            /// </summary>
            Dilation,
            /// <summary>
            /// Erosion applies Erosion operation to image where it cuts out all unnecessary shapes and edges in the image
            /// It will have the reverse effect of <see cref="MorphologyType.Dilation"/>
            /// </summary>
            Erosion


        }
    }
}
