/*
 * Records the shape of a loaded image set: width, height, frame count, kinetics window, controller
 * name, pixel data type and an ROI table. ImporterJPEG sets xdim and ydim and sets frames to 1.
 * The WinVIEW reader fills these fields from header offsets, and for SETO files it rescales ydim
 * and frames.
 */
namespace Image_Importer
{
    public class Hw_Data
    {
        
        private int _xdim;
        private int _ydim;
        private int _frames;
        private int _kinetics_window_size;
        private string _controller_name;
        private int _data_type;
        private short[,] _roiInfo;

        public int xdim
        {
            get { return _xdim; }
            set { _xdim = value; }
        }

        public int ydim
        {
            get { return _ydim; }
            set { _ydim = value; }
        }

        
        public int frames
        {
            get { return _frames; }
            set { _frames = value; }
        }

        public int kinetics_window_size
        {
            get { return _kinetics_window_size; }
            set { _kinetics_window_size = value; }
        }

        public string controller_name
        {
            get { return _controller_name; }
            set { _controller_name = value; }
        }

        public int data_type
        {
            get { return _data_type; }
            set { _data_type = value; }
        }

        public short[,] roiInfo
        {
            get { return _roiInfo; }
            set { _roiInfo = value; }
        }

        public Hw_Data()
        {
            // The ROI table starts as a zeroed 10 x 6 grid, so roiInfo is non-null until the
            // setter replaces it.
            roiInfo = new short[10, 6];
        }
    }
}
