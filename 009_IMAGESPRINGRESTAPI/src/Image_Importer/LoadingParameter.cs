/*
 * Holds the frame range to load and the input data type; ImporterSPE attaches it to each parser
 * and WinView.readSTDData reads it. All three values default to 0.
 */
namespace Image_Importer
{
    public class LoadingParameter
    {
        private int _startFrame;

        public int startFrame
        {
            get { return _startFrame; }
            set { _startFrame = value; }
        }

        private int _endFrame;

        public int endFrame
        {
            get { return _endFrame; }
            set { _endFrame = value; }
        }

        private int _input_dataType;

        public int input_dataType
        {
            get { return _input_dataType; }
            set { _input_dataType = value; }
        }
    }
}
