/*
 * Looks up images in an ImageList by key, comparing each key and the requested name trimmed and
 * lower-cased, and returns the position or the image of the first match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public static class ImageListExtensions
    {
        public static int GetImageByName(this ImageList imageList, string name)
        {
            int i = 0;
            // The counter follows the order of Keys, which matches the image indexes; -1 means no
            // key matched.
            foreach (var item in imageList.Images.Keys)
            {
                if (item.Trim().ToLower() == name.Trim().ToLower())
                    return i;
                i++;
            }

            return -1;
        }

        public static Image GetImageDataByName(this ImageList imageList, string name)
        {
            int i = 0;
            foreach (string item in imageList.Images.Keys)
            {
                if (item.Trim().ToLower() == name.Trim().ToLower())
                    return imageList.Images[i];
                i++;
            }

            return null;
        }
    }
}
