/*
 * Picks an importer from the text after the last '.' in the file name and returns its ImageData.
 * The match is case-sensitive, so an extension such as "Tif" or any unlisted one returns null.
 */
using System;

namespace Image_Importer
{
    public static class GeneralImageProcessor
    {
        public static ImageData doImport(string path, string file)
        {
            ImageData img = null;
            String[] splitString = file.Split('.');
            // Removes the file name from path so each importer can rebuild path + file;
            // "data/a.tif" with "a.tif" becomes "data/".
            path = path.Replace(file, "");
            String type = splitString[splitString.Length - 1];
            
            if(type.Equals("TIF") || type.Equals("tif") 
                || type.Equals("TIFF") || type.Equals("tiff"))
            {
                ImporterTIF importer = new ImporterTIF();
                
                img = importer.import(path, file);
            }
            else if (type.Equals("jpeg") || type.Equals("jpg")
                || type.Equals("JPG") || type.Equals("JPEG"))
            {
                ImporterJPEG importer = new ImporterJPEG();

                img = importer.import(path, file);
            }
            return img;
        }
    }
}
