/*
 * Contract for readers that load an image file, fully or as a preview, from a directory path and a
 * file name.
 */
namespace Image_Importer
{
    public interface Importer
    {
        ImageData import(string path, string filename);

        ImageData preview(string path, string filename);
    }
}
