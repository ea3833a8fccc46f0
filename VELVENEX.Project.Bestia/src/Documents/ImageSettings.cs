/*
 * Holds one image chosen for import together with its display copy, its rotation and the XML that
 * links it as an attachment. SourceImg is never changed. RotateL and RotateR rebuild
 * DestinationImg from SourceImg at the new total angle, and ImageToDisplay returns a scaled copy.
 * FileIdentifier is generated once per instance, so the file name from GetImageFullName and the
 * link target in GetAttachmentXml share it.
 */
using System;
using System.Drawing;
using Solmeren.Common.LegalActXml;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Project.Bestia.Documents
{
    public class ImageSettings
    {
        public int ImageLP { get; set; }
        public string Title { get; set; }
        public Image SourceImg { get; set; }
        public bool ImportImage { get; set; }
        private int RotateAngle { get; set; }
        public Image DestinationImg { get; set; }
        public string FileIdentifier { get; private set; }
        /// <summary>
        /// Has to be set before GetImageFullName or GetAttachmentXml is read, because its Extension
        /// is used there.
        /// </summary>
        public FileInfo fileinfo { get; set; }

        public ImageSettings()
        {
            ImportImage = true;
            RotateAngle = 0;
            FileIdentifier = string.Empty.GenerateId();
        }

        public string GetImageFullName
        {
            get
            {
                // With FileIdentifier abc and a .png file, the name becomes Zalacznikabc.png.
                return string.Format("{0}{1}{2}", "Zalacznik", FileIdentifier, fileinfo.Extension);
            }
        }

        public Image ImageToDisplay
        {
            get
            {
                // After DestinationImg is set, each read scales it again and returns a new bitmap
                // without storing it. On the first read without rotation, the scaled source is
                // stored in DestinationImg.
                if (DestinationImg != null)
                {
                    return ScaleByPercent(DestinationImg);
                }

                DestinationImg = SourceImg;
                DestinationImg = ScaleByPercent(DestinationImg);
                return DestinationImg;
            }
        }

        internal void RotateL()
        {
            // Each left turn moves the angle through -90, -180 and -270, then back to 0. Rotation
            // always starts from SourceImg, so repeated turns do not stack one transform on
            // another.
            RotateAngle -= 90;
            if (RotateAngle < -270)
            {
                RotateAngle = 0;
            }
            DestinationImg = ImageExtension.RotateImage2(SourceImg, RotateAngle);
        }

        internal void RotateR()
        {
            // Each right turn moves through 90, 180 and 270, then back to 0 at 360; mixed turns
            // add up, so -90 followed by a right turn gives 0.
            RotateAngle += 90;
            if (RotateAngle == 360)
            {
                RotateAngle = 0;
            }
            DestinationImg = ImageExtension.RotateImage2(SourceImg, RotateAngle);
        }

        public XElement GetAttachmentXml
        {
            get
            {
                // Each read creates new oid values for the zalacznik and akapit elements, while
                // the link's oid is always FileIdentifier; both nr attributes take ImageLP.
                return new XElement("zalacznik", new XAttribute("nr", ImageLP), new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)), new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)), new XAttribute("oid", string.Empty.GenerateId()), new XElement("tytul", Title), new XElement("akapit", new XAttribute("nr", ImageLP), new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)), new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)), new XAttribute("oid", string.Empty.GenerateId()), new XElement("link", new XAttribute("oid", FileIdentifier), new XAttribute("cel", GetImageFullName), new XAttribute("typ", "zalacznik"))));
            }
        }

        /// <summary>
        /// Draws the image into a new 24-bit RGB bitmap whose sides are scaled by getProcent's
        /// percentage and cut to whole pixels, keeping the source resolution. For 2000 by 1000 the
        /// factor is 0.45, giving 900 by 450. The caller owns the returned bitmap.
        /// </summary>
        private Image ScaleByPercent(Image imgPhoto)
        {
            int Percent = getProcent(imgPhoto);
            float nPercent = ((float)Percent / 100);

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;

            int destX = 0;
            int destY = 0;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bmPhoto = new Bitmap(destWidth, destHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                             imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode =
                System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }

        /// <summary>
        /// Gives the percentage that fits an image into a box 900 wide and 1800 high. Images with
        /// both sides at most 900 stay at 100. Otherwise each ratio is worked out in integer
        /// arithmetic, so any fraction is dropped, and the smaller ratio is used when either is
        /// under 100. For 800 by 1200, the ratios are 150 and 112, so the result is 100.
        /// </summary>
        private int getProcent(Image imgPhoto)
        {
            int OszW = 900;
            int OszH = 1800;

            int WIMG = imgPhoto.Width;
            int HIMG = imgPhoto.Height;

            if ((WIMG <= OszW) && (HIMG <= OszW))
            {
                return 100;
            }

            float procH = (OszH * 100) / HIMG;
            float procW = (OszW * 100) / WIMG;

            if (procH < 100 || procW < 100)
            {
                if (procH < procW)
                {
                    return procH.ToInt();
                }
                else
                {
                    return procW.ToInt();
                }
            }

            return 100;
        }
    }
}
