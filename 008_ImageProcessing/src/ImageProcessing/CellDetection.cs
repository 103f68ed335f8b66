/*
 * Finds blobs in an already processed bitmap with AForge's BlobCounter and returns each blob's
 * center of gravity as a cell position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using AForge.Imaging;

namespace ImageProcessing
{
    class CellDetection
    {
        public List<AForge.Point> detectCells(Bitmap processedBmp)
        {
            var blobCounter = new BlobCounter();
            blobCounter.FilterBlobs = true;
            blobCounter.MinWidth = 5;
            blobCounter.MinHeight = 5;
            // Blobs under 5 pixels wide or high are dropped, and the returned points follow size
            // order.
            blobCounter.ObjectsOrder = ObjectsOrder.Size;
            blobCounter.ProcessImage(processedBmp);
            var cells = blobCounter.GetObjectsInformation();
            return cells.Select(cell => cell.CenterOfGravity).ToList();
        }
    }
}
