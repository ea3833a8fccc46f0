/*
 * Extension helpers for System.Drawing images that identify an image's format (hash, MIME type,
 * file extension, format from a path), convert between images, byte arrays and base64, and rotate,
 * scale and save images. Several methods catch every exception and return a fallback such as an
 * empty string, null, "image/unknown" or ".bmp" instead of throwing. GetBase64String builds on
 * GetBytes, and ResizeImage builds on GetThumbnailImageHighQuality. The rotate and resize methods
 * return new bitmaps that the caller owns, although ResizeImage also calls RotateFlip on the image
 * it is given.
 */
using System.Drawing.Imaging;
using System.IO;

namespace System.Drawing {
    public static class ImageExtension {
        /// <summary>
        /// Gets the hash.
        /// </summary>
        /// <param name="i">The i.</param>
        public static string GetHash(this Image i)
        {
            // The hash covers the bytes as encoded in the image's own RawFormat, so the same
            // pixels saved in different formats hash differently. Any failure, including a format
            // that Save cannot encode, yields an empty string.
            try
            {
                MemoryStream ms = new MemoryStream();
                i.Save(ms, i.RawFormat);
                byte[] data = ms.ToArray();
                return data.GetHash();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the type of the MIME.
        /// </summary>
        /// <param name="i">The i.</param>
        public static string GetMimeType(this Image i)
        {
            try
            {
                // Looks for the decoder whose FormatID equals the image's RawFormat GUID. The
                // first match wins, and its MimeType is returned as GDI+ reports it.
                foreach (ImageCodecInfo ici in ImageCodecInfo.GetImageDecoders())
                {
                    if (ici.FormatID == i.RawFormat.Guid)
                    {
                        return ici.MimeType;
                    }
                }

            }
            catch
            {

            }
            // Reached when no decoder matches or when the lookup throws.
            return "image/unknown";
        }

        public static string GetExtension(this Image i)
        {
            try
            {
                foreach (ImageCodecInfo iciLoop in ImageCodecInfo.GetImageDecoders())
                {
                    if (iciLoop.FormatID == i.RawFormat.Guid)
                    {
                        // FilenameExtension holds a semicolon-separated list of wildcard patterns,
                        // and only the first is used. For example, "*.JPG;*.JPEG" gives "*.JPG",
                        // and after Remove("*"), Trim and ToLower the result is ".jpg".
                        string filenameExtensions = iciLoop.FilenameExtension;
                        if (!string.IsNullOrEmpty(filenameExtensions))
                        {
                            string[] extension = filenameExtensions.Split(';');
                            if (extension.Length > 0)
                            {
                                var s = extension[0].Remove("*").Trim().ToLower();
                                return s;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // Fallback when nothing matches, when the matched decoder lists no extension, or when
            // the lookup throws.
            return ".bmp";
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        /// <param name="path">The path.</param>
        public static ImageFormat GetFormat(this string path) {
            ImageFormat retVal = ImageFormat.Bmp;
            // The choice depends only on the path's extension, with case and the dot ignored. For
            // example, "photo.JPEG" gives ".JPEG", then "jpeg", then Jpeg. An unknown or missing
            // extension keeps the initial Bmp.
            switch (Path.GetExtension(path).Replace(".", "").ToLower()) {
                case "bmp":
                    retVal = ImageFormat.Bmp;
                    break;
                case "jpg":
                case "jpeg":
                    retVal = ImageFormat.Jpeg;
                    break;
                case "png":
                    retVal = ImageFormat.Png;
                    break;
                case "gif":
                    retVal = ImageFormat.Gif;
                    break;
                case "ico":
                    retVal = ImageFormat.Icon;
                    break;
                case "emf":
                    retVal = ImageFormat.Emf;
                    break;
                case "tiff":
                case "tif":
                    retVal = ImageFormat.Tiff;
                    break;
                case "wmf":
                    retVal = ImageFormat.Wmf;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Tworzy obrazek z ciągu base64.
        /// </summary>
        /// <param name="data">The data.</param>
        public static Image ImageFromBase64String(this string data)
        {
            byte[] array = null;
            try
            {
                // Null, empty or malformed base64, and bytes that GDI+ cannot decode, all end in
                // the null return below.
                if (!string.IsNullOrEmpty(data))
                {
                    array = Convert.FromBase64String(data);
                    if (array != null)
                    {
                        // The MemoryStream is left open because an Image created by FromStream
                        // needs its source stream for as long as the image lives.
                        return Image.FromStream(new MemoryStream(array));
                    }
                }
            }
            catch
            {

            }
            finally
            {
                array = null;
            }

            return null;
        }


        /// <summary>
        /// Gets the thumbnail image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static Image GetThumbnailImage(this Image image, int width, int height) {
            // This call resolves to the four-argument instance Image.GetThumbnailImage, not back
            // to this extension, so there is no recursion. The result is exactly width by height,
            // with no aspect-ratio correction.
            return image.GetThumbnailImage(width, height, ThumbnailCallback, IntPtr.Zero);
        }

        /// <summary>
        /// Thumbnails the callback.
        /// </summary>
        private static bool ThumbnailCallback() {
            // The thumbnail API requires a GetThumbnailImageAbort delegate, and this one always
            // answers true.
            return true;
        }

        /// <summary>
        /// Obraca obrazek.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="angle">The angle.</param>
        public static Bitmap RotateImage2(this Image image, float angle)
        {
            // Works on a clone, so the caller's image is left untouched. The clone is cast to
            // Bitmap.
            var b = image.Clone() as Bitmap;
            var rotateFlipTypeNone = RotateFlipType.RotateNoneFlipNone;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even. So 89.6
            // becomes 90 and gives a quarter turn clockwise.
            var an = Convert.ToInt32(angle);
            switch (an)
            {
                case 90:
                case -270:
                    rotateFlipTypeNone = RotateFlipType.Rotate90FlipNone;
                    break;
                case 180:
                case -180:
                    rotateFlipTypeNone = RotateFlipType.Rotate180FlipNone;
                    break;
                case 270:
                case -90:
                    rotateFlipTypeNone = RotateFlipType.Rotate270FlipNone;
                    break;
                case 0:
                case 360:
                    rotateFlipTypeNone = RotateFlipType.RotateNoneFlipNone;
                    break;
                // Any angle not listed, such as 45 or 450, leaves the clone unrotated.
                default:
                    rotateFlipTypeNone = RotateFlipType.RotateNoneFlipNone;
                    break;
            }
            b.RotateFlip(rotateFlipTypeNone);
            return b;
        }

        public static Bitmap RotateImage(this Image image, float angle)
        {
            // Rotates by any angle and grows the canvas to the bounding box of the rotated
            // rectangle, so no corner is cut off.
            if (image == null)
                throw new ArgumentNullException("image");

            //create a new empty bitmap to hold rotated image
            double theta = angle * Math.PI / 180.0;
            // The angle is converted from degrees to radians and folded into [0, 2π). The loop
            // below lifts negative angles, so -90° becomes -π/2 and then 3π/2.
            double locked_theta = theta % (2 * Math.PI);

            //吧角度限制在弧度内 也可以理解为取余
            while (locked_theta < 0.0)
            {
                locked_theta += 2 * Math.PI;
            }

            double newWidthF = 0, newHeightF = 0;
            double adjacentTop, oppositeTop, adjacentBottom, oppositeBottom;

            int newWidth, newHeight;
            double w, h;
            w = image.Width;
            h = image.Height;

            if ((locked_theta >= 0.0 && locked_theta < Math.PI / 2.0) ||
                (locked_theta >= Math.PI && locked_theta < (Math.PI + Math.PI / 2.0)))
            {
                // In the first and third quadrants the top projections come from w and the bottom
                // ones from h; in the other two quadrants the roles swap. Both branches give the
                // same box: width = |cos|·w + |sin|·h and height = |sin|·w + |cos|·h.
                adjacentTop = Math.Abs(Math.Cos(locked_theta) * w);//Math.Abs 求绝对值
                oppositeTop = Math.Abs(Math.Sin(locked_theta) * w);

                adjacentBottom = Math.Abs(Math.Cos(locked_theta) * h);
                oppositeBottom = Math.Abs(Math.Sin(locked_theta) * h);
            }

            else
            {
                adjacentTop = Math.Abs(Math.Sin(locked_theta) * h);
                oppositeTop = Math.Abs(Math.Cos(locked_theta) * h);

                adjacentBottom = Math.Abs(Math.Sin(locked_theta) * w);
                oppositeBottom = Math.Abs(Math.Cos(locked_theta) * w);

            }

            // Example: 100×50 at 30° (cos ≈ 0.866, sin = 0.5) gives width 86.6 + 25 = 111.6 and
            // height 43.3 + 50 = 93.3, which round up to 112×94.
            newWidthF = adjacentTop + oppositeBottom;
            newHeightF = adjacentBottom + oppositeTop;

            // Rounding up instead of truncating keeps fractional edges inside the canvas.
            newWidth = (int)Math.Ceiling(newWidthF);
            newHeight = (int)Math.Ceiling(newHeightF);

            // 32-bit ARGB lets the corners not covered by the rotated image stay transparent.
            Bitmap rotatedBmp = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);


            using (Graphics g = Graphics.FromImage(rotatedBmp))
            {
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                Point[] points;

                if (locked_theta >= 0.0 && locked_theta < Math.PI / 2.0)
                {
                    // DrawImage with three points places the source's upper-left, upper-right and
                    // lower-left corners, and the fourth corner follows as a parallelogram. For
                    // 100×50 at 30° these are (25,0), (112,50) and (0,43). The (int) casts
                    // truncate, so a corner can sit up to one pixel off.
                    points = new Point[] { new Point((int)oppositeBottom, 0), new Point(newWidth, (int)oppositeTop), new Point(0, (int)adjacentBottom) };
                }
                else if (locked_theta >= Math.PI / 2.0 && locked_theta < Math.PI)
                {
                    points = new Point[] { new Point(newWidth, (int)oppositeTop), new Point((int)adjacentTop, newHeight), new Point((int)oppositeBottom, 0) };
                }
                else if (locked_theta >= Math.PI && locked_theta < Math.PI * 3.0 / 2.0)
                {
                    points = new Point[] { new Point((int)adjacentTop, newHeight), new Point(0, (int)adjacentBottom), new Point(newWidth, (int)oppositeTop) };
                }
                else
                {
                    // Fourth quadrant, for example -30° folded to 330°. Each quadrant has its own
                    // corner placement because a different source corner ends up touching each
                    // canvas edge.
                    points = new Point[] { new Point(0, (int)adjacentBottom), new Point((int)oppositeBottom, 0), new Point((int)adjacentTop, newHeight) };
                }

                //代替 g.DrawImage(image, new Point(0, 0)); 需要等价点三点 参考上面
                g.DrawImage(image, points);

            }

            return rotatedBmp;
        }

        /// <summary>
        /// Gets the thumbnail image high quality.
        /// </summary>
        /// <param name="image">The img.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static Image GetThumbnailImageHighQuality(this Image image, int width, int height) {
            // Stretches the whole image to exactly width by height. Callers that need the aspect
            // ratio kept, such as ResizeImage, must compute the size first. The new Bitmap belongs
            // to the caller.
            Image newImage = new Bitmap(width, height);

            using (Graphics graphic = Graphics.FromImage(newImage)) {
                graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphic.FillRectangle(Brushes.Transparent, 0, 0, width, height);
                graphic.DrawImage(image, 0, 0, width, height);
            }
            return newImage;
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="image">The img.</param>
        public static byte[] GetBytes(this Image image) {
            try {
                MemoryStream ms = new MemoryStream();
                // Uses the same RawFormat encoding as GetHash. It returns null instead of throwing
                // when the image cannot be saved in that format.
                image.Save(ms, image.RawFormat);
                return ms.ToArray();
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="image">The img.</param>
        public static byte[] GetBytes(this Image image, ImageFormat format) {
            try {
                MemoryStream ms = new MemoryStream();
                image.Save(ms, format);
                return ms.ToArray();
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Gets the base64 string.
        /// </summary>
        /// <param name="image">The img.</param>
        public static string GetBase64String(this Image image, ImageFormat format) {
            try {
                // A failed GetBytes returns null, which makes ToBase64String throw; the catch
                // turns that into an empty string.
                return Convert.ToBase64String(image.GetBytes(format));
            }
            catch {
                return string.Empty;
            }
        }


        public static Image ResizeImage(this Image image, int NewWidth, int MaxHeight, bool ResizeIfWider, bool MaintainAspectRatio)
        {
            // The two half turns cancel out, so the orientation is unchanged, but both act in
            // place on the image passed in.
            image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
            image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
            if (MaintainAspectRatio)
            {
                //if the image would be enlarged and dont want
                if (ResizeIfWider && image.Width <= NewWidth)
                {
                    // When ResizeIfWider is set, an image no wider than NewWidth keeps its own
                    // width, so it is never enlarged. When it is not set, small images are scaled
                    // up.
                    NewWidth = image.Width;
                }

                //calculate the new image dimensions
                int NewHeight = image.Height * NewWidth / image.Width;

                //if the new picture is still too high, then adjust one last time
                if (NewHeight > MaxHeight)
                {
                    // The arithmetic is integer. For example, 800×600 with NewWidth 400 and
                    // MaxHeight 200 first gives height 600·400/800 = 300; that exceeds 200, so the
                    // width becomes 800·200/600 = 266 and the height 200.
                    NewWidth = image.Width * MaxHeight / image.Height;
                    NewHeight = MaxHeight;
                }



                //create new image with best quality settings
                Image newImage = image.GetThumbnailImageHighQuality(NewWidth, NewHeight);

                return newImage;

            }
            else
            {
                // Without aspect ratio, the image is stretched to NewWidth by MaxHeight.
                Image newImage = image.GetThumbnailImageHighQuality(NewWidth, MaxHeight);
                return newImage;
            }
        }

        public static void SavePng(this Image image, string filename) {
            
            // The encoder is chosen by its position in the array GetImageEncoders returns, keyed
            // by the target file's extension.
            ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();

            string ext = Path.GetExtension(filename).Remove(".").Trim().ToLower();
            ImageFormat os = image.RawFormat;
            ImageCodecInfo ici=null;
            
            switch (ext.Remove(".").Trim().ToLower()) {
                case "bmp":
                    ici = info[0];
                    break;
                case "jpg":
                case "jpeg":
                    ici = info[1];
                    break;
                case "gif":
                    ici = info[2];
                        break;
                case "tif":
                case "tiff":
                    ici = info[3];
                    break;
                case "tmp":
                case "png":
                    ici = info[4];
                    break;
                default:
                    // Unlisted extensions, and names with no extension, take the same encoder
                    // position as png and tmp.
                    ici = info[4];
                        break;
            }

            using (EncoderParameters ep = new EncoderParameters(1))
            {
                // Quality is fixed at 100 whichever encoder is chosen.
                ep.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                image.Save(filename, ici, ep);
            }
        }
        
    }
}
