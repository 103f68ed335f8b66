/*
 * Keeps named images twice: as Image objects for display and as BMP byte arrays. Only the byte
 * dictionary is a data member, so only it is serialized. After deserialization, getSavedImages or
 * setSavedImagesAsByte rebuilds the Image dictionary from the bytes. contains and getImageByName
 * read only the Image dictionary, so one of those two must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing.Imaging;

namespace HeartTissueAnalysisModul.HeartTissueUserControls
{
    [DataContract]
    public class ImageDataSaver
    {

        /// <summary>
        /// Not serialized. A data contract deserializer runs no field initializers, so after
        /// loading this stays null until it is rebuilt.
        /// </summary>
        public IDictionary<string, Image> savedImages = new SortedDictionary<string, Image>();

        [DataMember]
        public IDictionary<string, Byte[]> savedImagesAsByte =new SortedDictionary<string, Byte[]>();


        public IDictionary<string, Byte[]> getSavedImagesAsByte()
        {

            return savedImagesAsByte;
        }

        public void setSavedImagesAsByte(IDictionary<string, Byte[]>  savedImagesAsByte)
        {
           

            this.savedImagesAsByte = savedImagesAsByte;
            savedImages = new SortedDictionary<string, Image>();
            foreach (string s in savedImagesAsByte.Keys)
            {
                Stream ms = new MemoryStream(savedImagesAsByte[s]);

                savedImages.Add(s, Image.FromStream(ms));
            }
            

        }

        public IDictionary<string, Image> getSavedImages()
        {
           
                // Rebuilds when the Image dictionary is missing or its count differs from the byte
                // dictionary. Every byte entry is decoded again, and existing keys are
                // overwritten.
                if ((savedImages == null && savedImagesAsByte != null )|| savedImages.Count != savedImagesAsByte.Count)
                {
                    if (savedImages == null)
                    {
                        savedImages = new SortedDictionary<string, Image>();
                    }
                    foreach (string s in savedImagesAsByte.Keys)
                    {
                        Stream ms = new MemoryStream(savedImagesAsByte[s]);
                        if (savedImages.ContainsKey(s))
                        {
                            savedImages[s] = Image.FromStream(ms);
                        }
                        else
                        {
                            savedImages.Add(s, Image.FromStream(ms));
                        }
                    }
                }
                
                return savedImages;
           
        }

        /// <summary>
        /// Encodes every image as BMP whatever its source format, and replaces the bytes of an
        /// existing name.
        /// </summary>
        private void addImageAsByte(String name, Image img)
        {
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ImageFormat.Bmp);
            
            if(savedImagesAsByte.ContainsKey(name)){
                savedImagesAsByte[name] = ms.ToArray();

            }else
            savedImagesAsByte.Add(name, ms.ToArray());
        }

        /// <summary>
        /// Writes both dictionaries so that they keep the same keys.
        /// </summary>
        public void addImage(String name, Image img)
        {
            if (savedImages.ContainsKey(name))
            {
                savedImages[name] = img;
            }
            else
            {
                savedImages.Add(name, img);
            }

            addImageAsByte(name, img);
        }

        public void deleteImageByName(String name)
        {
            savedImages.Remove(name);
            savedImagesAsByte.Remove(name);
        }

        public Boolean contains(String name)
        {
            return savedImages.ContainsKey(name);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name that is not in the Image dictionary.
        /// </summary>
        public Image getImageByName(String name)
        {
            return savedImages[name];
        }
    }
}
