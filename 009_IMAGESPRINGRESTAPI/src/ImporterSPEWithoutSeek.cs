/*
 * Loads an SPE-style file by reading it whole into a byte array and letting a format reader parse
 * those bytes. A four-byte control number at offset 2996 must match a fixed value. The character
 * at offset 689 then chooses between WinViewwithoutSeek ('.') and AndorFileWithoutSeek (anything
 * else). The shared loadingParameter, changed through setStartFrame and setEndFrame, is handed to
 * the reader's metainformation, so those setters must run before import. Open failures and a wrong
 * control number are appended to LoggingFile.txt, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Image_Importer
{
    public class ImporterSPEWithoutSeek : Importer
    {
        /// <summary>
        /// One LoadingParameter per importer instance; every import call passes this same object
        /// on, so frame limits set once apply to all later imports by this instance.
        /// </summary>
        private LoadingParameter loadingParameter = new LoadingParameter();

        
        public ImageData import(string path, string filename)
        {
            BinaryReader dataStream = null;
            List<MyImage> myToReturnMatrix = null;
            ImageData imageToReturn = null;
            try
            {
                // If opening throws, dataStream stays null and the method returns null after
                // logging.
                dataStream = new BinaryReader(File.Open(path + filename, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                StreamWriter sw = new StreamWriter("LoggingFile.txt", true);
                sw.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + path + filename + "\n: Exception:" + e.Message.ToString());
                sw.Close();
            }
            if (dataStream != null)
            {
                byte[] dataBytes = new byte[Convert.ToInt32(dataStream.BaseStream.Length) + 1];
                // Reads the entire file. Convert.ToInt32 throws OverflowException for files longer
                // than int.MaxValue bytes. Files shorter than 3000 bytes fail in getControlNumber
                // with IndexOutOfRangeException.
                dataBytes = dataStream.ReadBytes(Convert.ToInt32(dataStream.BaseStream.Length));
                uint controlNumber = getControlNumber(dataBytes);
                if (controlNumber.Equals((uint)19088743))
                {
                    // Only a '.' byte at offset 689 selects the WinView reader; any other value,
                    // including zero, goes to the Andor reader.
                    if (Convert.ToChar(dataBytes[689]).Equals('.'))
                    {
                        WinViewwithoutSeek winview = new WinViewwithoutSeek();
                        winview.metainformationBytes = dataBytes;
                        winview.metainformation.loadingParameter = loadingParameter;
                        winview.readVersion(7, '.');
                        // STD-control files are parsed entirely from the byte array, while the
                        // other WinView case also receives the open stream, so dataStream is
                        // closed only after parsing.
                        if (winview.isSTDControl())
                        {
                            winview.readHeaderInformationSDTControl();
                            myToReturnMatrix=winview.readSTDData();
                        }
                        else
                        {

                            winview.readHeaderInformationWinView(dataStream);
                            myToReturnMatrix = winview.readData();
                        }
                        imageToReturn=new ImageData(myToReturnMatrix);
                        imageToReturn.metainformation = winview.metainformation;
                    }
                    else
                    {
                        AndorFileWithoutSeek andor = new AndorFileWithoutSeek();
                        andor.metainformationBytes = dataBytes;
                        
                        andor.metainformation.loadingParameter = loadingParameter;
                        andor.readVersion(6, '/');
                        andor.readHeaderInformation();
                        myToReturnMatrix = andor.readData();
                        imageToReturn = new ImageData(myToReturnMatrix);
                        imageToReturn.metainformation = andor.metainformation;
                    }
                }//if 19088743
                else
                {
                    StreamWriter sw = new StreamWriter("LoggingFile.txt", true);
                    sw.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Controlnumber or Control character exception.");
                    sw.Close();
                }
                dataStream.Close();
            }
            return imageToReturn;
        }//method import

        /// <summary>
        /// Unlike import, preview seeks to the two offsets instead of reading the whole file. It
        /// builds an ImageData holding only metainformation for the WinView STD-control case; every
        /// other case returns null.
        /// </summary>
        public ImageData preview(string path, string file)
        {
            ImageData imageToReturn = null;
            BinaryReader dataStream = null;
            try
            {
                dataStream = new BinaryReader(File.Open(path + file, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                StreamWriter sw = new StreamWriter("LoggingFile.txt", true);
                sw.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + path + file + "\n: Exception:" + e.Message.ToString());
                sw.Close();
            }
            if (dataStream != null)
            {
               
                dataStream.BaseStream.Seek(2996, SeekOrigin.Begin);
                uint controlNumber = dataStream.ReadUInt32();
                if (controlNumber.Equals((uint)19088743))
                {
                    dataStream.BaseStream.Seek(689, SeekOrigin.Begin);
                    // ReadChar decodes with the reader's default UTF-8 encoding, so an ASCII '.'
                    // consumes exactly one byte at offset 689.
                    if (dataStream.ReadChar().Equals('.'))
                    {
                        WinView winview = new WinView();
                        winview.readVersion(dataStream, 7, '.');
                        
                        if (winview.isSTDControl())
                        {
                            winview.readHeaderInformationSDTControl(dataStream);
                            imageToReturn = new ImageData();
                            imageToReturn.metainformation = winview.metainformation;
                        }
                        else
                        {

                        }
                    }
                    else
                    {
                    }
                }//if 19088743
                dataStream.Close();
            }
            return imageToReturn;
        }//method preview

        /// <summary>
        /// Packs bytes 2996 to 2999 into a uint in the machine's byte order via BitConverter; on
        /// little-endian hardware byte 2996 is the least significant.
        /// </summary>
        private uint getControlNumber(byte[] dataBytes)
        {
            byte[] controlNumber = new byte[] { dataBytes[2996], dataBytes[2997], dataBytes[2998], dataBytes[2999] };
            return BitConverter.ToUInt32(controlNumber, 0);
        }//methodeControlNumber


        /// <summary>
        /// Values of zero or below are ignored and leave the previous setting; like setEndFrame, it
        /// only affects imports run afterwards.
        /// </summary>
        public void setStartFrame(int startFrame)
        {
            if (startFrame > 0)
            {
                loadingParameter.startFrame = startFrame;
            }
        }//methodsetStartframe

        public void setEndFrame(int endFrame)
        {
            if (endFrame > 0)
            {
                loadingParameter.endFrame = endFrame;
            }
        }//methodsetEndframe
    }//Class
}
