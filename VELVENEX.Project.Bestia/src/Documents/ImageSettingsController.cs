/*
 * Holds the ImageSettings built from a set of image files and steps through them with an index
 * cursor. CreaterImageList fills the list. Reading the First, Last, Next or Prev getters moves the
 * shared imageIndex and Currentimgset, so the order of reads decides which element comes back.
 * GetImageInfoList gathers the images flagged for import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.WindowsForms.Splash;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Configuration;
using System.Drawing.Imaging;
using Solmeren.CommonClasses;
using System.Drawing;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Project.NORDARIA;


namespace VELVENEX.Project.Bestia.Documents
{
    public class ImageSettingsController
    {

        public List<ImageSettings> ImageSettingsList = new List<ImageSettings>();
        public int CountImages
        {
            get { return ImageSettingsList.Count; }
        }

        /// <summary>
        /// The cursor is shared by all the navigation getters and starts at 0, so a GetNextImage
        /// read before any GetFirstImage returns the element at position 1.
        /// </summary>
        private int imageIndex { get; set; }

        private ImageSettings currentImgSet;
        public ImageSettings Currentimgset
        {
            get { return currentImgSet; }
            private set
            {
                currentImgSet = value;
            }
        }

        public ImageSettings GetFirstImage
        {
            get
            {
                currentImgSet = ImageSettingsList.FirstOrDefault();                
                if (currentImgSet != null)
                {
                    imageIndex = ImageSettingsList.IndexOf(currentImgSet);
                }
                else 
                {
                    // -1 marks an empty list, so a later GetNextImage steps the cursor to 0, finds
                    // it at or past the count and returns null.
                    imageIndex = -1;
                }
                return currentImgSet;
            }
            
        }

        public List<ImageInfo> GetImageInfoList()
        {
            var imageListToZip = new List<ImageInfo>();
            foreach (var item in ImageSettingsList)
            {
                // Only images flagged for import are returned, in list order, each paired with its
                // destination image and full name. GetXml applies the same filter.
                if (item.ImportImage)
                {
                    var imageInfo = new ImageInfo() { Image = item.DestinationImg, FileName = item.GetImageFullName };
                    imageListToZip.Add(imageInfo);
                }
            }
            return imageListToZip;
        }
        public ImageSettings GetLastImage
        {
            get
            {
                currentImgSet = ImageSettingsList.LastOrDefault();
               if (currentImgSet != null)
	            {
                    imageIndex =  ImageSettingsList.LastIndexOf(currentImgSet);
                }
	            else
	            {
                    // On an empty list the cursor is left at 0 rather than -1, so GetNextImage
                    // returns null at once and GetPrevImage moves the cursor to -1.
                    imageIndex =0;	                
	            } 
           return currentImgSet;
            }
        }

        public ImageSettings GetNextImage
        {
            get
            {
                // Once the cursor has run past the end it stays at CountImages. For example, with
                // 3 images it goes from 2 to 3 and null is returned, and a later GetPrevImage
                // steps back to 2 and returns the last item.
                if (CountImages <= imageIndex)
                {
                    return null;
                }
                imageIndex += 1;
                if (imageIndex >= CountImages)
                {                    
                    return null;
                }
                else
                {
                    Currentimgset = ImageSettingsList[imageIndex];
                    imageIndex = ImageSettingsList.IndexOf(currentImgSet);
                    return Currentimgset;
                }           
            }
            


        }

        public ImageSettings GetPrevImage
        {
            get
            {
                if (0 > imageIndex)
                {
                        return null;
                }
                // Past the start the cursor rests at -1, so a later GetNextImage returns the
                // element at position 0.
                imageIndex -= 1;                
                if (imageIndex < 0)
                {
                    return null;
                }
                    Currentimgset = ImageSettingsList[imageIndex];
                    imageIndex = ImageSettingsList.IndexOf(currentImgSet);
                    return Currentimgset;
            }
            
        }
        
        /// <summary>
        /// Appends one ImageSettings per file without clearing the list, numbering ImageLP from 1
        /// in array order. If Image.FromFile throws, the files read before it stay in the list.
        /// </summary>
        internal void CreaterImageList(System.IO.FileInfo[] files)
        {
            int imgLP = 1;
            foreach (var item in files)
            {
                var imgSetting = new ImageSettings();
                imgSetting.SourceImg = System.Drawing.Image.FromFile(item.FullName);
                imgSetting.fileinfo = item;
                imgSetting.ImageLP = imgLP;
                imgLP++;
                ImageSettingsList.Add(imgSetting);
            }
            
        }
    }
}
