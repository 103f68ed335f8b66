/*
 * Parses the same header layout and pixel data as SpeFile, but from a byte array held in memory
 * instead of a seeking stream; every offset indexes into metainformationBytes. Header methods fill
 * the shared Metainformation object, readComment passes its 400 characters on to decodeComment,
 * and readData depends on setDefaultParameter and on hw_data being set beforehand. readIntensity
 * carries the current position by reference, so successive calls walk forward through the data
 * area from byte 4100. Frame numbers are one-based here, and readVersion, readROI and readData
 * print timings to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Image_Importer
{
    public abstract class SpeFileWithoutSeek
    {
        private Metainformation _metainformation;
        /// <summary>
        /// The file bytes that every offset in this class indexes: header first, pixel data from
        /// byte 4100. The array must reach past the last sample of the frames being read.
        /// </summary>
        private byte[] _metainformationBytes;
        private byte[] _dataBytes;

        public Metainformation metainformation
        {
            get { return _metainformation; }
            set { _metainformation = value; }
        }

        public byte[] metainformationBytes
        {
            get { return _metainformationBytes; }
            set { _metainformationBytes = value; }
        }

        public byte[] dataBytes
        {
            get { return _dataBytes; }
            set { _dataBytes = value; }
        }

        public SpeFileWithoutSeek()
        {
            metainformation = new Metainformation();
        }

        /// <summary>
        /// read spe file version
        /// </summary>
        /// <param name="count"></param>
        /// <param name="seperator"></param>
        public void readVersion(int count, char seperator)
        {
            Console.WriteLine("Read Version: ");
            // The stopwatch only feeds the console timing line and has no effect on the parsed
            // values.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Parts not filled stay 0, so version text with only two numbers leaves SPE_MIN at 0.
            int[] version_parts = new int[3];
            string version = "";
            int versionPart = 0;
            // Walks count bytes from offset 688, treating each byte as one character.
            // Non-separator characters extend the current number and a separator closes it, while
            // a separator with nothing pending is skipped. Examples: "3.0.1" with '.' gives 3, 0,
            // 1; "3..1" gives 3 and 1.
            for (int i=688;i<688+count;i++)
            {
                char tmpread = Convert.ToChar(metainformationBytes[i]);
                if (!version.Equals("") && !tmpread.Equals(seperator))
                {
                    version+=tmpread;
                }
                if (version.Equals("") && !tmpread.Equals(seperator))
                {
                    version += tmpread;
                }
                if (!version.Equals("") && tmpread.Equals(seperator))
                {
                    // A fourth number would index past version_parts and throw
                    // IndexOutOfRangeException.
                    version_parts[versionPart] =  Convert.ToInt16(version);
                    versionPart++;
                    version = "";
                }
            }
            // The last number has no separator after it, so it is stored here. If the text ends
            // with a separator, version is empty and Convert.ToInt16 throws FormatException.
            version_parts[versionPart] = Convert.ToInt16(version);


            metainformation.versions.SPE_MAJ = Convert.ToInt16(version_parts[0]);
            metainformation.versions.SPE_MED = Convert.ToInt16(version_parts[1]);
            metainformation.versions.SPE_MIN = Convert.ToInt16(version_parts[2]);
            sw.Stop();
            Console.WriteLine(sw.ElapsedMilliseconds + " ms");
        }
        /// <summary>
        /// read comment from spe file
        /// </summary>
        public void readComment()
        {
            // Copies bytes 200–599 and decodes them as ASCII, one char per byte with bytes above
            // 127 turned into '?'. This gives decodeComment the 400-character string its slices
            // expect.
            byte[] comments_raw = new byte[400];
            Array.Copy(metainformationBytes, 200, comments_raw, 0, 400);
            metainformation.comments_raw = System.Text.Encoding.ASCII.GetString(comments_raw).ToCharArray();
            decodeComment();
        }
        /// <summary>
        /// read region of interest
        /// </summary>
        public void readROI()
        {
            Console.WriteLine("Read ROI: ");
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // The ROI table starts at byte 1512 with 2 bytes per value, so the 60 values occupy
            // bytes 1512–1631.
            int dpos = 1512;
            short[,] roiInfo = new short[10, 6];
            for (int roi = 0; roi < 10; roi++)
            {
                for (int field = 0; field < 6; field++)
                {
                    // Four bytes are copied but BitConverter.ToInt16 reads only the first two, in
                    // the machine's byte order. The last copy starts at 1630 and touches bytes up
                    // to 1633, so the array must extend that far.
                    byte[] bb = new byte[4];
                    Array.Copy(metainformationBytes, dpos, bb, 0, 4);
                    roiInfo[roi, field] = BitConverter.ToInt16(bb, 0);
                    dpos += 2;
                }
            }
            metainformation.hw_data.roiInfo = roiInfo;
            sw.Stop();
            Console.WriteLine(sw.ElapsedMilliseconds + " ms");
        }

        public List<MyImage> readData()
        {
            int dataType;
            Console.WriteLine("Read Data: ");
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            List<MyImage> imageList = null;

            // Rejects only data_type values above the member count of input_data_type, logging to
            // LoggingFile.txt and returning null rather than an empty list.
            if (metainformation.hw_data.data_type > Enum.GetValues(typeof(Metainformation.input_data_type)).Length)
            {
                StreamWriter sw_Logging = new StreamWriter("LoggingFile.txt", true);
                sw_Logging.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Input DataType is not supported.");
                sw_Logging.Close();
                return null;
            }

            imageList = new List<MyImage>();
            // Defaults must be applied before input_dataType and the frame bounds are read,
            // because setDefaultParameter replaces zero bounds and sets the decode type.
            setDefaultParameter();
            dataType = metainformation.loadingParameter.input_dataType;
            // Bounds are one-based and inclusive: the defaults 1..frames load every frame, while
            // start 3 and end 5 give 3 frames.
            int anzahlFrames = metainformation.loadingParameter.endFrame - metainformation.loadingParameter.startFrame + 1;

            int xDim = metainformation.hw_data.xdim;
            int yDim = metainformation.hw_data.ydim;
            Int32 seekpoint;
            if (yDim != 1)
            {
                // Frame n starts at 4100 + (n − 1)·xdim·ydim·size, so startFrame 1 begins right at
                // 4100. Example: startFrame 2 with 100×100 frames of 2-byte samples starts at
                // 24100.
                seekpoint = 4100 + (metainformation.loadingParameter.startFrame - 1) * xDim * yDim * metainformation.returnDataTypeSize();

                // seekpoint is passed by ref and advanced inside readIntensity, so frames are read
                // one after another without recomputing the offset.
                for (int frames = metainformation.loadingParameter.startFrame; frames <= metainformation.loadingParameter.endFrame; frames++)
                {
                    /**
                     * read jede lese jeden dataframe einzeln ein und speicher diesen entsprechend in ein Objekt  
                     */
                    double[][] matrix = new double[xDim][];
                    // Here the outer index is x and y varies fastest, so the first yDim samples
                    // fill matrix[0]. This differs from SpeFile.readData, which makes y the outer
                    // index and varies x fastest.
                    for (int x = 0; x < xDim; x++)
                    {
                        matrix[x] = new double[yDim];
                        for (int y = 0; y < yDim; y++)
                        {
                            matrix[x][y] = Convert.ToDouble(readIntensity(ref seekpoint, dataType));
                        }
                    }
                    imageList.Add(new MyImage(matrix));
                }

            }
            else
            {
                // Line data drops the ydim factor: each frame is xdim samples, again counted from
                // frame 1.
                seekpoint = 4100 + (metainformation.loadingParameter.startFrame - 1) * xDim * metainformation.returnDataTypeSize();
                double[] wholeframe = new double[anzahlFrames * xDim];
                
                for (int x = 0; x < anzahlFrames * xDim; x++)
                {
                    wholeframe[x] = Convert.ToDouble(readIntensity(ref seekpoint, dataType));
                }
                // The buffer length is exactly anzahlFrames × xDim, so reshape always returns a
                // matrix here, with one row per frame in a single MyImage.
                imageList.Add(new MyImage(reshape(xDim, anzahlFrames, wholeframe)));
            }
            sw.Stop();
            Console.WriteLine(sw.ElapsedMilliseconds + " ms");
            
            return imageList;
        }

        /// <summary>
        /// Fills rows of length column in order, creating each row when its first value arrives.
        /// Example: column 2, row 3, {1,2,3,4,5,6} gives {1,2}, {3,4}, {5,6}. It returns null when
        /// row × column is not the array length.
        /// </summary>
        protected double[][] reshape(int column, int row, double[] loadedFrame)//reshape frames from 1-dim. to xDim*yDim
        {
            double[][] frameMatrix = null;

            if (row * column == loadedFrame.Length)
            {
                frameMatrix = new double[row][];

                int rowcount = 0;
                int columncount = 0;
                for (int i = 0; i < loadedFrame.Length; i++)
                {
                    if (columncount == 0)
                    {
                        frameMatrix[rowcount] = new double[column];
                    }
                    frameMatrix[rowcount][columncount] = loadedFrame[i];
                    columncount++;
                    if (columncount == column)
                    {
                        columncount = 0;
                        rowcount++;
                    }
                }
            }
            return frameMatrix;
        }

        protected void setDefaultParameter()
        {
            // Zero means not set: startFrame 0 becomes 1 and endFrame 0 becomes frames, so by
            // default every frame is loaded. An endFrame above frames is left as it is.
            if (metainformation.loadingParameter.startFrame == 0)
            {
                metainformation.loadingParameter.startFrame = 1;
            }
            if (metainformation.loadingParameter.endFrame == 0)
            {
                metainformation.loadingParameter.endFrame = metainformation.hw_data.frames;
            }
            // This copy of the header data type selects the decode branch in readIntensity for
            // every sample.
            metainformation.loadingParameter.input_dataType = metainformation.hw_data.data_type;
        }

        /// <summary>
        /// decode comment
        /// </summary>
        public void decodeComment()
        {
            // Each marker is searched anywhere in the text. Text carrying COMVER0401 also matches
            // COMVER04, so the first two blocks both run and COM_MIN ends as 1.
            string comment = new string(metainformation.comments_raw); //convert char array to string
            if (comment.Contains("COMVER04"))
            {
                metainformation.versions.COM_MAJ = 4;
                metainformation.versions.COM_MIN = 0;
                // The slices assume at least 400 characters, which readComment supplies. Any slice
                // that does not parse as a number throws, stopping decoding with the earlier
                // fields already set.
                String SDTVersionMaior_string = comment.Substring(386, 2);
                metainformation.versions.SDTC_MAJ = Convert.ToInt16(SDTVersionMaior_string);
                String SDTVersionMinor_string = comment.Substring(388, 2);
                metainformation.versions.SDTC_MIN = Convert.ToInt16(SDTVersionMinor_string);
                String controller_name_string = comment.Substring(320, 6);
                metainformation.hw_data.controller_name = controller_name_string;
                String method_string = comment.Substring(326, 4);
                metainformation.experiment_parameters.method = method_string;
                String exposureTime_string = comment.Substring(123, 9);
                // Microsecond values become seconds: "000002000" gives 0.002.
                metainformation.experiment_parameters.exposure_in_esc = Convert.ToDouble(exposureTime_string) * 0.000001;
                String colorCode_string = comment.Substring(330, 4);
                metainformation.experiment_parameters.color_code = colorCode_string;
                String numb_det_chanels_string = comment.Substring(335, 1);
                // Example: '4' has code 52, and 52 − 48 gives 4.
                metainformation.experiment_parameters.number_of_detect_ion_channels = Convert.ToChar(numb_det_chanels_string) - 48; //substract 48 to get char as int
                char background_substraction_char = comment[334];
                if (background_substraction_char == 'B')
                    metainformation.experiment_parameters.background_substraction_active = 1;
                else metainformation.experiment_parameters.background_substraction_active = 0;
                String grid_usec_string = comment.Substring(336, 9);
                metainformation.experiment_parameters.grid_in_sec = Convert.ToDouble(grid_usec_string) * 0.000001;
                String n_macro_string = comment.Substring(80, 3);
                metainformation.experiment_parameters.n_macro = Convert.ToDouble(n_macro_string);
                String delay_macro_usec_string = comment.Substring(89, 9);
                metainformation.experiment_parameters.delay_macro_in_sec = Convert.ToDouble(delay_macro_usec_string) * 0.000001;
                String n_mini_string = comment.Substring(85, 3);
                metainformation.experiment_parameters.n_mini = Convert.ToDouble(n_mini_string);
                String delay_mini_usec_string = comment.Substring(98, 9);
                metainformation.experiment_parameters.delay_mini_in_sec = Convert.ToDouble(delay_mini_usec_string) * 0.000001;
                String n_micro_string = comment.Substring(86, 3);
                metainformation.experiment_parameters.n_micro = Convert.ToDouble(n_micro_string);
                String delay_micro_usec_string = comment.Substring(107, 9);
                metainformation.experiment_parameters.delay_micro_in_sec = Convert.ToDouble(delay_micro_usec_string) * 0.000001;
                String t_b_usec_string = comment.Substring(116, 9);
                metainformation.experiment_parameters.t_delay_prebleach_in_Sec = Convert.ToDouble(t_b_usec_string) * 0.000001;
                String t_c_usec_string = comment.Substring(125, 9);
                metainformation.experiment_parameters.t_bleach_in_sec = Convert.ToDouble(t_c_usec_string) * 0.000001;
                String t_r_usec_string = comment.Substring(134, 9);
                metainformation.experiment_parameters.t_recovery_in_sec = Convert.ToDouble(t_r_usec_string) * 0.000001;
                // Taken from the same columns 86–88 as n_micro.
                String nSubPix_string = comment.Substring(86, 3);
                metainformation.experiment_parameters.number_of_subpics = Convert.ToDouble(nSubPix_string);
                String user_comment_string1 = comment.Substring(0, 79);
                String user_comment_string2 = comment.Substring(160, 239);
                metainformation.experiment_parameters.user_comment = user_comment_string1 + user_comment_string2;
            }
            if (comment.Contains("COMVER0401"))
            {
                metainformation.versions.COM_MIN = 1;
                char em_active_char = comment[352];
                if (em_active_char == 'E')
                    metainformation.experiment_parameters.em_active = 1;
                else metainformation.experiment_parameters.em_active = 0;
                String em_factor_string = comment.Substring(348, 4);
                metainformation.experiment_parameters.em_factor = Convert.ToDouble(em_factor_string);
                char attenuate_active_char = comment[353];
                if (attenuate_active_char == 'A')
                    metainformation.experiment_parameters.attenuate_active = 1;
                else metainformation.experiment_parameters.attenuate_active = 0;
                String pixel_size_in_um_string = comment.Substring(345, 3);
                // Tenths scaling: "123" becomes 12.3.
                metainformation.experiment_parameters.pixel_size_in_um = Convert.ToDouble(pixel_size_in_um_string) * 0.1;
                String t_shutter_delay_usec_string = comment.Substring(153, 6);
                metainformation.experiment_parameters.t_shutterdelay_in_sec = Convert.ToDouble(t_shutter_delay_usec_string) * 0.000001;
            }
            // Version 5 keeps the 4.1 fields (em, attenuate, pixel size, shutter delay) inline and
            // shifts the counter and delay columns: n_macro widens to 4 characters at 80, and each
            // delay starts one column later than in version 4.
            if (comment.Contains("COMVER05")) //scanning mode
            {
                metainformation.versions.COM_MAJ = 5;
                metainformation.versions.COM_MIN = 0;
                String SDTVersionMaior_string = comment.Substring(386, 2);
                metainformation.versions.SDTC_MAJ = Convert.ToInt16(SDTVersionMaior_string);
                String SDTVersionMinor_string = comment.Substring(388, 2);
                metainformation.versions.SDTC_MIN = Convert.ToInt16(SDTVersionMinor_string);
                String controller_name_string = comment.Substring(320, 6);
                metainformation.hw_data.controller_name = controller_name_string;
                String method_string = comment.Substring(326, 4);
                metainformation.experiment_parameters.method = method_string;
                // Exposure is read at column 144 here instead of 123.
                String exposureTime_string = comment.Substring(144, 9);
                metainformation.experiment_parameters.exposure_in_esc = Convert.ToDouble(exposureTime_string) * 0.000001;
                String colorCode_string = comment.Substring(330, 4);
                metainformation.experiment_parameters.color_code = colorCode_string;
                String numb_det_chanels_string = comment.Substring(335, 1);
                metainformation.experiment_parameters.number_of_detect_ion_channels = Convert.ToChar(numb_det_chanels_string) - 48; //substract 48 to get char as int
                char background_substraction_char = comment[334];
                if (background_substraction_char == 'B')
                    metainformation.experiment_parameters.background_substraction_active = 1;
                else metainformation.experiment_parameters.background_substraction_active = 0;
                String grid_usec_string = comment.Substring(336, 9);
                metainformation.experiment_parameters.grid_in_sec = Convert.ToDouble(grid_usec_string) * 0.000001;
                String n_macro_string = comment.Substring(80, 4);
                metainformation.experiment_parameters.n_macro = Convert.ToDouble(n_macro_string);
                String delay_macro_usec_string = comment.Substring(90, 9);
                metainformation.experiment_parameters.delay_macro_in_sec = Convert.ToDouble(delay_macro_usec_string) * 0.000001;
                String n_mini_string = comment.Substring(84, 3);
                metainformation.experiment_parameters.n_mini = Convert.ToDouble(n_mini_string);
                String delay_mini_usec_string = comment.Substring(99, 9);
                metainformation.experiment_parameters.delay_mini_in_sec = Convert.ToDouble(delay_mini_usec_string) * 0.000001;
                String n_micro_string = comment.Substring(87, 3);
                metainformation.experiment_parameters.n_micro = Convert.ToDouble(n_micro_string);
                String delay_micro_usec_string = comment.Substring(108, 9);
                metainformation.experiment_parameters.delay_micro_in_sec = Convert.ToDouble(delay_micro_usec_string) * 0.000001;
                String t_b_usec_string = comment.Substring(117, 9);
                metainformation.experiment_parameters.t_delay_prebleach_in_Sec = Convert.ToDouble(t_b_usec_string) * 0.000001;
                String t_c_usec_string = comment.Substring(126, 9);
                metainformation.experiment_parameters.t_bleach_in_sec = Convert.ToDouble(t_c_usec_string) * 0.000001;
                String t_r_usec_string = comment.Substring(135, 9);
                metainformation.experiment_parameters.t_recovery_in_sec = Convert.ToDouble(t_r_usec_string) * 0.000001;
                String nSubPix_string = comment.Substring(87, 3);
                metainformation.experiment_parameters.number_of_subpics = Convert.ToDouble(nSubPix_string);
                String user_comment_string1 = comment.Substring(0, 79);
                String user_comment_string2 = comment.Substring(160, 239);
                metainformation.experiment_parameters.user_comment = user_comment_string1 + user_comment_string2;
                char em_active_char = comment[352];
                if (em_active_char == 'E')
                    metainformation.experiment_parameters.em_active = 1;
                else metainformation.experiment_parameters.em_active = 0;
                String em_factor_string = comment.Substring(348, 4);
                metainformation.experiment_parameters.em_factor = Convert.ToDouble(em_factor_string);
                char attenuate_active_char = comment[353];
                if (attenuate_active_char == 'A')
                    metainformation.experiment_parameters.attenuate_active = 1;
                else metainformation.experiment_parameters.attenuate_active = 0;
                String pixel_size_in_um_string = comment.Substring(345, 3);
                metainformation.experiment_parameters.pixel_size_in_um = Convert.ToDouble(pixel_size_in_um_string) * 0.1;
                String t_shutter_delay_usec_string = comment.Substring(153, 6);
                metainformation.experiment_parameters.t_shutterdelay_in_sec = Convert.ToDouble(t_shutter_delay_usec_string) * 0.000001;
                // Blank scan fields are recognized by a run of spaces and left unassigned. Columns
                // 160–185 also fall inside the user_comment text taken above.
                String scan_start_x_um = comment.Substring(160, 9);
                if (!scan_start_x_um.Contains("        "))
                {
                    metainformation.experiment_parameters.scan_start_x_in_mm = Convert.ToDouble(scan_start_x_um) * 0.000001;
                }
                String scan_start_y_um = comment.Substring(169, 9);
                if (!scan_start_y_um.Contains("        "))
                {
                    metainformation.experiment_parameters.scan_start_y_in_mm = Convert.ToDouble(scan_start_y_um) * 0.000001;
                }
                String scan_stripe_nr_current = comment.Substring(178, 4);
                if (!scan_stripe_nr_current.Contains("    "))
                {
                    metainformation.experiment_parameters.scan_stripe_nr_current = Convert.ToDouble(scan_stripe_nr_current);
                }
                String scan_stripe_nr_total = comment.Substring(182, 4);
                if (!scan_stripe_nr_total.Contains("    "))
                {
                    metainformation.experiment_parameters.scan_stripe_nr_total = Convert.ToDouble(scan_stripe_nr_total);
                    metainformation.experiment_parameters.scan_stripe_nr_total = Convert.ToDouble(scan_stripe_nr_total);
                }
            }
        }

        /// <summary>
        /// Decodes one sample from metainformationBytes at seekpoint with BitConverter, in the
        /// machine's byte order, and moves seekpoint past it: 4 bytes for single and int32, 2 for
        /// int16 and uint16. An index past the array end throws. An unknown type appends to
        /// LoggingFile.txt, leaves seekpoint unchanged and returns null.
        /// </summary>
        public ValueType readIntensity(ref int seekpoint, int dataType)
        {
            switch (dataType)
            {
                case (int)Metainformation.input_data_type.single:
                    byte[] b0 = new byte[4];
                    Array.Copy(metainformationBytes, seekpoint, b0, 0, 4);
                    seekpoint = seekpoint + 4;
                    return BitConverter.ToSingle(b0, 0);
                case (int)Metainformation.input_data_type.int32:
                    byte[] b1 = new byte[4];
                    Array.Copy(metainformationBytes, seekpoint, b1, 0, 4);
                    seekpoint = seekpoint + 4;
                    return BitConverter.ToInt32(b1, 0);
                case (int)Metainformation.input_data_type.int16:
                    byte[] b2 = new byte[2];
                    b2[0] = metainformationBytes[seekpoint];
                    b2[1] = metainformationBytes[seekpoint + 1];
                    seekpoint = seekpoint + 2;
                    return BitConverter.ToInt16(b2, 0);
                case (int)Metainformation.input_data_type.uint16:
                    byte[] b3 = new byte[2];
                    b3[0] = metainformationBytes[seekpoint];
                    b3[1] = metainformationBytes[seekpoint + 1];
                    seekpoint = seekpoint + 2;
                    return BitConverter.ToUInt16(b3, 0);
                default:
                    StreamWriter sw_Logging = new StreamWriter("LoggingFile.txt", true);
                    sw_Logging.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Input DataType is not supported.");
                    sw_Logging.Close();
                    return null;
            }
        }
    }
}
