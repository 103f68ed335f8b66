/*
 * Keeps named images twice, in two sorted maps under the same keys: decoded Image objects for
 * display, and BMP byte arrays for storage. Only the byte map is a data member, so the serialized
 * form carries bytes alone. The Image map is rebuilt from those bytes by setSavedImagesAsByte, or
 * on demand by getSavedImages. addImage and deleteImageByName update both maps, while contains and
 * getImageByName read only the Image map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Drawing.Imaging;

namespace DAntigenAnalysisModule.DAntigenModuleUserControl
{
    [DataContract]
    public class ImageDataSaver
    {
        /// <summary>
        /// Not serialized. A data contract serializer skips field initializers, so after
        /// deserialization this can be null until getSavedImages rebuilds it.
        /// </summary>
        public IDictionary<String, Image> savedImages = new SortedDictionary<String, Image>();

        [DataMember]
        public IDictionary<String, byte[]> savedImagesAsByte = new SortedDictionary<String, byte[]>();

        public IDictionary<String, byte[]> getSavedImagesAsByte()
        {
            return savedImagesAsByte;
        }

        public void setSavedImagesAsByte(IDictionary<String, byte[]> savedImagesAsByte)
        {
            this.savedImagesAsByte = savedImagesAsByte;
            savedImages = new SortedDictionary<String, Image>();
            // The stream is left open because Image.FromStream needs it for as long as the image
            // is in use.
            foreach (String name in savedImagesAsByte.Keys)
            {
                Stream stream = new MemoryStream(savedImagesAsByte[name]);
                savedImages.Add(name, Image.FromStream(stream));
            }

        }

        public IDictionary<String, Image> getSavedImages()
        {
            // Rebuilds when the image map is null or its count differs from the byte map. For
            // example, three byte entries and zero images after deserialization trigger a decode
            // of all three, and names already present are overwritten.
            if((savedImages == null && savedImagesAsByte != null) || savedImages.Count != savedImagesAsByte.Count)
            {
                if (savedImages == null)
                    savedImages = new SortedDictionary<string, Image>();
                foreach (String name in savedImagesAsByte.Keys)
                {
                    Stream stream = new MemoryStream(savedImagesAsByte[name]);
                    if (savedImages.ContainsKey(name))
                        savedImages[name] = Image.FromStream(stream);
                    else
                        savedImages.Add(name, Image.FromStream(stream));
                }
            }
            return savedImages;
        }

        private void addImageAsByte(String name, Image img)
        {
            MemoryStream memStream = new MemoryStream();
            // Encodes as BMP whatever the source format was, so the stored bytes are uncompressed
            // bitmaps.
            img.Save(memStream, ImageFormat.Bmp);
            if (savedImagesAsByte.ContainsKey(name))
                savedImagesAsByte[name] = memStream.ToArray();
            else
                savedImagesAsByte.Add(name, memStream.ToArray());
        }

        public void addImage(String name, Image img)
        {
            if (savedImages.ContainsKey(name))
                savedImages[name] = img;
            else
                savedImages.Add(name, img);
            // Writing both maps here keeps their keys in step.
            addImageAsByte(name, img);
        }

        public void deleteImageByName(String name)
        {
            savedImages.Remove(name);
            savedImagesAsByte.Remove(name);
        }

        public bool contains(String name)
        {
            return savedImages.ContainsKey(name);
        }

        public Image getImageByName(String name)
        {
            // Reads only the Image map, so a name missing there throws KeyNotFoundException.
            return savedImages[name];
        }
    }
}
