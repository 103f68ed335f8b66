/*
 * Holds the header data for an image, with one plain get/set property per field. The constructor
 * allocates every part, including 400-character comment and script buffers and an SPEHeader, so a
 * new instance has no null members. Importers replace loadingParameter with their own shared
 * object. returnDataTypeSize reads that object's input_dataType to give bytes per sample.
 */
namespace Image_Importer
{
    public class Metainformation
    {
        public SPEHeader header;

        private Versions _versions;
        private Exp_Date_Time _exp_date_time;
        private Hw_Data _hw_data;
        private char[] _comments_raw;
        private char[] _current_attenuate_script;
        private Experiment_Parameter _experiment_parameters;
        private string _generating_pgm;
        private LoadingParameter _loadingParameter;

        public Versions versions
        {
            get
            {
                return _versions;
            }
            set
            {
                _versions = value;
            }
        }
        public Exp_Date_Time exp_date_time
        {
            get
            {
                return _exp_date_time;
            }
            set
            {
                _exp_date_time = value;
            }
        }
        /// <summary>
        /// The getter hands out the stored object itself, so code such as the TIF importer sets
        /// xdim and ydim through it in place.
        /// </summary>
        public Hw_Data hw_data
        {
            get
            {
                return _hw_data;
            }
            set
            {
                _hw_data = value;
            }
        }
        public char[] comments_raw
        {
            get
            {
                return _comments_raw;
            }
            set
            {
                _comments_raw = value;
            }
        }
        public char[] current_attenuate_script
        {
            get
            {
                return _current_attenuate_script;
            }
            set
            {
                _current_attenuate_script = value;
            }
        }
        public Experiment_Parameter experiment_parameters
        {
            get
            {
                return _experiment_parameters;
            }
            set
            {
                _experiment_parameters = value;
            }
        }
        public string generating_pgm
        {
            get
            {
                return _generating_pgm;
            }
            set
            {
                _generating_pgm = value;
            }
        }
        public LoadingParameter loadingParameter
        {
            get
            {
                return _loadingParameter;
            }
            set
            {
                _loadingParameter = value;
            }
        }

        public Metainformation()
        {
            versions = new Versions();
            exp_date_time = new Exp_Date_Time();
            hw_data = new Hw_Data();
            comments_raw = new char[400];
            current_attenuate_script = new char[400];
            experiment_parameters = new Experiment_Parameter();
            generating_pgm = "";
            // This default is overwritten by the SPE importer, which assigns its own
            // LoadingParameter so frame settings reach the format readers.
            loadingParameter = new LoadingParameter();
            header = new SPEHeader();
            
        }

        /// <summary>
        /// Compares the stored int against the enum's ordinal values: single (0) and int32 (1) give
        /// 4 bytes, int16 (2) and uint16 (3) give 2. Any other number gives 0, which marks a type
        /// with no size defined here. A null loadingParameter throws NullReferenceException.
        /// </summary>
        public int returnDataTypeSize()
        {
            int type = loadingParameter.input_dataType;
            if (type == (int)input_data_type.single || type == (int)input_data_type.int32)   // if inputdatatype is single or int32
                return 4;
            else if (type == (int)input_data_type.int16 || type == (int)input_data_type.uint16)  // if inputdatatype is int16 or uint16
                return 2;
            else
                return 0; // else error or non-implementet custom feature
        }

        /// <summary>
        /// Member order sets the values 0 to 3 that returnDataTypeSize compares against, so
        /// reordering changes which stored numbers map to which size.
        /// </summary>
        public enum input_data_type
        {
            single,
            int32,
            int16,
            uint16
        }
       
    }
}
