/*
 * Keeps named images twice. savedImagesAsByte holds PNG bytes and is the part written by data
 * contract serialization, while savedImages is an unserialized cache of decoded bitmaps. Every
 * accessor goes through getSavedImages, which rebuilds the cache from the bytes when it is null or
 * its count differs from the byte map. The cache is null after deserialization, because field
 * initializers don't run then. The other maps record analysed images, image-to-donor links and
 * donor display names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    /// <summary>
    /// the images of the cornea module (with their donors), saved as PNG bytes inside the project
    /// </summary>
    [DataContract]
    public class ImageDataSaver
    {
        #region Saved Images

        public IDictionary<string, Image> savedImages = new SortedDictionary<string, Image>(StringComparer.Ordinal);
        [DataMember]
        public IDictionary<string, byte[]> savedImagesAsByte = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);

        [DataMember]
        public List<string> analysedImages = new List<string>();
        // image name -> donor node name
        [DataMember]
        public IDictionary<string, string> imagePatientMatch = new Dictionary<string, string>();
        // donor node name -> shown donor name
        [DataMember]
        public Dictionary<string, string> nodeNameTextMatch = new Dictionary<string, string>();

        public IDictionary<string, Image> getSavedImages()
        {
            if (savedImages == null || savedImages.Count != savedImagesAsByte.Count)
            {
                savedImages = new SortedDictionary<string, Image>(StringComparer.Ordinal);
                foreach (string s in savedImagesAsByte.Keys)
                {
                    // Each decoded image is copied into a new Bitmap, so the cached image no
                    // longer needs the memory stream it was read from.
                    savedImages.Add(s, new Bitmap(Image.FromStream(new MemoryStream(savedImagesAsByte[s]))));
                }
            }
            return savedImages;
        }

        public void addImage(string name, Image img)
        {
            // Goes through getSavedImages so the cache is built before the new image is added. An
            // existing name is overwritten in both maps.
            getSavedImages()[name] = img;
            MemoryStream ms = new MemoryStream();
            // PNG keeps a lossless copy in the byte map, which is the part that gets serialized.
            img.Save(ms, ImageFormat.Png);
            savedImagesAsByte[name] = ms.ToArray();
        }

        public void deleteImageByName(string name)
        {
            getSavedImages().Remove(name);
            savedImagesAsByte.Remove(name);
        }

        public bool contains(string name)
        {
            return getSavedImages().ContainsKey(name);
        }

        public Image getImageByName(string name)
        {
            // A null name returns null here instead of reaching ContainsKey, which throws on a
            // null key.
            if (name == null || !getSavedImages().ContainsKey(name))
            {
                return null;
            }
            return savedImages[name];
        }

        public string getNameByImage(Image img)
        {
            // Matches by object reference, not pixel content. If no entry holds this exact image,
            // the default pair gives a null key.
            return getSavedImages().FirstOrDefault(x => x.Value == img).Key;
        }
        #endregion
    }
}
