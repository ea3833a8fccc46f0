/*
 * Inserts image files named in the XML into the document. Each name is resolved against the
 * builder's BasePath, and paths that land outside that folder or are missing are skipped without
 * output. The image goes into a new paragraph, centred, and is scaled to fit the page's printable
 * area. If loading or inserting fails, red error text is written in its place.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.ReferencesUnits
{
    internal class ImageLinkHelper
    {
        private DocumentElementBuilder Builder;

        public ImageLinkHelper(DocumentElementBuilder Builder)
        {
            this.Builder = Builder;
        }

        /// <summary>
        /// Returns null when the resolved full path is outside BasePath. Example: base "C:\act"
        /// with "..\x.png" resolves to "C:\x.png", which does not start with "C:\act\". The
        /// trailing separator stops a folder like "C:\act2" from counting as inside "C:\act".
        /// </summary>
        private string GetFilePath(string imgFileName)
        {
            string filePath = Path.Combine(Builder.BasePath, imgFileName);

            string baseFolder = Path.GetFullPath(Builder.BasePath.Length == 0 ? "." : Builder.BasePath);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }

            if (!Path.GetFullPath(filePath).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return filePath;
        }

        internal void AddImage(string imgFileName, double width, double height)
        {
            // A null path or a missing file ends the call silently, with no text in the document.
            string fileName = GetFilePath(imgFileName);

            if (fileName == null || !File.Exists(fileName))
            {
                return;
            }

            try
            {
                using (var img = Image.FromFile(fileName))
                {
                    if (img.IsNotNull())
                    {
                        // The empty Writeln starts a new paragraph, so the image sits on its own
                        // line.
                        Builder.Writeln(string.Empty);

                        var shape = Builder.InsertImage(img);
                        if (shape.IsNotNull())
                        {
                            // The name from the XML is stored as the source, not the resolved
                            // path.
                            shape.ImageData.SourceFullName = imgFileName;
                            shape.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;

                            scaleImage(img, ref shape, width, height);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error message goes between two paragraph breaks, so it stands as its own
                // paragraph.
                Builder.InsertBreak(BreakType.ParagraphBreak);

                var invalidImage = new Run(Builder.Document, "Nie udało się dołączyć obrazu. " + ex.Message);
                invalidImage.Font.Color = Color.Red;
                Builder.CurrentParagraph.Runs.Add(invalidImage);
                Builder.InsertBreak(BreakType.ParagraphBreak);
            }
            finally
            {
                // This runs on both success and failure.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// A width or height of 0 means the image's own pixel size, and both values are converted
        /// from pixels to points. The width is capped at the printable width. When it is capped,
        /// the height follows the image's aspect ratio. Example: 1200x600 px with no size given, on
        /// a page 451 pt wide: 900 pt is over 451, so the width becomes 451 and the height
        /// 600*451/1200 = 225.5. If the shape is still taller than the page, both sides shrink
        /// together.
        /// </summary>
        private void scaleImage(Image img, ref Shape shape, double width, double height)
        {
            if (width == 0) { width = img.Width; }
            if (height == 0) { height = img.Height; }

            height = ConvertUtil.PixelToPoint(height);
            width = ConvertUtil.PixelToPoint(width);

            var pageMaxWidth = GetPageMaxWidth();
            var pageMaxHeight = GetPageMaxHeight();

            if (width != 0)
            {
                if (pageMaxWidth < width)
                {
                    shape.Width = pageMaxWidth;
                }
                else
                {
                    shape.Width = width;
                }
            }


            if (height != 0)
            {
                if (pageMaxWidth < width)
                {
                    shape.Height = img.Height * pageMaxWidth / img.Width;
                }
                else
                {
                    shape.Height = height;
                }
            }

            if (shape.Height > pageMaxHeight)
            {
                var shapeHeight = shape.Height;
                shape.Height = pageMaxHeight;
                var shapeNewWidth = shape.Width * pageMaxHeight / shapeHeight;
                shape.Width = shapeNewWidth;
            }
        }

        /// <summary>
        /// The page size and margins come from the builder's current section.
        /// </summary>
        private double GetPageMaxHeight()
        {
            return Builder.PageSetup.PageHeight - (Builder.PageSetup.TopMargin + Builder.PageSetup.BottomMargin);
        }

        private double GetPageMaxWidth()
        {
            return Builder.PageSetup.PageWidth - (Builder.PageSetup.LeftMargin + Builder.PageSetup.RightMargin);
        }
    }
}
