/*
 * Stores header values as private fields behind plain get/set properties with no checks or
 * conversions. Numeric fields start at zero, and date stays null until assigned. Each
 * Metainformation creates one instance in its constructor.
 */
namespace Image_Importer
{
    public class SPEHeader
    {
        private int _avgexp;
        private short _exposure;
        /// <summary>
        /// The getter returns the stored array itself, so changes made by a caller also change this
        /// header. Unlike Metainformation's buffers, no array is allocated by default.
        /// </summary>
        private char[] _date;
        private int _ehour;
        private int _eminute;
        private int _noscan;
        private int _seconds;
        /// <summary>
        /// ushort fields such as xDim and yDim hold 0 to 65535. Assigning from an int needs an
        /// explicit cast, which wraps larger values in an unchecked context, e.g. 70000 becomes
        /// 4464.
        /// </summary>
        private ushort _xDim;
        private int _datatype;
        private int _backgroundApplied;
        private ushort _gain;
        private ushort _yDim;
        /// <summary>
        /// These three and numberFrames are 64-bit long, so values beyond int range fit without
        /// loss.
        /// </summary>
        private long _lexpos;
        private long _lnoscan;
        private long _lavgexp;
        /// <summary>
        /// short fields such as this and exposure hold -32768 to 32767.
        /// </summary>
        private short _kin_trig_mode;
        /// <summary>
        /// float fields such as this and exp_sec keep about seven significant digits, so a value
        /// like 0.123456789 is stored rounded.
        /// </summary>
        private float _clkspeed_us;
        private long _numberFrames;
        private ushort _readoutmode;
        private ushort _windowsize;
        private ushort _clkspd;
        private float _exp_sec;

        public int avgexp
        {
            get
            {
                return _avgexp;
            }
            set
            {
                _avgexp = value;
            }
        }

        public short exposure
        {
            get
            {
                return _exposure;
            }
            set
            {
                _exposure = value;
            }
        }
        public char[] date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }
        public int ehour
        {
            get
            {
                return _ehour;
            }
            set
            {
                _ehour = value;
            }
        }
        public int eminute
        {
            get
            {
                return _eminute;
            }
            set
            {
                _eminute = value;
            }
        }

        public int noscan
        {
            get
            {
                return _noscan;
            }
            set
            {
                _noscan = value;
            }
        }

        public int seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                _seconds = value;
            }
        }

        public ushort xDim
        {
            get
            {
                return _xDim;
            }

            set
            {
                _xDim = value;
            }
        }
        public int datatype
        {
            get
            {
                return _datatype;
            }
            set
            {
                _datatype = value;
            }
        }
        public int backgroundApplied
        {
            get
            {
                return _backgroundApplied;
            }
            set
            {
                _backgroundApplied = value;
            }
        }
        public ushort gain
        {
            get
            {
                return _gain;
            }
            set
            {
                _gain = value;
            }
        }
        public ushort yDim
        {
            get
            {
                return _yDim;
            }
            set
            {
                _yDim = value;
            }
        }

        public long lexpos
        {
            get
            {
                return _lexpos;
            }
            set
            {
                _lexpos = value;
            }
        }
        public long lnoscan
        {
            get
            {
                return _lnoscan;
            }
            set
            {
                _lnoscan = value;
            }
        }
        public long lavgexp
        {
            get
            {
                return _lavgexp;
            }
            set
            {
                _lavgexp = value;
            }
        }

        public short kin_trig_mode
        {
            get
            {
                return _kin_trig_mode;
            }
            set
            {
                _kin_trig_mode = value;
            }
        }
        public float clkspeed_us
        {
            get
            {
                return _clkspeed_us;
            }
            set
            {
                _clkspeed_us = value;
            }
        }
        public long numberFrames
        {
            get
            {
                return _numberFrames;
            }
            set
            {
                _numberFrames = value;
            }
        }
        public ushort readoutmode
        {
            get
            {
                return _readoutmode;
            }
            set
            {
                _readoutmode = value;
            }
        }
        public ushort windowsize
        {
            get
            {
                return _windowsize;
            }
            set
            {
                _windowsize = value;
            }
        }
        public ushort clkspd
        {
            get
            {
                return _clkspd;
            }
            set
            {
                _clkspd = value;
            }
        }
        public float exp_sec
        {
            get
            {
                return _exp_sec;
            }
            set
            {
                _exp_sec = value;
            }
        }
    }
}
