/*
 * Parses the header and pixel data of SPE files that ImporterSPE routes here and writes every
 * value into the inherited metainformation. After readVersion has filled metainformation.versions,
 * isSTDControl picks the path. Versions 9.1.50 and 9.1.51 use readHeaderInformationSDTControl and
 * readSTDData. Other versions use readHeaderInformationWinView, which picks an old or new offset
 * table by version and reads each field after an absolute seek. readSTDData then uses the header's
 * dimensions, frame count and data type to read intensities from byte 4100 onward into MyImage
 * objects. An unsupported version or data type is appended to LoggingFile.txt rather than thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace Image_Importer
{
    internal class WinView : SpeFile
    {
        /// <summary>
        /// True only for SPE version 9.1.50 or 9.1.51; for example, 9.1.52 or 9.2.50 gives false.
        /// </summary>
        public bool isSTDControl()
        {
            if (metainformation.versions.SPE_MAJ == 9 &&
                metainformation.versions.SPE_MED == 1 &&
                (metainformation.versions.SPE_MIN == 50 || metainformation.versions.SPE_MIN == 51))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Matches English or German month names and abbreviations without regard to case; for
        /// example, "mai" and "MAY" both give 5. Any spelling not listed, including an empty
        /// string, gives 0, and a null argument throws on ToUpper.
        /// </summary>
        private int getMonth(String month)
        {
            switch (month.ToUpper())
            {
                case "JAN":
                    return 1;
                case "JANUAR":
                    return 1;
                case "FEB":
                    return 2;
                case "FEBRUAR":
                    return 2;
                case "MAR":
                    return 3;
                case "MÄRZ":
                    return 3;
                case "APR":
                    return 4;
                case "APRIL":
                    return 4;
                case "MAY":
                    return 5;
                case "MAI":
                    return 5;
                case "JUN":
                    return 6;
                case "JUNI":
                    return 6;
                case "JUL":
                    return 7;
                case "JULI":
                    return 7;
                case "AUG":
                    return 8;
                case "AUGUST":
                    return 8;
                case "SEP":
                    return 9;
                case "SEPTEMBER":
                    return 9;
                case "OKT":
                    return 10;
                case "OKTOBER":
                    return 10;
                case "NOV":
                    return 11;
                case "NOVEMBER":
                    return 11;
                case "DEC":
                    return 12;
                case "DEZEMBER":
                    return 12;
            }
            return 0;
        }

        /// <summary>
        /// Reads the STD-control header from fixed offsets, then sets the loading range to the
        /// whole file: with 100 frames the range becomes 0 to 99. If the version check fails, it
        /// logs and returns without changing metainformation or printing the timing.
        /// </summary>
        public void readHeaderInformationSDTControl(BinaryReader fs)
        {
            Console.WriteLine("Read Header STD: ");
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // Uses the same version test as isSTDControl, so when ImporterSPE calls this method
            // the branch is always taken.
            if (isSTDControlFileValid())
            {
                read_EXP_DATE(fs);
                read_EXP_DATE_TIME(fs);
       
                // Every field is read after an absolute seek, so the order of these reads doesn't
                // depend on where the previous read left the stream.
                fs.BaseStream.Seek(42, SeekOrigin.Begin);
                metainformation.hw_data.xdim = fs.ReadUInt16();

                fs.BaseStream.Seek(656, SeekOrigin.Begin);
                metainformation.hw_data.ydim = fs.ReadUInt16();

                fs.BaseStream.Seek(1446, SeekOrigin.Begin);
                metainformation.hw_data.frames = fs.ReadInt32();

                fs.BaseStream.Seek(1482, SeekOrigin.Begin);
                metainformation.hw_data.kinetics_window_size = fs.ReadUInt16();

                fs.BaseStream.Seek(108, SeekOrigin.Begin);
                metainformation.hw_data.data_type = fs.ReadUInt16();

                fs.BaseStream.Seek(742, SeekOrigin.Begin);
                // ReadChars counts decoded characters, not bytes, so the number of bytes consumed
                // depends on the reader's encoding.
                metainformation.current_attenuate_script = fs.ReadChars(436);
                readComment(fs);

                // This overwrites any range the caller set, which is why ImporterSPE.import copies
                // its range out before calling here.
                metainformation.loadingParameter.startFrame = 0;
                metainformation.loadingParameter.endFrame = metainformation.hw_data.frames - 1;
            }
            else
            {
                StreamWriter fs_err = new StreamWriter("LoggingFile.txt", true);
                fs_err.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". File isn't a valid STD File.");
                fs_err.Close();
                return;
            }

            stopWatch.Stop();
            Console.WriteLine(stopWatch.ElapsedMilliseconds + " ms");
        }

        private bool isSTDControlFileValid()
        {
            if (metainformation.versions.SPE_MAJ == 9 &&
                metainformation.versions.SPE_MED == 1 &&
                (metainformation.versions.SPE_MIN == 50 || metainformation.versions.SPE_MIN == 51))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void read_EXP_DATE_TIME(BinaryReader fs)
        {
            //EXP_DATE_TIME
            fs.BaseStream.Seek(172, SeekOrigin.Begin);
            string exp_date_time_ = new string(fs.ReadChars(6));
        }

        private void read_EXP_DATE(BinaryReader fs)
        {
            /**
             * Every field starts with the month, following with the day
             * and finally with the year. Each filed has two bytes, 
             * the last byte is empty, so every field has 3 bytes
             */

            fs.BaseStream.Seek(25, SeekOrigin.Begin);
            string exp_date = new string(fs.ReadChars(9));
            exp_date.Replace("\0", "");
        }

        /// <summary>
        /// Importer for Files created with WinView
        /// 
        /// The the header in a WinView-file is with a length of 128 bytes equal to the header of the old SPE-Files.
        /// 
        /// Just the fields with an lesser precision. There is an additional field, in which the exposure times are entered.
        /// The offset from the startpoint will be different for these datatypes, because the parameterfield with a length of 126,
        /// contains only information about SPE_MAJ up to AVGEXP, as this parameterfield with a length of 126 has before it contains
        /// information up to one byte after SPE_MED.
        /// 
        /// </summary>
        public void readHeaderInformationWinView(BinaryReader fs)
        {
            // Old is tested first. For example, 2.5.15 is old, 2.5.16 is new, and 2.5.17 matches
            // neither, so it is only logged and the header fields stay unread.
            if (isOldHeader())
            {
                //Reads the header informations from an older SPE File
                readHeader(true, fs);
            }
            else if (isNewHeader())
            {
                //Reads the header informations from an newer SPE File
                readHeader(false, fs);
            }
            else
            {
                StreamWriter fs_err = new StreamWriter("LoggingFile.txt", true);
                fs_err.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". .SPE Version is not supported.");
                fs_err.Close();
            }
        }

        private bool isNewHeader()
        {
            // && binds tighter than ||, so this is true for exactly 2.5.16, 2.5.19 and 2.5.21.
            return ((metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 5 && 
                (metainformation.versions.SPE_MIN == 16 || metainformation.versions.SPE_MIN == 19)) || metainformation.versions.SPE_MAJ == 2 
                && metainformation.versions.SPE_MED == 5 && metainformation.versions.SPE_MIN == 21);
        }

        private bool isOldHeader()
        {
            // True for any major version of 1 or lower, any 2.0 to 2.4, and 2.5.0 to 2.5.15.
            return (metainformation.versions.SPE_MAJ <= 1 || (metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED <= 4) 
                || (metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 5 && metainformation.versions.SPE_MIN <= 15));
        }

        private  bool checkVersion()
        {
            // Accepts the same three versions as isNewHeader.
            if (metainformation.versions.SPE_MAJ == 2 && metainformation.versions.SPE_MED == 5 && 
                (metainformation.versions.SPE_MIN == 16 || metainformation.versions.SPE_MIN == 19 || metainformation.versions.SPE_MIN == 21))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void readHeader(bool old, BinaryReader fs)
        {
            // Each table index maps to one field in setHeaderInformation (0 avgexp, 1 exposure, 2
            // date, 3 hour, 4 minute and so on up to 21 exp_sec). The old table has 21 entries and
            // the new one 22, because only the new path reads off[21]. An entry of 0 reads that
            // field from the start of the file; in the new layout avgexp, exposure, noscan and
            // lexpos are replaced after the read.
            int[] off;

            if (old == true)
            {
                off = new int[] { 2, 4, 20, 0, 0, 34, 38, 42, 108, 150, 198, 656, 660, 664, 668, 724, 1428, 1446, 1480, 1482, 1484 };
            }
            else
            {
                //this are the offsets for the second type 
                off = new int[] { 0, 0, 20, 0, 0, 0, 176, 42, 108, 150, 198, 656, 0, 664, 668, 724, 1428, 1446, 1480, 1482, 1484, 10 };
            }

            // Must run before the assignments below, which replace some of the values it reads.
            setHeaderInformation(old, fs, off);

            if (old != true)//following fields are just available for SPE_Versions > 2.51
            {
                if (checkVersion() == true)
                {
                    //EXP_DATE
                    read_EXP_DATE(fs);

                    //EXP_DATE_TIME
                    read_EXP_DATE_TIME(fs);
                }
                else
                {
                    metainformation.exp_date_time.exp_hour = 0;
                    metainformation.exp_date_time.exp_minute = 0;
                    metainformation.exp_date_time.exp_second = 0;
                }
                //A few fields are reassigned, because the "new" fields are now available
                //the exposuretime has to be adopted because of the reqeust in the ANDOR - Software takes LEXPOS instead of exposuretime
                metainformation.header.avgexp = -1;
                metainformation.header.exposure = -1;
                metainformation.header.noscan = -1;
                // Derives lexpos from the seconds value read at offset 176; for example, 5 seconds
                // gives 5000.
                metainformation.header.lexpos = Convert.ToInt16(metainformation.exp_date_time.exp_second) * 1000;
            }
            else
            {
                //Fields take Default Values for old Headerfields less then SPE-Version 2.51
                metainformation.exp_date_time.exp_hour = 0;
                metainformation.exp_date_time.exp_minute = 0;
                metainformation.exp_date_time.exp_second = 0;
            }
            //Headerinformation will be processed independently from the SPE Version
            readComment(fs);
            // readComment and readROI run for both header layouts, after the version-specific
            // fields are settled.
            readROI(fs);
        }

        /// <summary>
        /// Reads each field from the offset at the same index in off. off needs at least 21
        /// entries, or 22 when old is false, otherwise indexing throws IndexOutOfRangeException.
        /// </summary>
        private void setHeaderInformation(bool old, BinaryReader fs, int[] off)
        {
            fs.BaseStream.Seek(off[0], SeekOrigin.Begin);
            metainformation.header.avgexp = fs.ReadInt16();

            fs.BaseStream.Seek(off[1], SeekOrigin.Begin);
            metainformation.header.exposure = fs.ReadInt16();

            fs.BaseStream.Seek(off[2], SeekOrigin.Begin);
            metainformation.header.date = fs.ReadChars(10);

            fs.BaseStream.Seek(off[3], SeekOrigin.Begin);
            metainformation.exp_date_time.exp_hour = fs.ReadInt16();

            fs.BaseStream.Seek(off[4], SeekOrigin.Begin);
            metainformation.exp_date_time.exp_minute = fs.ReadInt16();

            fs.BaseStream.Seek(off[5], SeekOrigin.Begin);
            metainformation.header.noscan = fs.ReadInt16();

            fs.BaseStream.Seek(off[6], SeekOrigin.Begin);
            metainformation.exp_date_time.exp_second = fs.ReadInt16();

            fs.BaseStream.Seek(off[7], SeekOrigin.Begin);
            metainformation.hw_data.xdim = fs.ReadUInt16();

            fs.BaseStream.Seek(off[8], SeekOrigin.Begin);
            metainformation.hw_data.data_type = fs.ReadUInt16();

            fs.BaseStream.Seek(off[9], SeekOrigin.Begin);
            metainformation.experiment_parameters.background_substraction_active = fs.ReadInt16();

            fs.BaseStream.Seek(off[10], SeekOrigin.Begin);
            metainformation.header.gain = fs.ReadUInt16();

            fs.BaseStream.Seek(off[11], SeekOrigin.Begin);
            metainformation.hw_data.ydim = fs.ReadUInt16();

            fs.BaseStream.Seek(off[12], SeekOrigin.Begin);
            metainformation.header.lexpos = fs.ReadInt32();

            fs.BaseStream.Seek(off[13], SeekOrigin.Begin);
            metainformation.header.lnoscan = fs.ReadInt32();

            fs.BaseStream.Seek(off[14], SeekOrigin.Begin);
            metainformation.header.lavgexp = fs.ReadInt32();

            fs.BaseStream.Seek(off[15], SeekOrigin.Begin);
            metainformation.header.kin_trig_mode = fs.ReadInt16();

            fs.BaseStream.Seek(off[16], SeekOrigin.Begin);
            metainformation.header.clkspeed_us = fs.ReadByte();

            fs.BaseStream.Seek(off[17], SeekOrigin.Begin);
            metainformation.header.numberFrames = fs.ReadInt32();
            // The frame count is copied into hw_data.frames, which readSTDData reads.
            metainformation.hw_data.frames = (int)metainformation.header.numberFrames;

            fs.BaseStream.Seek(off[18], SeekOrigin.Begin);
            metainformation.header.readoutmode = fs.ReadUInt16();

            fs.BaseStream.Seek(off[19], SeekOrigin.Begin);
            metainformation.header.windowsize = fs.ReadUInt16();

            fs.BaseStream.Seek(off[20], SeekOrigin.Begin);
            metainformation.header.clkspd = fs.ReadUInt16();

            if (old != true)
            {
                fs.BaseStream.Seek(off[21], SeekOrigin.Begin);
                // Only the new layout reads this byte; the old layout sets ehour, eminute and
                // seconds to 0 instead.
                metainformation.header.exp_sec = fs.ReadByte();
            }
            else
            {
                metainformation.header.ehour = 0;
                metainformation.header.eminute = 0;
                metainformation.header.seconds = 0;
            }
        }

        /// <summary>
        /// Returns null if data_type is greater than the number of input_data_type values.
        /// Otherwise it returns a list of images whose shape depends on the comment text and on
        /// ydim.
        /// </summary>
        public List<MyImage> readSTDData(BinaryReader binReader, int startFrame = 0, int endFrame = 0)
        {
            List<MyImage> videodata = null;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            if (metainformation.hw_data.data_type > Enum.GetValues(typeof(Metainformation.input_data_type)).Length)
            {
                StreamWriter fs_err = new StreamWriter("LoggingFile.txt", true);
                fs_err.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Input DataType is not supported.");
                fs_err.Close();
                return videodata;
            }
            else
            {
                setDefaultParameter();
                // The count is inclusive: a range from 0 to 9 gives 10 frames.
                int elementsToReadDataBlock = metainformation.loadingParameter.endFrame - metainformation.loadingParameter.startFrame + 1;
                videodata = new List<MyImage>();
                int xdim = metainformation.hw_data.xdim;
                int ydim = metainformation.hw_data.ydim;
                int input_dataType = metainformation.loadingParameter.input_dataType;

                // When the comment contains "SETO", the header's ydim and frame count and the
                // loading range are rescaled by a factor built from the experiment parameters.
                if (metainformation.comments_raw.ToString().Contains("SETO"))//case true, if data contain temperatur information
                {
                    // Counts the '1' characters in color_code: "1011" splits into four parts,
                    // giving 3.
                    int color_count = metainformation.experiment_parameters.color_code.Split('1').Length - 1;
                    // With 2 colours, n_mini 3 and n_micro 4, this is 1 + 2 + 3·4·2 = 27.
                    double additional_frames = 1 + color_count 
                        + metainformation.experiment_parameters.n_mini 
                        * metainformation.experiment_parameters.n_micro 
                        * color_count;
                    metainformation.hw_data.ydim = (int)(metainformation.hw_data.ydim * additional_frames);
                    metainformation.hw_data.frames = (int)(metainformation.hw_data.frames / additional_frames);
                    // Frame indices shrink by the same factor and round down; for example,
                    // endFrame 99 with a factor of 27 becomes 3.
                    metainformation.loadingParameter.startFrame = (int)(Math.Floor(metainformation.loadingParameter.startFrame / additional_frames));
                    metainformation.loadingParameter.endFrame = (int)(Math.Floor(metainformation.loadingParameter.endFrame / additional_frames));

                    long startPosition;

                    // Uses the locals xdim and ydim, which were captured before the rescaling; so
                    // do the image arrays below, which are indexed [x][y].
                    startPosition = 4100 + metainformation.loadingParameter.startFrame * xdim * ydim * metainformation.returnDataTypeSize();
                    binReader.BaseStream.Seek(startPosition, SeekOrigin.Begin);
                    for (int frame = metainformation.loadingParameter.startFrame;
                        frame <= metainformation.loadingParameter.endFrame;
                        frame++)
                    {
                        double[][] image = new double[xdim][];
                        for (int x = 0; x < xdim; x++)
                        {
                            image[x] = new double[ydim];
                            for (int y = 0; y < ydim; y++)
                            {
                                image[x][y] = Convert.ToDouble(readIntensity(binReader, input_dataType));
                            }
                        }
                        videodata.Add(new MyImage(image));
                    }
                }
                else
                {
                    long filelength = binReader.BaseStream.Length;
                    // Two-dimensional frames: each frame becomes one MyImage indexed [y][x].
                    if (metainformation.hw_data.ydim != 1) //image tracking
                    {
                        // Uses the method's startFrame and endFrame arguments rather than
                        // loadingParameter. For example, frame 2 of a 512×512 image with a 2-byte
                        // data type starts at 4100 + 2·512·512·2 = 1052676.
                        long startPosition = 4100 + startFrame * metainformation.hw_data.xdim * metainformation.hw_data.ydim * metainformation.returnDataTypeSize();
                        binReader.BaseStream.Seek(startPosition, SeekOrigin.Begin);
                        for (int frame = startFrame; frame <= endFrame; frame++)
                        {
                            double[][] image = new double[metainformation.hw_data.ydim][];
                            for (int y = 0; y < metainformation.hw_data.ydim; y++)
                            {
                                image[y] = new double[metainformation.hw_data.xdim];
                                for (int x = 0; x < metainformation.hw_data.xdim; x++)
                                {
                                    // At end of file the remaining pixels keep their default of
                                    // 0.0 instead of causing a read.
                                    if (binReader.BaseStream.Position != filelength)
                                    {
                                        image[y][x] = Convert.ToDouble(readIntensity(binReader, input_dataType));
                                    }
                                }
                            }
                            videodata.Add(new MyImage(image));
                        }
                    }
                    else //standard single-pixel( x-/y-pixel = 1) image frame
                    {
                        // Line data: all selected frames are read as one block of
                        // elementsToReadDataBlock × xdim values, so xdim 1024 with frames 0 to 9
                        // gives 10240 values, which are reshaped into a single MyImage.
                        long startPosition = 4100 + metainformation.loadingParameter.startFrame * metainformation.hw_data.xdim * metainformation.returnDataTypeSize();
                        binReader.BaseStream.Seek(startPosition, SeekOrigin.Begin);
                        double[] temp_data = new double[elementsToReadDataBlock * metainformation.hw_data.xdim];
                        for (int i = 0; i < elementsToReadDataBlock * metainformation.hw_data.xdim; i++)
                        {
                            temp_data[i] = Convert.ToDouble(readIntensity(binReader, input_dataType));
                        }
                        videodata.Add(new MyImage(reshape(metainformation.hw_data.xdim, elementsToReadDataBlock, temp_data)));
                    }
                }
                // The timing is printed only when the data type is supported; the early return
                // above skips it.
                stopWatch.Stop();
                Console.WriteLine("read Data: " + stopWatch.ElapsedMilliseconds + " ms");
                return videodata;
            }
        }
    }
}
