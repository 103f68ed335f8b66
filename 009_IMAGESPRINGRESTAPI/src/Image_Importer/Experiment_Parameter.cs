/*
 * Carries the acquisition settings of one experiment as a flat set of get/set properties with no
 * logic or checks. The method name, colour code and user comment are strings; every other setting,
 * counts and on/off switches included, is a double. WinViewwithoutSeek.readSTDData reads
 * color_code, n_mini and n_micro to work out how many stored frames a SETO recording groups into
 * one.
 */
using System.ComponentModel;

namespace Image_Importer
{
    /// <summary>
    /// Designer tools such as PropertyGrid read this attribute by property name to choose the entry
    /// that is selected first.
    /// </summary>
    [DefaultPropertyAttribute("Experiment_Parameter")]
    public class Experiment_Parameter
    {    
        private string _method;
        private double _exposure_in_esc;
        /// <summary>
        /// Only the number of '1' characters matters to readSTDData, which takes Split('1').Length
        /// - 1: "1011" gives 3 and a code with no '1' gives 0. A null code makes that Split throw a
        /// NullReferenceException.
        /// </summary>
        private string _color_code;
        private double _number_of_detect_ion_channels;
        /// <summary>
        /// Switches such as this one, em_active and attenuate_active are held as double rather than
        /// bool, so any test of them is a numeric comparison.
        /// </summary>
        private double _background_substraction_active;
        private double _grid_in_sec;
        private double _n_macro;
        private double _delay_macro_in_sec;
        /// <summary>
        /// n_mini and n_micro enter readSTDData's grouping factor only as a product, 1 + c + n_mini
        /// * n_micro * c, where c is the colour-code count. With c = 2, n_mini = 3 and n_micro = 4
        /// the factor is 27.
        /// </summary>
        private double _n_mini;
        private double _n_micro;
        private double _delay_mini_in_sec;
        private double _delay_micro_in_sec;
        private double _t_delay_prebleach_in_Sec;
        private double _t_bleach_in_sec;
        private double _t_recovery_in_sec;
        private double _number_of_subpics;
        /// <summary>
        /// Free text, kept apart from the raw header comment that readSTDData searches for "SETO".
        /// </summary>
        private string _user_comment;

        private double _em_active;
        private double _em_factor;
        private double _attenuate_active;
        private double _pixel_size_in_um;
        private double _t_shutterdelay_in_sec;
        private double _scan_start_x_in_mm;
        private double _scan_start_y_in_mm;
        private double _scan_stripe_nr_current;
        private double _scan_stripe_nr_total;

        /// <summary>
        /// Every property stores what it is given: none converts units or rejects negatives, NaN or
        /// out-of-range values.
        /// </summary>
        public string method
        {
            get { return _method; }
            set { _method = value; }
        }
        public double exposure_in_esc
        {
            get { return _exposure_in_esc; }
            set { _exposure_in_esc = value; }
        }
        public string color_code
        {
            get { return _color_code; }
            set { _color_code = value; }
        }

        public double number_of_detect_ion_channels
        {
            get { return _number_of_detect_ion_channels; }
            set { _number_of_detect_ion_channels = value; }
        }
        public double background_substraction_active
        {
            get { return _background_substraction_active; }
            set { _background_substraction_active = value; }
        }
        public double grid_in_sec
        {
            get { return _grid_in_sec; }
            set { _grid_in_sec = value; }
        }
        public double n_macro
        {
            get { return _n_macro; }
            set { _n_macro = value; }
        }
        public double delay_macro_in_sec
        {
            get { return _delay_macro_in_sec; }
            set { _delay_macro_in_sec = value; }
        }
        public double n_mini
        {
            get { return _n_mini; }
            set { _n_mini = value; }
        }
        public double n_micro
        {
            get { return _n_micro; }
            set { _n_micro = value; }
        }
        public double delay_mini_in_sec
        {
            get { return _delay_mini_in_sec; }
            set { _delay_mini_in_sec = value; }
        }
        public double delay_micro_in_sec
        {
            get { return _delay_micro_in_sec; }
            set { _delay_micro_in_sec = value; }
        }
        public double t_delay_prebleach_in_Sec
        {
            get { return _t_delay_prebleach_in_Sec; }
            set { _t_delay_prebleach_in_Sec = value; }
        }
        public double t_bleach_in_sec
        {
            get { return _t_bleach_in_sec; }
            set { _t_bleach_in_sec = value; }
        }
        public double t_recovery_in_sec
        {
            get { return _t_recovery_in_sec; }
            set { _t_recovery_in_sec = value; }
        }
        public double number_of_subpics
        {
            get { return _number_of_subpics; }
            set { _number_of_subpics = value; }
        }
        public string user_comment
        {
            get { return _user_comment; }
            set { _user_comment = value; }
        }

        public double em_active
        {
            get { return _em_active; }
            set { _em_active = value; }
        }
        public double em_factor
        {
            get { return _em_factor; }
            set { _em_factor = value; }
        }
        public double attenuate_active
        {
            get { return _attenuate_active; }
            set { _attenuate_active = value; }
        }
        public double pixel_size_in_um
        {
            get { return _pixel_size_in_um; }
            set { _pixel_size_in_um = value; }
        }
        public double t_shutterdelay_in_sec
        {
            get { return _t_shutterdelay_in_sec; }
            set { _t_shutterdelay_in_sec = value; }
        }
        public double scan_start_x_in_mm
        {
            get { return _scan_start_x_in_mm; }
            set { _scan_start_x_in_mm = value; }
        }
        public double scan_start_y_in_mm
        {
            get { return _scan_start_y_in_mm; }
            set { _scan_start_y_in_mm = value; }
        }
        public double scan_stripe_nr_current
        {
            get { return _scan_stripe_nr_current; }
            set { _scan_stripe_nr_current = value; }
        }
        public double scan_stripe_nr_total
        {
            get { return _scan_stripe_nr_total; }
            set { _scan_stripe_nr_total = value; }
        }        
    }
}
