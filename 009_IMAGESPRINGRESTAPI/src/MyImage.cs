using System.Linq;
using System.Windows.Forms;

namespace Image_Importer 
{
    /// <summary>
    /// This class is representing the semantics of an image from the physical point of view
    /// the imporatant part of it, is the one with double[][] data, which is representing a loaded matrix 
    /// of one image frame
    /// </summary>
    public class MyImage
    {
        // the image Data one frame
        private double[][] _data;
        //one frames metadata . for many frames it means same metadata but different date due to series measuremts
        private Metainformation _metainformation;

        public double[][] data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public Metainformation metainformation
        {
            get
            {
                return _metainformation;
            }
            set
            {
                _metainformation = value;
            }
        }

        

        

        // Konstruktoren
        public MyImage(double[][] loadedFrame)
        {            
            // Stores the caller's array itself, not a copy, so later changes to it are visible
            // through data.
            this.data = loadedFrame;
        }

        /// <summary>
        /// Leaves data and metainformation null until they are set.
        /// </summary>
        public MyImage()
        {
            
        }

   
    } // END OF IMAGE CLASS
}
