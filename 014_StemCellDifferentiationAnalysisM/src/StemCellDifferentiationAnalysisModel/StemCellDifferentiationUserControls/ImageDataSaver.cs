/*
 * Keeps named images in two parallel sorted dictionaries: decoded Image objects for use, and PNG
 * bytes for data contract serialization, plus a list of analysed names. Only the byte dictionary
 * and the analysed list are data members, so after deserialization the Image dictionary is rebuilt
 * on demand by getSavedImages. addImage updates both dictionaries and deleteImageByName removes
 * from both, while contains, getImageByName and getNameByImage read only the Image dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing.Imaging;

namespace StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls
{
    [DataContract]
    public class ImageDataSaver
    {
        #region Saved Images

        /// <summary>
        /// Not serialized; the data contract serializer does not run field initializers, so on a
        /// deserialized instance this can be null until getSavedImages rebuilds it.
        /// </summary>
        public IDictionary<string, Image> savedImages = new SortedDictionary<string, Image>();
        [DataMember]
        public IDictionary<string, byte[]> savedImagesAsByte = new SortedDictionary<string, byte[]>();

        [DataMember]
        public List<string> analysedImages = new List<string>();

        public IDictionary<string, byte[]> getSavedImagesAsByte()
        {
            return savedImagesAsByte;
        }
        /// <summary>
        /// Replaces the byte store and decodes every entry into a fresh Image dictionary; the
        /// memory streams are left open because an image loaded from a stream needs that stream for
        /// its lifetime.
        /// </summary>
        public void setSavedImagesAsByte(IDictionary<string, byte[]> savedImagesAsByte)
        {
            this.savedImagesAsByte = savedImagesAsByte;
            savedImages = new SortedDictionary<string, Image>();
            foreach (string s in savedImagesAsByte.Keys)
            {
                Stream s1 = new MemoryStream(savedImagesAsByte[s]);
                savedImages.Add(s, Image.FromStream(s1));
            }
        }
        public IDictionary<string, Image> getSavedImages()
        {
            // Rebuilds when the cache is missing or its count differs from the byte store; entries
            // already cached are decoded again and replaced.
            if ((savedImages == null && savedImagesAsByte != null) || (savedImages.Count != savedImagesAsByte.Count))
            {
                if (savedImages == null)
                {
                    savedImages = new SortedDictionary<string, Image>();
                }
                foreach (string s in savedImagesAsByte.Keys)
                {
                    Stream s1 = new MemoryStream(savedImagesAsByte[s]);
                    if (savedImages.ContainsKey(s))
                    {
                        savedImages[s] = Image.FromStream(s1);
                    }
                    else
                    {
                        savedImages.Add(s, Image.FromStream(s1));
                    }
                }
            }
            return savedImages;
        }


        private void addImageAsByte(string name, Image img)
        {
            MemoryStream ms = new MemoryStream();
            // Every image is stored as PNG whatever its source format, and bytes under an existing
            // name are overwritten.
            img.Save(ms, ImageFormat.Png);
            if (savedImagesAsByte.ContainsKey(name))
            {
                savedImagesAsByte[name] = ms.ToArray();
                return;
            }
            savedImagesAsByte.Add(name, ms.ToArray());
        }


        public void addImage(string name, Image img)
        {
            // Calling getSavedImages first brings the cache in line with the byte store before the
            // new entry goes in.
            if (getSavedImages().ContainsKey(name))
            {
                savedImages[name] = img;
            }
            else
            {
                savedImages.Add(name, img);
            }

            addImageAsByte(name, img);
        }

        public void setImage(string name, Image img)
        {
            addImage(name, img);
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
            if (name == null || !savedImages.ContainsKey(name))
            {
                return null;
            }
            return savedImages[name];
        }

        public string getNameByImage(Image img)
        {
            Bitmap bm = new Bitmap(img);
            // Compares by reference, so only the same Image instance matches; with no match the
            // default pair yields a null key.
            return savedImages.FirstOrDefault(x => x.Value == img).Key;
        }
        #endregion
    }
}
