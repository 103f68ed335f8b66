/*
 * Stores a file's version numbers split into separate integer parts, all 0 until set. WinView
 * compares the SPE_MAJ, SPE_MED and SPE_MIN triple to choose a reader: 9.1.50 or 9.1.51 selects
 * the STD-control path, 2.5.16, 2.5.19 and 2.5.21 select the new WinView header, and 2.5.15 or
 * lower selects the old one. The other pairs are plain get/set holders with no checks on their
 * values.
 */
namespace Image_Importer
{
    public class Versions
    {
        //versions
        private int _SPE_MAJ;

        public int SPE_MAJ
        {
            get { return _SPE_MAJ; }
            set { _SPE_MAJ = value; }
        }

        private int _SPE_MED;

        public int SPE_MED
        {
            get { return _SPE_MED; }
            set { _SPE_MED = value; }
        }

        private int _SPE_MIN;

        public int SPE_MIN
        {
            get { return _SPE_MIN; }
            set { _SPE_MIN = value; }
        }

        private int _SR_MAJ;

        public int SR_MAJ
        {
            get { return _SR_MAJ; }
            set { _SR_MAJ = value; }
        }

        private int _SR_MIN;

        public int SR_MIN
        {
            get { return _SR_MIN; }
            set { _SR_MIN = value; }
        }

        private int _COM_MAJ;

        public int COM_MAJ
        {
            get { return _COM_MAJ; }
            set { _COM_MAJ = value; }
        }

        private int _COM_MIN;

        public int COM_MIN
        {
            get { return _COM_MIN; }
            set { _COM_MIN = value; }
        }

        private int _SDTC_MAJ;

        public int SDTC_MAJ
        {
            get { return _SDTC_MAJ; }
            set { _SDTC_MAJ = value; }
        }

        private int _SDTC_MIN;

        public int SDTC_MIN
        {
            get { return _SDTC_MIN; }
            set { _SDTC_MIN = value; }
        }
    }
}
