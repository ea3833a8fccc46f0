/*
 * Runs paste commands on the editor control and inserts picture files at the caret. Execute makes
 * sure the control has a current paragraph, taking it from the caret if needed, and then runs the
 * rich-edit command whose numeric id comes in the first parameter. InsertImages lets the user pick
 * picture files and inserts each one at the caret. With resize, each bitmap is redrawn to the
 * usable page width in pixels before it is inserted; without it, the picture is inserted as loaded
 * and only its displayed size is shrunk to that width. GetFullHDImage is a separate static helper
 * that loads a file and decodes large images down to 1920 by 1200.
 */
using CommonShared;
using DevExpress.Office;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using Legislator.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Commands.Common
{
    public class PasteCommand : EditorCommand
    {
        public override EditorCommandId Id => EditorCommandId.PasteCommandId;

        public PasteCommand(EditorControl control)
            : base(control)
        { }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // When no current paragraph is set, the paragraph at the caret is stored before the
            // command runs.
            if (Control.CurrentParagraph == null)
            {
                Control.CurrentParagraph = Control.Document.Paragraphs.Get(Control.Document.CaretPosition);
            }
            // At least one parameter is required, and the first one's value is read as an integer
            // rich-edit command id.
            Control.ExecuteCommand(new RichEditCommandId(parameters[0].Value.ToInt()));
        }

        public void InsertImages(bool resize = false)
        {
            // The filter allows only bmp, jpg, gif and png files, and more than one file can be
            // selected.
            var f = new OpenFileDialog
            {
                DefaultExt = "*.jpg",
                Filter = "Wszystkie pliki graficzne(*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png",
                Multiselect = true,
                Title = "Wstaw obrazy"
            };
            using (OpenFileDialog dialog = f)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Every selected file is inserted at the caret in turn, with the same resize
                    // choice for each.
                    foreach (var file in dialog.FileNames)
                        InsertImage(file, resize);
                }
            }
        }

        private void InsertImage(string fileName, bool resize = false)
        {
            // A file that does not exist is skipped with no message.
            if (fileName.FileExists())
            {
                Image image = Image.FromFile(fileName);

                // The two paths are exclusive: resize changes the bitmap's pixels before
                // insertion, while scaleImageToPage below changes only the inserted image's size
                // in the document.
                if (resize)
                    image = resizeImageToPage(image);

                var docImage = Control.Document.Images.Insert(Control.Document.CaretPosition, image);

                if (!resize)
                    scaleImageToPage(docImage);
            }
        }

        /// <summary>
        /// Returns the file's image as it is when it fits within 1920 by 1200 pixels. Otherwise it
        /// decodes a smaller copy, writes that copy to a temporary file in the same format and
        /// loads it back. For example, a 3840x2160 JPEG comes back as 1920x1080.
        /// </summary>
        public static Image GetFullHDImage(string fileName)
        {
            var extension = Path.GetExtension(fileName).Remove(new string[] { "." }).Trim().ToLower();
            // The path must be absolute, because the decoders and BitmapImage read the file
            // through this Uri.
            var uri = new Uri(fileName);

            bool requireSizeChange = false;
            Size size = Size.Empty;
            System.Windows.Media.Imaging.BitmapDecoder bmpDecoder = null;

            // Any other extension leaves the decoder null, so no resizing is done and the file is
            // loaded directly at the else branch.
            switch (extension)
            {
                case "jpg":
                case "jpeg":
                    bmpDecoder = new System.Windows.Media.Imaging.JpegBitmapDecoder(uri, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default);
                    break;

                case "png":
                    bmpDecoder = new System.Windows.Media.Imaging.PngBitmapDecoder(uri, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default);
                    break;

                case "gif":
                    bmpDecoder = new System.Windows.Media.Imaging.GifBitmapDecoder(uri, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default);
                    break;

                case "bmp":
                    bmpDecoder = new System.Windows.Media.Imaging.BmpBitmapDecoder(uri, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default);
                    break;
            }

            if (bmpDecoder != null && bmpDecoder.Frames != null && bmpDecoder.Frames.Count > 0)
            {
                size = new Size(bmpDecoder.Frames[0].PixelWidth, bmpDecoder.Frames[0].PixelHeight);
                // Only the first frame's pixel size decides whether the image is resized.
                requireSizeChange = bmpDecoder.Frames[0].PixelWidth > 1920 || bmpDecoder.Frames[0].PixelHeight > 1200;
            }

            if (requireSizeChange)
            {
                // Utworzenie bitmapy
                System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

                bitmapImage.BeginInit();

                // Only one decode dimension is set, so WPF keeps the aspect ratio. For example, a
                // 1000x1600 image gets height 1200 and width 750.
                if (size.Width > 1920)
                    bitmapImage.DecodePixelWidth = 1920;
                else if (size.Height > 1200)
                    bitmapImage.DecodePixelHeight = 1200;

                bitmapImage.UriSource = uri;
                bitmapImage.EndInit();

                var filePath = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId() + Path.GetExtension(fileName));
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    System.Windows.Media.Imaging.BitmapEncoder encoder = null;

                    // The encoder matches the source format, so the temporary file keeps the
                    // original extension and type.
                    switch (extension)
                    {
                        case "jpg":
                        case "jpeg":
                            encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                            break;

                        case "png":
                            encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                            break;

                        case "bmp":
                            encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
                            break;

                        case "gif":
                            encoder = new System.Windows.Media.Imaging.GifBitmapEncoder();
                            break;
                    }

                    if (encoder != null)
                    {
                        encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapImage));
                        encoder.Save(stream);
                    }
                }

                // The temporary file is loaded back, then deleted. A failed delete is ignored and
                // the image is still returned.
                if (File.Exists(filePath))
                {
                    var image = Image.FromFile(filePath);
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch { }

                    return image;
                }
            }
            else
            {
                return Image.FromFile(fileName);
            }

            // Reached only when a resize was needed but the temporary file was not written.
            return null;
        }

        /// <summary>
        /// The usable width is the page width of the caret's section minus its left and right
        /// margins, in document units. The new height keeps the aspect ratio. For example, an
        /// 800x600 image with a usable width of 400 becomes 400x300. An image narrower than the
        /// usable width keeps its size.
        /// </summary>
        private void scaleImageToPage(DocumentImage image)
        {
            if (image != null)
            {
                var section = Control.Document.GetSection(Control.Document.CaretPosition);
                float pageWidth = section.Page.Width - (section.Margins.Left + section.Margins.Right);

                float newHeight = (image.Size.Height * pageWidth) / image.Size.Width;

                if (pageWidth < image.Size.Width || newHeight < image.Size.Height)
                {
                    image.Size = new SizeF(pageWidth, newHeight);
                }
            }
        }

        /// <summary>
        /// Converts the usable width of the caret's section to pixels at the control's horizontal
        /// DPI, using the document's unit. Inches are multiplied by the DPI, millimetres are
        /// divided by 25.4 first, and points are divided by 72 first. For example, 6.5 in at 96 DPI
        /// gives 624 px.
        /// </summary>
        private Image resizeImageToPage(Image image)
        {
            var section = Control.Document.GetSection(Control.Document.CaretPosition);
            int width = 0;

            if (Control.Document.Unit == DocumentUnit.Document)
            {
                width = DevExpress.Office.Utils.Units.DocumentsToPixels((section.Page.Width - (section.Margins.Left + section.Margins.Right)).ToInt(), Control.DpiX);
            }
            else if (Control.Document.Unit == DocumentUnit.Centimeter)
            {
                width = (section.Page.Width - (section.Margins.Left + section.Margins.Right)).CentimetersToPixels(Control.DpiX).ToInt();
            }
            else if (Control.Document.Unit == DocumentUnit.Inch)
            {
                width = ((section.Page.Width - (section.Margins.Left + section.Margins.Right)) * Control.DpiX).ToInt();
            }
            else if (Control.Document.Unit == DocumentUnit.Millimeter)
            {
                width = ((section.Page.Width - (section.Margins.Left + section.Margins.Right)) / 25.4f * Control.DpiX).ToInt();
            }
            else if (Control.Document.Unit == DocumentUnit.Point)
            {
                width = ((section.Page.Width - (section.Margins.Left + section.Margins.Right)) / 72f * Control.DpiX).ToInt();
            }

            // Integer arithmetic truncates the height. For example, 1248x936 scaled to a width of
            // 624 gives 468.
            int newHeight = (image.Size.Height * width) / image.Size.Width;

            // The image is redrawn only when it is wider than the usable width; smaller images are
            // returned unchanged.
            if (image.Width > width || image.Height > newHeight)
            {
                Bitmap newImage = new Bitmap(width, newHeight);
                using (var graphics = Graphics.FromImage(newImage))
                {
                    // High-quality smoothing, bicubic interpolation and pixel offset give a
                    // smoother downscaled picture.
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    graphics.DrawImage(image, new Rectangle(0, 0, width, newHeight));
                }
                return newImage;
            }

            return image;
        }
    }
}
