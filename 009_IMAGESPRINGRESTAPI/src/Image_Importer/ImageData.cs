/*
 * Pairs a Metainformation record with a list of MyImage frames. The parameterless constructor
 * leaves both null until an importer assigns them.
 */
using System.Collections.Generic;

namespace Image_Importer
{
   public class ImageData
    {
        private Metainformation _metainformation;
        public Metainformation metainformation
        {
            get { return _metainformation; }
            set { _metainformation = value; }
        }

        private List<MyImage> _data;
        public List<MyImage> data
        {
            get { return _data; }
            set { _data = value; }
        }

        public ImageData(List<MyImage> data)
        {
            this.data = data;
        }
        public ImageData()
        {
        }
    }
}
