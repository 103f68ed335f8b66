/*
 * Static entry point that forwards each request to a fresh helper instance: thresholding, edge
 * detection, dilation, erosion, three AForge filters and blob-based cell detection. No state is
 * kept between calls, so calls can come in any order, and one step feeds the next only through the
 * returned bitmap or point list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ImageProcessing
{
    public static class ImageProcessor
    {
        public static Bitmap processThresholding(Bitmap bmp, double threshold, Boolean inverse)
        {
            var thres = new Thresholding();
            // threshold is a by-value parameter here, so a mean computed for NaN goes only into
            // this local copy and is not seen by the caller; the thresholding changes bmp itself.
            return thres.thresholding(bmp, ref threshold, inverse);
        }
        public static Bitmap processEdgeDetection(Bitmap bmp)
        {
            var edgeDetection = new EdgeDetection();
            return edgeDetection.doEdgeDetection(bmp);
        }

        public static Bitmap processDilation(Bitmap bmp, int maskSize)
        {
            var dilation = new DilationErosion();
            // A mask size of zero or less falls back to 3, a 3x3 window; a size of 5 gives a 5x5
            // window.
            return dilation.dilate(bmp, maskSize > 0 ? maskSize : 3);
        }

        public static Bitmap processErosion(Bitmap bmp, int maskSize)
        {
            var erosion = new DilationErosion();
            // Erosion takes the same fallback to 3 as dilation.
            return erosion.erote(bmp, maskSize > 0 ? maskSize : 3);
        }
        public static Bitmap processGaussianBlur(Bitmap bmp)
        {
            var filter = new Filters();
            return filter.processGaussianBlur(bmp);
        }
        public static Bitmap processGaussianSharpen(Bitmap bmp)
        {
            var filter = new Filters();
            return filter.processGaussianSharpen(bmp);
        }
        public static Bitmap processMean(Bitmap bmp)
        {
            var filter = new Filters();
            return filter.processMean(bmp);
        }
        public static List<AForge.Point> processCellDetection(Bitmap bmp)
        {
            var cellDetection = new CellDetection();
            return cellDetection.detectCells(bmp);
        }
        
    }
}
