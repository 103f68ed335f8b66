/*
 * Opens an SPE-style binary file and checks that the four bytes at offset 2996 hold a fixed
 * control value. It then uses the character at offset 689 to hand the reader to either a WinView
 * or an AndorFile parser. The chosen parser reads its version, then its header, then (for import)
 * the frame data, and the image list and metainformation are wrapped in an ImageData. The
 * loadingParameter set through setStartFrame and setEndFrame is attached to the parser's
 * metainformation before any header is read. Open failures and a wrong control value are appended
 * to LoggingFile.txt, and the method returns null instead of throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Image_Importer
{
    public class ImporterSPE : Importer
    {
        /// <summary>
        /// Holds the frame range set through setStartFrame and setEndFrame; import and
        /// getMetaInformation attach it to every parser they create.
        /// </summary>
        private LoadingParameter loadingParameter = new LoadingParameter();

        /// <summary>
        /// path and filename are joined by plain concatenation, so path must end with a directory
        /// separator or be empty. Returns null if the file can't be opened or its control value
        /// doesn't match.
        /// </summary>
        public ImageData import(string path, string filename)
        {
            BinaryReader binReader = null;
            List<MyImage> imageList = null;
            ImageData imageData = null;
            try
            {
                // FileShare.Read lets other readers keep the file open while this import runs.
                binReader = new BinaryReader(File.Open(path + filename, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                // An open failure is logged, not rethrown; binReader stays null, so the block
                // below is skipped and null is returned.
                StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + path + filename + "\n: Exception:" + e.Message.ToString());
                fs.Close();
            }
            if (binReader != null)
            {
                binReader.BaseStream.Seek(2996, SeekOrigin.Begin);
                // Boxing to Object makes Equals compare type as well as value, so this matches
                // only because the other side is converted to UInt32 too; an int with the same
                // value would not be equal.
                Object controlNumber = binReader.ReadUInt32();
                if (controlNumber.Equals(Convert.ToUInt32(0x01234567)))
                {
                    binReader.BaseStream.Seek(689, SeekOrigin.Begin);
                    // A '.' at offset 689 selects the WinView parser; any other character selects
                    // AndorFile.
                    if (binReader.ReadChar().Equals('.'))
                    {
                        int startFrameTmp;
                        int endFrameTmp;
                        // The range is copied out first because readHeaderInformationSDTControl
                        // resets metainformation.loadingParameter to 0 and frames − 1.
                        startFrameTmp = loadingParameter.startFrame;
                        endFrameTmp = loadingParameter.endFrame;
                        WinView winView = new WinView();
                        winView.metainformation.loadingParameter = loadingParameter;
                        winView.readVersion(binReader, 7, '.');
                        // isSTDControl tests the version fields, so it is only meaningful after
                        // readVersion has filled them; it is true only for 9.1.50 and 9.1.51.
                        if (winView.isSTDControl() == true)
                        {
                            winView.readHeaderInformationSDTControl(binReader);
                            imageList = winView.readSTDData(binReader, startFrameTmp, endFrameTmp);
                        }
                        else
                        {
                            winView.readHeaderInformationWinView(binReader);
                            // readData takes no frame range here, so startFrameTmp and endFrameTmp
                            // only reach the STD path.
                            imageList = winView.readData(binReader);
                        }
                        imageData = new ImageData(imageList);
                        imageData.metainformation = winView.metainformation;
                    }
                    else
                    {
                        // Same order as the WinView branch: attach parameters, read the version,
                        // then the header, then the data.
                        AndorFile andor = new AndorFile();
                        andor.metainformation.loadingParameter = loadingParameter;
                        andor.readVersion(binReader, 6, '/');
                        andor.readHeaderInformation(binReader);
                        imageList = andor.readData(binReader);
                        imageData = new ImageData(imageList);
                        imageData.metainformation = andor.metainformation;
                    }
                }
                else
                {
                    StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                    fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Controlnumber or Control character exception.");
                    fs.Close();
                }
                // Exceptions thrown by the reads above are not caught in this method and reach the
                // caller.
                binReader.Close();
            }
            return imageData;
        }

        //just preview for the WinView-Files so far
        public ImageData preview(string path, string file, int startFrame)
        {
            // Only a WinView file with an STD control version produces an image; an Andor file, a
            // non-STD WinView file or a wrong control value returns null with no log entry. The
            // range startFrame to startFrame + 1 goes straight to readSTDData, and the
            // loadingParameter field is not attached here.
            ImageData new_image = null;
            BinaryReader binReader = null;
            try
            {
                binReader = new BinaryReader(File.Open(path + file, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + path + file + "\n: Exception:" + e.Message.ToString());
                fs.Close();
            }
            if (binReader != null)
            {
                binReader.BaseStream.Seek(2996, SeekOrigin.Begin);
                Object controlNumber = binReader.ReadUInt32();
                if (controlNumber.Equals(Convert.ToUInt32(0x01234567)))
                {
                    binReader.BaseStream.Seek(689, SeekOrigin.Begin);
                    if (binReader.ReadChar().Equals('.'))
                    {
                        WinView winView = new WinView();
                        winView.readVersion(binReader, 7, '.');
                        if (winView.isSTDControl() == true)
                        {
                            winView.readHeaderInformationSDTControl(binReader);
                            new_image = new ImageData(winView.readSTDData(binReader, startFrame, startFrame + 1));
                            new_image.metainformation = winView.metainformation; 
                        }
                    }
                }
                binReader.Close();
            }

            return new_image;
        }

        public void setStartFrame(int startFrame)
        {
            // Values of zero or less are ignored, so setStartFrame(0) keeps the previous start; a
            // fresh importer starts at 0 because int fields default to 0.
            if (startFrame > 0)
            {
                this.loadingParameter.startFrame = startFrame; 
            }
        }

        public void setEndFrame(int endFrame)
        {
            // Same guard as setStartFrame; endFrame is not compared with startFrame here.
            if (endFrame > 0)
            {
                this.loadingParameter.endFrame = endFrame;
            }
        }

        public Metainformation getMetaInformation(string filename)
        {
            // Takes a full path rather than a path and a name. It runs the same dispatch as import
            // but stops after the header, so no pixel data is read, and ImageData(null) only
            // carries the metainformation. Returns null when opening fails or the control value
            // doesn't match.
            BinaryReader binReader = null;
            ImageData imageData = null;
            try
            {
                binReader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + filename + "\n: Exception:" + e.Message.ToString());
                fs.Close();
            }
            if (binReader != null)
            {
                binReader.BaseStream.Seek(2996, SeekOrigin.Begin);
                Object controlNumber = binReader.ReadUInt32();
                if (controlNumber.Equals(Convert.ToUInt32(0x01234567)))
                {
                    binReader.BaseStream.Seek(689, SeekOrigin.Begin);
                    if (binReader.ReadChar().Equals('.'))
                    {
                        WinView winView = new WinView();
                        winView.metainformation.loadingParameter = loadingParameter;
                        winView.readVersion(binReader, 7, '.');
                        if (winView.isSTDControl() == true)
                        {
                            winView.readHeaderInformationSDTControl(binReader);
                        }
                        else
                        {
                            winView.readHeaderInformationWinView(binReader);
                        }
                        imageData = new ImageData(null);
                        imageData.metainformation = winView.metainformation;
                    }
                    else
                    {
                        AndorFile andor = new AndorFile();
                        andor.metainformation.loadingParameter = loadingParameter;
                        andor.readVersion(binReader, 6, '/');
                        andor.readHeaderInformation(binReader);
                        imageData = new ImageData(null);
                        imageData.metainformation = andor.metainformation;
                    }
                }
                else
                {
                    StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                    fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Controlnumber or Control character exception.");
                    fs.Close();
                }
                binReader.Close();
            }
            if (imageData != null)
            {
                return imageData.metainformation;
            }
            else
            {
                return null;
            }
        }

        public ImageData preview(string path, string filename)
        {
            // Interface form of preview, starting at frame 0.
            return preview(path, filename, 0);
        }

        public ImageData import(string file)
        {
            // Same steps as import(path, filename), but takes the complete path in one string.
            BinaryReader binReader = null;
            List<MyImage> imageList = null;
            ImageData imageData = null;
            try
            {
                binReader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read));
            }
            catch (Exception e)
            {
                StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Error during opening file: " + file + "\n: Exception:" + e.Message.ToString());
                fs.Close();
            }
            if (binReader != null)
            {
                binReader.BaseStream.Seek(2996, SeekOrigin.Begin);
                Object controlNumber = binReader.ReadUInt32();
                if (controlNumber.Equals(Convert.ToUInt32(0x01234567)))
                {
                    binReader.BaseStream.Seek(689, SeekOrigin.Begin);
                    if (binReader.ReadChar().Equals('.'))
                    {
                        int startFrameTmp;
                        int endFrameTmp;
                        startFrameTmp = loadingParameter.startFrame;
                        endFrameTmp = loadingParameter.endFrame;
                        WinView winView = new WinView();
                        winView.metainformation.loadingParameter = loadingParameter;
                        winView.readVersion(binReader, 7, '.');
                        if (winView.isSTDControl() == true)
                        {
                            winView.readHeaderInformationSDTControl(binReader);
                            imageList = winView.readSTDData(binReader, startFrameTmp, endFrameTmp);
                        }
                        else
                        {
                            winView.readHeaderInformationWinView(binReader);
                            imageList = winView.readData(binReader);
                        }
                        imageData = new ImageData(imageList);
                        imageData.metainformation = winView.metainformation;
                    }
                    else
                    {
                        AndorFile andor = new AndorFile();
                        andor.metainformation.loadingParameter = loadingParameter;
                        andor.readVersion(binReader, 6, '/');
                        andor.readHeaderInformation(binReader);
                        imageList = andor.readData(binReader);
                        imageData = new ImageData(imageList);
                        imageData.metainformation = andor.metainformation;
                    }
                }
                else
                {
                    StreamWriter fs = new StreamWriter("LoggingFile.txt", true);
                    fs.Write(DateTime.Now.ToString() + "Error in " + this.GetType().FullName + ". Controlnumber or Control character exception.");
                    fs.Close();
                }
                binReader.Close();
            }
            return imageData;
        }
    }
}
