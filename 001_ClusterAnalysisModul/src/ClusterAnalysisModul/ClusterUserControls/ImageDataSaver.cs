/*
 * Keeps every image twice under the same name: as a live Image for display and as BMP bytes, which
 * are the only part marked for data-contract serialization. addImage and deleteImageByName change
 * both maps together. setSavedImagesAsByte rebuilds the Image map from the bytes, and
 * getSavedImages rebuilds it when it is missing or its size differs from the byte map. Both maps
 * are sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ClusterAnalysisModul.ClusterUserControls
{
    [DataContract]
    public class ImageDataSaver
    {
        /// <summary>
        /// Decoded images. contains and getImageByName read only this map, not the byte map.
        /// </summary>
        public IDictionary<string, Image> savedImages = new SortedDictionary<string, Image>();

        /// <summary>
        /// Serialized form. Each value is the image as written by addImageAsByte.
        /// </summary>
        [DataMember]
        public IDictionary<string, byte[]> savedImagesAsByte = new SortedDictionary<string, byte[]>();

        /**
         * To save images in Model
         **/
        public IDictionary<string, byte[]> getSavedImagesAsByte()
        {
            return this.savedImagesAsByte;
        }

        /**
         * To save images in Model
         **/
        public void setSavedImagesAsByte(IDictionary<string, byte[]> savedImagesAsByte)
        {
            // The byte map is taken by reference and the Image map is rebuilt from scratch, so
            // earlier Image entries are dropped.
            this.savedImagesAsByte = savedImagesAsByte;

            savedImages = new SortedDictionary<string, Image>();

            foreach (string name in savedImagesAsByte.Keys)
            {
                // The stream is not disposed because Image.FromStream needs its stream open for as
                // long as the image is used.
                Stream ms = new MemoryStream(savedImagesAsByte[name]);

                savedImages.Add(name, Image.FromStream(ms));
            }
        }



        public IDictionary<string, Image> getSavedImages()
        {
            // Decoding happens only when the counts differ, for example 3 byte entries against 0
            // images. Equal counts return the map unchanged, even if the names differ.
            if ((savedImages == null && savedImagesAsByte != null) || (savedImages.Count != savedImagesAsByte.Count))
            {
                if (savedImages == null)
                {
                    savedImages = new SortedDictionary<string, Image>();
                }
                foreach (string name in savedImagesAsByte.Keys)
                {
                    Stream ms = new MemoryStream(savedImagesAsByte[name]);

                    // Names already present are overwritten, because Add would throw on a
                    // duplicate key.
                    if (savedImages.ContainsKey(name))
                    {
                        savedImages[name] = Image.FromStream(ms);
                    }
                    else
                    {
                        savedImages.Add(name, Image.FromStream(ms));
                    }
                }
            }
            return savedImages;
        }


        private void addImageAsByte(string name, Image img)
        {
            using (var ms = new MemoryStream())
            {
                // Every image is re-encoded as BMP, whatever format it was loaded from.
                img.Save(ms, ImageFormat.Bmp);

                if (savedImagesAsByte.ContainsKey(name))
                {
                    savedImagesAsByte[name] = ms.ToArray();
                }
                else
                {
                    savedImagesAsByte.Add(name, ms.ToArray());
                }
            }
        }

        public void addImage(string name, Image img)
        {
            if (savedImages.ContainsKey(name))
            {
                savedImages[name] = img;
            }
            else
            {
                savedImages.Add(name, img);
            }

            this.addImageAsByte(name, img);
        }


        public void deleteImageByName(string name)
        {
            savedImages.Remove(name);
            savedImagesAsByte.Remove(name);
        }

        public bool contains(string name)
        {
            return savedImages.ContainsKey(name);
        }

        public Image getImageByName(string name)
        {
            // Throws KeyNotFoundException for a name that is not stored.
            return savedImages[name];
        }

    }
}
