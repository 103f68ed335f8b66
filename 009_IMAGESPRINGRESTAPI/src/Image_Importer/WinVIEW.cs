/*
 * Decodes WinVIEW .SPE headers and pixel data from the inherited metainformationBytes buffer into
 * the inherited metainformation object. The header version fields decide which reader accepts a
 * file. Version 9.1.50/51 goes through readHeaderInformationSDTControl. Older and newer 2.x
 * layouts go through readHeaderInformationWinView, which passes a per-layout offset table to
 * setHeaderInformation. readSTDData then reads frames from byte 4100 onward, sized by hw_data, so
 * the STD header must be read first. Unsupported input is logged to LoggingFile.txt rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace Image_Importer
{
    class WinViewwithoutSeek:SpeFileWithoutSeek
    {    
        /// <summary>
        /// Performs the same 9.1.50/51 test as isSTDControlFileValid. The single | on the
        /// minor-version check evaluates both sides but gives the same result as ||.
        /// </summary>
        public Boolean isSTDControl()
        {
            return metainformation.versions.SPE_MAJ == 9 && metainformation.versions.SPE_MED == 1 && (metainformation.versions.SPE_MIN == 50 | metainformation.versions.SPE_MIN == 51);
        }
        /// <summary>
        /// Maps a three-letter month abbreviation to 1-12, ignoring case. Both OCT and OKT give 10,
        /// and any other text gives 0 instead of throwing.
        /// </summary>
        private int getMonth(string month)
        { 
            switch (month.ToUpper())
            {
                case "JAN": return 1;
                case "FEB": return 2;
                case "MAR": return 3;
                case "APR": return 4;
                case "MAY": return 5;
                case "JUN": return 6;
                case "JUL": return 7;
                case "AUG": return 8;
                case "SEP": return 9;
                case "OCT":
                case "OKT": return 10;
                case "NOV": return 11;
                case "DEC": return 12;
                default: return 0;
            }
        }
        /// <summary>
        /// Fills hw_data, the experiment date and time, the attenuation script and the comment from
        /// fixed offsets of a 9.1.50/51 header. The integer fields copy four bytes, but ToUInt16
        /// decodes only the first two, in machine byte order. The frame count copies eight bytes,
        /// and ToInt32 decodes the first four.
        /// </summary>
        public void readHeaderInformationSDTControl()
        {
            System.Console.WriteLine("Read Header STD: ");
            Stopwatch t = new Stopwatch();
            t.Start();

            // For an invalid version the method logs and returns before the stopwatch is stopped,
            // so no timing line is printed.
            if (isSTDControlFileValid())
            {

                Byte[] intarr = new byte[4]; //"sizeof(int)" equals 4 in C/C++
                Byte[] dblarr = new byte[8]; //"sizeof(double)" equals 8 in C/C++

                read_EXP_DATE();
                read_EXP_DATE_TIME();

                intarr[0] = metainformationBytes[42];
                intarr[1] = metainformationBytes[43];
                intarr[2] = metainformationBytes[44];
                intarr[3] = metainformationBytes[45];
                metainformation.hw_data.xdim = BitConverter.ToUInt16(intarr, 0);

                intarr[0] = metainformationBytes[656];
                intarr[1] = metainformationBytes[657];
                intarr[2] = metainformationBytes[658];
                intarr[3] = metainformationBytes[659];
                metainformation.hw_data.ydim = BitConverter.ToUInt16(intarr, 0);

                dblarr[0] = metainformationBytes[1446];
                dblarr[1] = metainformationBytes[1447];
                dblarr[2] = metainformationBytes[1448];
                dblarr[3] = metainformationBytes[1449];
                dblarr[4] = metainformationBytes[1450];
                dblarr[5] = metainformationBytes[1451];
                dblarr[6] = metainformationBytes[1452];
                dblarr[7] = metainformationBytes[1453];
                metainformation.hw_data.frames = BitConverter.ToInt32(dblarr, 0);

                intarr[0] = metainformationBytes[1482];
                intarr[1] = metainformationBytes[1483];
                intarr[2] = metainformationBytes[1484];
                intarr[3] = metainformationBytes[1485];
                metainformation.hw_data.kinetics_window_size = BitConverter.ToUInt16(intarr, 0);

               

                intarr[0] = metainformationBytes[108];
                intarr[1] = metainformationBytes[109];
                intarr[2] = metainformationBytes[110];
                intarr[3] = metainformationBytes[111];
                metainformation.hw_data.data_type = BitConverter.ToUInt16(intarr, 0);

                Byte[] tmpScriptFile = new byte[436];

                // The attenuation script is a fixed 436-byte ASCII block at offset 742. Nothing
                // trims it, so any zero bytes remain as '\0' characters.
                Array.Copy(metainformationBytes, 742, tmpScriptFile, 0, 436);
                metainformation.current_attenuate_script = Encoding.ASCII.GetString(tmpScriptFile).ToCharArray();

                readComment();
            }
            else
            {
                StreamWriter logfile = new StreamWriter("LoggingFile.txt", true);
                logfile.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". File isn't a valid STD File.");
                logfile.Close();
                return;
            }
            t.Stop();
            System.Console.WriteLine(t.ElapsedMilliseconds + " ms");
        }

        private Boolean isSTDControlFileValid()
        {
            return metainformation.versions.SPE_MAJ == 9 && metainformation.versions.SPE_MED == 1 && (metainformation.versions.SPE_MIN == 50 || metainformation.versions.SPE_MIN == 51);
        }

        /// <summary>
        /// Decodes six ASCII digits at bytes 172-177 as HHMMSS: "143015" gives 14, 30 and 15. Any
        /// non-digit makes Convert.ToInt16 throw a FormatException.
        /// </summary>
        private void read_EXP_DATE_TIME()
        {
            Byte[] timeBytes = new byte[6];
            timeBytes[0] = metainformationBytes[172];
            timeBytes[1] = metainformationBytes[173];
            timeBytes[2] = metainformationBytes[174];
            timeBytes[3] = metainformationBytes[175];
            timeBytes[4] = metainformationBytes[176];
            timeBytes[5] = metainformationBytes[177];

            string time = System.Text.Encoding.ASCII.GetString(timeBytes);
            metainformation.exp_date_time.exp_hour = Convert.ToInt16(time.Substring(0, 2));
            metainformation.exp_date_time.exp_minute = Convert.ToInt16(time.Substring(2, 2));
            metainformation.exp_date_time.exp_second = Convert.ToInt16(time.Substring(4, 2));
        }

        /// <summary>
        /// Decodes nine ASCII bytes at offset 20 as two day digits, a three-letter month passed to
        /// getMonth, and four year digits. An unknown month leaves exp_month at 0, while bad digits
        /// throw.
        /// </summary>
        private void read_EXP_DATE()
        {
            Byte[] dateBytes = new byte[9];
            dateBytes[0] = metainformationBytes[20];
            dateBytes[1] = metainformationBytes[21];
            dateBytes[2] = metainformationBytes[22];
            dateBytes[3] = metainformationBytes[23];
            dateBytes[4] = metainformationBytes[24];
            dateBytes[5] = metainformationBytes[25];
            dateBytes[6] = metainformationBytes[26];
            dateBytes[7] = metainformationBytes[27];
            dateBytes[8] = metainformationBytes[28];

            string exp_date = System.Text.Encoding.ASCII.GetString(dateBytes);
            metainformation.exp_date_time.exp_day = Convert.ToInt16(exp_date.Substring(0, 2));
            metainformation.exp_date_time.exp_month = getMonth(exp_date.Substring(2, 3));
            metainformation.exp_date_time.exp_year = Convert.ToInt16(exp_date.Substring(5, 4));
        }

        /// <summary>
        /// Versions up to 2.5.15 use the old offset table and 2.5.16, 2.5.19 and 2.5.21 use the new
        /// one. Any other version, such as 2.5.17 or 3.0, is only logged and no header field is
        /// read.
        /// </summary>
        public void readHeaderInformationWinView(BinaryReader fs)
        {
            if (isOldHeader())
            {
                readHeader(true, fs);
            }
            else if (isNewHeader())
            {
                readHeader(false, fs);
            }
            else
            {
                StreamWriter logfile = new StreamWriter("LoggingFile.txt", true);
                logfile.Write(DateTime.Now.ToString() + "Error in "+this.GetType().FullName+". .SPE Version is not supported.");
                logfile.Close();
            }
        }

        private Boolean isNewHeader()
        {
            return metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 5 && (metainformation.versions.SPE_MIN == 16 || metainformation.versions.SPE_MIN == 19 ||metainformation.versions.SPE_MIN == 21);
        }

        private Boolean isOldHeader()
        {
            // Major version 1 or below, any 2.0-2.4, and 2.5.x with x of 15 or less all count as
            // old.
            return metainformation.versions.SPE_MAJ <= 1 || (metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED <= 4) || (metainformation.versions.SPE_MAJ ==2 && metainformation.versions.SPE_MED ==5 && metainformation.versions.SPE_MIN <= 15);
        }

        /// <summary>
        /// Repeats the new-header version test. readHeader uses it to decide whether the experiment
        /// date and time are decoded.
        /// </summary>
        private Boolean checkVersion()
        {
            return metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 5 && (metainformation.versions.SPE_MIN == 16 || metainformation.versions.SPE_MIN == 19 || metainformation.versions.SPE_MIN == 21);
        }

        /// <summary>
        /// Chooses the offset table, reads every field through setHeaderInformation, then
        /// overwrites the fields the chosen layout lacks before reading the comment and ROI.
        /// </summary>
        private void readHeader(Boolean old, BinaryReader fs)
        {
                int[] off;

                if (old)
                {
                    
                // Each slot is the byte offset of one field, in setHeaderInformation's fixed
                // order: 0 avgexp, 1 exposure, 2 date, 3 ehour, 4 eminute, 5 noscan, 6 seconds, 7
                // xDim, 8 datatype, 9 backgroundApplied, 10 gain, 11 yDim, 12 lexpos, 13 lnoscan,
                // 14 lavgexp, 15 kin_trig_mode, 16 clkspeed_us, 17 numberFrames, 18 readoutmode,
                // 19 windowsize, 20 clkspd. The old table has these 21 slots.
                off = new int[] { 2, 4, 20/*metainformation.header.date[],*/, 0, 0, 34, 38, 42/* metainformation.header.xDim*/, 108/*metainformation.header.datatype*/, 150/*metainformation.header.backgroundApplied*/,198/* metainformation.header.gain*/,656,660/*metainformation.header.lexpos*/, 664, 668, 724, 1428, 1446,1480,1482,1484/*metainformation.header.clkspd*/};

                    
                }
                else
                {
                // The new table adds slot 21, exp_sec at offset 10. Its zero slots read from the
                // start of the buffer, and readHeader later overwrites avgexp, exposure, noscan
                // and lexpos.
                off = new int[] { 0, 0, 20,/*MetaInformation.header.date[]*/ 0,0, 0, 176, 42/* metainformation.header.xDim*/, 108/*metainformation.header.datatype*/, 150/*metainformation.header.backgroundApplied*/,198/* metainformation.header.gain*/,656,0,664, 668, 724, 1428, 1446,1480,1482,1484,10/*unknown1*/};

                }
                
                setHeaderInformation(old, off);
        
            if (!old)   
            {
                if(checkVersion())
                {
                    read_EXP_DATE();
                    read_EXP_DATE_TIME();
                }
                else
                {

                    metainformation.header.ehour = 0;
                    metainformation.header.eminute = 0;
                    metainformation.header.seconds = 0;
                }
                metainformation.header.avgexp = -1;
                metainformation.header.exposure = -1;
                metainformation.header.noscan = -1;
                // lexpos becomes exp_sec in milliseconds, so exp_sec 5 gives 5000. exp_sec comes
                // from a single byte, which keeps the result within 0-255000.
                metainformation.header.lexpos = Convert.ToInt16(metainformation.header.exp_sec) * 1000;
            }
            else
            {
                metainformation.header.ehour = 0;
                metainformation.header.eminute = 0;
                metainformation.header.seconds = 0;
            }
                readComment();
                readROI();

        }

        /// <summary>
        /// Copies each field from its table offset into one reused four-byte buffer. The 16-bit
        /// fields decode only the buffer's first two bytes, in machine byte order.
        /// </summary>
        private void setHeaderInformation(Boolean old, int[] off)
        {
            
            Byte[] intarr = new byte[4]; //"sizeof(int)" equals 4 in C/C++

            intarr[0] = metainformationBytes[off[0]];
            intarr[1] = metainformationBytes[off[0] + 1];
            intarr[2] = metainformationBytes[off[0] + 2];
            intarr[3] = metainformationBytes[off[0] + 3];
            metainformation.header.avgexp = (BitConverter.ToInt16(intarr, 0));


            intarr[0] = metainformationBytes[off[1]];
            intarr[1] = metainformationBytes[off[1] + 1];
            intarr[2] = metainformationBytes[off[1] + 2];
            intarr[3] = metainformationBytes[off[1] + 3];
            metainformation.header.exposure = (BitConverter.ToInt16(intarr, 0));

            // The date is a fixed 10-byte ASCII field, kept as a char array and not parsed here.
            Byte[] date = new byte[10];

            Array.Copy(metainformationBytes, off[2], date, 0, 10);

            metainformation.header.date = Encoding.ASCII.GetString(date).ToCharArray();


            Array.Copy(metainformationBytes, off[3], intarr, 0, 4);
            metainformation.header.ehour = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[4], intarr, 0, 4);
            metainformation.header.eminute = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[5], intarr, 0, 4);
            metainformation.header.noscan = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[6], intarr, 0, 4);
            metainformation.header.seconds = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[7], intarr, 0, 4);
            metainformation.header.xDim = (BitConverter.ToUInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[8], intarr, 0, 4);
            metainformation.header.datatype = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[9], intarr, 0, 4);
            metainformation.header.backgroundApplied = (BitConverter.ToInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[10], intarr, 0, 4);
            metainformation.header.gain = (BitConverter.ToUInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[11], intarr, 0, 4);
            metainformation.header.yDim = (BitConverter.ToUInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[12], intarr, 0, 4);
            metainformation.header.lexpos = (BitConverter.ToInt32(intarr, 0));

            Array.Copy(metainformationBytes, off[13], intarr, 0, 4);
            metainformation.header.lnoscan = (BitConverter.ToInt32(intarr, 0));

            Array.Copy(metainformationBytes, off[14], intarr, 0, 4);
            metainformation.header.lavgexp = (BitConverter.ToInt32(intarr, 0));

            Array.Copy(metainformationBytes, off[15], intarr, 0, 4);
            metainformation.header.kin_trig_mode = (BitConverter.ToInt16(intarr, 0));

            // Only one byte is copied for the clock speed, so intarr[0] holds that byte and the
            // other three still hold the previous field's tail, which is not read.
            Array.Copy(metainformationBytes, off[16], intarr, 0, 1);
            metainformation.header.clkspeed_us = intarr[0];

            Array.Copy(metainformationBytes, off[17], intarr, 0, 4);
            metainformation.header.numberFrames = BitConverter.ToInt32(intarr, 0);

            Array.Copy(metainformationBytes, off[18], intarr, 0, 4);
            metainformation.header.readoutmode =(BitConverter.ToUInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[19], intarr, 0, 4);
            metainformation.header.windowsize = (BitConverter.ToUInt16(intarr, 0));

            Array.Copy(metainformationBytes, off[20], intarr, 0, 4);
            metainformation.header.clkspd = (BitConverter.ToUInt16(intarr, 0));

            // Slot 21 exists only in the new table, and indexing the 21-entry old table there
            // would throw, so the copy is guarded by !old.
            if (!old)
            {
                Array.Copy(metainformationBytes, off[21], intarr, 0, 1);
                metainformation.header.exp_sec = intarr[0];
            }
            else
            {
                metainformation.header.ehour = 0;
                metainformation.header.eminute = 0;
                metainformation.header.seconds = 0;
            }

        }

        /// <summary>
        /// Returns one MyImage per frame in the loading range, or a single reshaped image for
        /// one-row data. Intensities are read from byte 4100 onward, with readIntensity advancing
        /// loadPoint. Returns null when data_type exceeds the number of input_data_type members.
        /// </summary>
        public List<MyImage> readSTDData()
        {

            int datatype = metainformation.hw_data.data_type;
            Stopwatch t = new Stopwatch();
            t.Start();
            List<MyImage> dataList = null;


            if(metainformation.hw_data.data_type > Enum.GetValues(typeof(Metainformation.input_data_type)).Length)
            {
                StreamWriter logfile = new StreamWriter("LoggingFile.txt", true);
                logfile.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Input DataType is not supported.");
                logfile.Close();
                return dataList;
            }

            // setDefaultParameter runs before the frame range is read. frameLength is taken before
            // the SETO branch rescales the range, so frames 1-10 give 10.
            setDefaultParameter();
            int frameLength = metainformation.loadingParameter.endFrame - metainformation.loadingParameter.startFrame + 1;
            dataList = new List<MyImage>();
            int xDim = metainformation.hw_data.xdim;
            int yDim = metainformation.hw_data.ydim;
            
            // For SETO files, hw_data counts microsPerMini consecutive stored frames as one frame
            // that is microsPerMini times as tall.
            if (metainformation.comments_raw.ToString().Contains("SETO"))
            {
                //read SETO
                int colorCodeLength = metainformation.experiment_parameters.color_code.Split('1').Length - 1;
                // colorCodeLength, the number of '1's in color_code, sets the factor. With one
                // '1', n_mini 2 and n_micro 5 it is 1 + 1 + 10 = 12, so ydim is multiplied by 12
                // and frames and the frame range are divided by 12.
                double microsPerMini = 1 + colorCodeLength + (metainformation.experiment_parameters.n_mini * metainformation.experiment_parameters.n_micro * colorCodeLength);
                metainformation.hw_data.ydim = (int)(metainformation.hw_data.ydim*microsPerMini);
                metainformation.hw_data.frames = (int) (metainformation.hw_data.frames/microsPerMini);
                metainformation.loadingParameter.startFrame = (int) (metainformation.loadingParameter.startFrame / microsPerMini);
                metainformation.loadingParameter.endFrame = (int)Math.Floor(metainformation.loadingParameter.endFrame / microsPerMini);
                int loadPoint;
                // Unlike the other branches, this offset uses startFrame without subtracting 1.
                // The loops keep the xDim and yDim captured before the rescale, so each MyImage
                // has the stored frame size.
                loadPoint = 4100 + metainformation.loadingParameter.startFrame * (xDim * yDim) * metainformation.returnDataTypeSize();

                for (int i = metainformation.loadingParameter.startFrame; i <= metainformation.loadingParameter.endFrame; i++)
                {
                    double[][] data = new double[xDim][];
                    for (int z = 0; z < xDim; z++)
                    {
                        data[z] = new double[yDim];
                        // Values are stored with y varying fastest: each run of yDim intensities
                        // fills one data[z] column.
                        for (int j = 0; j < yDim; j++)
                        {
                            data[z][j] = Convert.ToDouble(readIntensity(ref loadPoint, datatype));

                        }
                    }
                    dataList.Add(new MyImage(data));
                }
               
            }
            else
            {
                
                if (yDim != 1)
                {

                    int loadPoint;
                    // startFrame is 1-based here: frame 1 begins at byte 4100 and frame n at 4100
                    // + (n-1) * xDim * yDim * bytes per value.
                    loadPoint = 4100 + (metainformation.loadingParameter.startFrame - 1) * (xDim * yDim) * metainformation.returnDataTypeSize();

                    for (int i = metainformation.loadingParameter.startFrame; i <= metainformation.loadingParameter.endFrame; i++)
                    {
                        double[][] data = new double[xDim][];
                        for (int z = 0; z < xDim; z++)
                        {
                            data[z] = new double[yDim];
                            for (int j = 0; j < yDim; j++)
                            {
                                double d = Convert.ToDouble(readIntensity(ref loadPoint, datatype));
                                data[z][j] = d;

                            }
                        }
                        dataList.Add(new MyImage(data));
                    }
                
                }
                else
                {
                    // For one-row data, all frameLength * xDim values are read in one run, and
                    // reshape folds them into a single MyImage. For example, xDim 1024 over 10
                    // frames gives 10240 values.
                    int loadPoint = 4100 + (metainformation.loadingParameter.startFrame - 1) * metainformation.hw_data.xdim * metainformation.returnDataTypeSize();
                    double[] d = new double[frameLength * xDim];
                    for (int i = 0; i < frameLength * xDim; i++)
                    {
                        d[i] = Convert.ToDouble(readIntensity(ref loadPoint, datatype));
                    }
                    dataList.Add(new MyImage(reshape(xDim, frameLength, d)));
                }
            }
            t.Stop();
            Console.WriteLine("read Data: " + t.ElapsedMilliseconds + " ms");
            return dataList;
        }
    }
}
