/*
 * Holds an experiment timestamp as six separate integers behind plain get/set properties with no
 * validation. WinViewwithoutSeek fills day, month and year from one header field and hour, minute
 * and second from another. Month stays 0 when the month abbreviation is not recognised.
 */
namespace Image_Importer
{
   public class Exp_Date_Time
    {
        private int _exp_year;
        private int _exp_month;
        private int _exp_day;
        private int _exp_hour;
        private int _exp_minute;
        private int _exp_second;

        public int exp_year
        {
            get { return _exp_year; }
            set { _exp_year = value; }
        }

        public int exp_month
        {
            get { return _exp_month; }
            set { _exp_month = value; }
        }
        public int exp_day
        {
            get { return _exp_day; }
            set { _exp_day = value; }
        }

        public int exp_hour
        {
            get { return _exp_hour; }
            set { _exp_hour = value; }
        }
        public int exp_minute
        {
            get { return _exp_minute; }
            set { _exp_minute = value; }
        }

        public int exp_second
        {
            get { return _exp_second; }
            set { _exp_second = value; }
        }
    }
}
