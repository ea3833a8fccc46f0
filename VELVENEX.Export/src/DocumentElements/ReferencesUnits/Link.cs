/*
 * Renders a "link" element into the Word document according to its "typ" attribute. List links
 * become hyperlinks to the "cel" target, with spaces around them depending on the neighbouring
 * text. Change-act and court-judgment links become coloured hyperlinks, but only in legislator
 * formatting mode. Image links load a file from under the builder's base path, shrink it to fit
 * the paper for non-HTML exports and insert it as a shape. Helper methods keep image paths inside
 * the base folder, align the picture from the parent paragraph, and size it either from explicit
 * attributes or by scaling it to the page.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Aspose.Words;
using Aspose.Words.Drawing;
using CommonShared;
using CommonShared.Attributes;
using VELVENEX.Export.DocumentElements.SectionUnits;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.ReferencesUnits
{
    [ElementNameAttribute("link")]
    public sealed class Link : InlineTextElement
    {
        public Link(XElement element, LegalActBuilder builder)
            : base("link", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // Any other type value falls through every branch, and the element writes nothing.
            string linkType = Element.Attribute("typ").Value();
            if (linkType == TypeAttribute.GetValue(LinkTypeValues.List))
            {
                // A space is written before the link unless one is already there; when one is,
                // RemoveSpaceIfPreviousIsBracket deals with the existing space instead.
                if (!PrevoiusRunIsSpace())
                {
                    Builder.WriteSpace(semiSpaceAsWhiteSpace: true);
                }
                else
                {
                    RemoveSpaceIfPreviousIsBracket();
                }

                // Caret characters in the link text become non-breaking spaces (U+00A0), so the
                // parts they join cannot be split across lines.
                string hyperlinkTopic = Element.Value.Replace('^', '\u00a0');
                // PushFont and PopFont bracket the style change, so the hyperlink style and colour
                // do not carry over to text written after the link.
                Builder.PushFont();
                Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                if (Builder.IsLegislatorApplyFormatingMode)
                {
                    Builder.Font.Color = Color.FromKnownColor(KnownColor.HotTrack);
                    Builder.Font.Underline = Underline.Single;
                }

                Builder.InsertHyperlink(hyperlinkTopic, Element.Attribute("cel").Value(), false);
                Builder.PopFont();
                // No trailing space is written when the next node starts with a closing bracket,
                // comma, colon or period.
                if (!NextNodeStartWithBracket(")", ",", ":", "."))
                {
                    Builder.WriteSpace(semiSpaceAsWhiteSpace: true);
                }
            }
            else if (linkType == TypeAttribute.GetValue(LinkTypeValues.ChangeAct) || linkType == TypeAttribute.GetValue(LinkTypeValues.CourtJudgment) || linkType == TypeAttribute.GetValue(LinkTypeValues.SupremeCourtJudgment) || linkType == TypeAttribute.GetValue(LinkTypeValues.CommonCourtJudgment))
            {
                // Outside legislator formatting mode these link types produce no output at all,
                // not even their text.
                if (Builder.IsLegislatorApplyFormatingMode)
                {
                    if (!PrevoiusRunIsSpace())
                    {
                        Builder.WriteSpace(semiSpaceAsWhiteSpace: true);
                    }
                    else
                    {
                        RemoveSpaceIfPreviousIsBracket();
                    }
                    Builder.PushFont();
                    Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                    // The colour marks the link kind: green for change acts, and dark blue, red
                    // and dark gray for the three judgment kinds.
                    if (linkType == TypeAttribute.GetValue(LinkTypeValues.ChangeAct))
                    {
                        Builder.Font.Color = Color.Green;
                    }
                    else if (linkType == TypeAttribute.GetValue(LinkTypeValues.CourtJudgment))
                    {
                        Builder.Font.Color = Color.DarkBlue;
                    }
                    else if (linkType == TypeAttribute.GetValue(LinkTypeValues.CommonCourtJudgment))
                    {
                        Builder.Font.Color = Color.Red;
                    }
                    else if (linkType == TypeAttribute.GetValue(LinkTypeValues.SupremeCourtJudgment))
                    {
                        Builder.Font.Color = Color.DarkGray;
                    }
                    Builder.InsertHyperlink(this.Element.Value, Element.Attribute("cel").Value(), false);
                    Builder.PopFont();
                    // Here NextNodeStartWithBracket is called with its default check, unlike the
                    // explicit punctuation list used in the list branch.
                    if (!NextNodeStartWithBracket())
                    {
                        Builder.WriteSpace(semiSpaceAsWhiteSpace: true);
                    }
                }
            }
            else if (linkType == TypeAttribute.GetValue(LinkTypeValues.Image))
            {
                string path = Element.Attribute("cel").Value();
                // The "cel" path is resolved against BasePath and used only if it stays inside
                // that folder and the file exists; otherwise the element is skipped with no
                // output.
                string imageFullPath = System.IO.Path.Combine(Builder.BasePath, path);
                if (IsWithinBasePath(Builder.BasePath, imageFullPath) && System.IO.File.Exists(imageFullPath))
                {
                    try
                    {
                        // The using block disposes the loaded bitmap, and image may be that same
                        // object, so insertion has to happen inside the block.
                        using (System.Drawing.Image imageBrut = System.Drawing.Image.FromFile(imageFullPath))
                        {
                            if (imageBrut.IsNotNull())
                            {
                                System.Drawing.Image image = null;
                                // HTML output keeps the original pixel size. Other formats cap the
                                // width by paper: 800 for A4 portrait and any unlisted paper, 1122
                                // for A4 landscape and A3 portrait, and 1587 for A3 landscape.
                                if (Builder.ExportFormat != System.IO.ExportSaveFormat.HTML)
                                {
                                    float maxWidth = 800f;
                                    if (Builder.Options.PageSetup.PaperSize == CommonShared.Enumerations.PaperKindSize.A4)
                                    {
                                        if (Builder.Options.PageSetup.Orientation == CommonShared.Enumerations.PageOrientationOptions.Landscape)
                                        {
                                            maxWidth = 1122;
                                        }
                                    }
                                    else if (Builder.Options.PageSetup.PaperSize == CommonShared.Enumerations.PaperKindSize.A3)
                                    {
                                        maxWidth = 1122;
                                        if (Builder.Options.PageSetup.Orientation == CommonShared.Enumerations.PageOrientationOptions.Landscape)
                                        {
                                            maxWidth = 1587;
                                        }
                                    }

                                    if (imageBrut.Width > maxWidth)
                                    {
                                        // The height is scaled by the same factor to keep the
                                        // aspect ratio; for example, a 2244 x 1000 image on A4
                                        // landscape gives k = 0.5 and a 1122 x 500 thumbnail.
                                        float k = maxWidth / imageBrut.Width;
                                        image = imageBrut.GetThumbnailImageHighQuality((int)(imageBrut.Width * k), (int)(imageBrut.Height * k));
                                    }
                                    else
                                    {
                                        image = imageBrut;
                                    }
                                }
                                else
                                {
                                    image = imageBrut;
                                }

                                // With more than one page column, SetOneColumn(true) runs before
                                // insertion. After insertion, a paragraph break is added whenever
                                // SetTextColumns returns false.
                                if (Builder.Options.PageSetup.Columns > 1)
                                {
                                    SetOneColumn(true);
                                }

                                Shape sr = Builder.InsertImage(image);
                                if (sr.IsNotNull())
                                {
                                    // SourceFullName records the relative "cel" path, not the
                                    // resolved full path.
                                    sr.ImageData.SourceFullName = path;
                                    setImageHorizontalAlignment(ref sr);
                                    // AutoScaleImages chooses fitting the image to the printable
                                    // page area over sizing it from the "szerokosc" and "wysokosc"
                                    // attributes.
                                    if (Builder.Options.LegalActFormatting.AutoScaleImages)
                                    {
                                        scaleImage(ref sr);
                                    }
                                    else
                                    {
                                        setImageSize(ref sr);
                                    }
                                }
                                if (!SetTextColumns())
                                {
                                    Builder.InsertBreak(BreakType.ParagraphBreak);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Builder.InsertBreak(BreakType.ParagraphBreak);
                        Aspose.Words.Run run = new Aspose.Words.Run(Builder.Document, "Nie udało się dołączyć obrazu. " + ex.Message);
                        run.Font.Color = Color.Red;
                        Builder.CurrentParagraph.Runs.Add(run);
                        Builder.InsertBreak(BreakType.ParagraphBreak);
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that the target begins with the base
        /// directory. The separator is appended first, so a base of "C:\docs" does not accept
        /// "C:\docs2\a.png", and GetFullPath collapses "..\" segments before the comparison. An
        /// empty base means the current directory, the comparison ignores case, and any exception
        /// yields false.
        /// </summary>
        private static bool IsWithinBasePath(string basePath, string fullPath)
        {
            try
            {
                string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
                if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += System.IO.Path.DirectorySeparatorChar;
                }

                string targetFull = System.IO.Path.GetFullPath(fullPath);
                return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void setImageHorizontalAlignment(ref Shape shape)
        {
            // Only a parent Akapit that has a Format drives alignment. Justified paragraphs get a
            // centered image, and an alignment outside the four cases leaves both paragraph and
            // shape unchanged. Without such a parent the shape is just centered.
            if (Parent.IsNotNull() && Parent is Akapit akapit && akapit.Format.IsNotNull())
            {
                switch (akapit.Alignment)
                {
                    case CommonShared.Enumerations.TextAlignment.Left:
                        Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        shape.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case CommonShared.Enumerations.TextAlignment.Justify:
                        Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                        shape.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                    case CommonShared.Enumerations.TextAlignment.Right:
                        Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                        shape.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case CommonShared.Enumerations.TextAlignment.Center:
                        Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                        shape.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                shape.HorizontalAlignment = HorizontalAlignment.Center;
            }
        }

        private void setImageSize(ref Shape shape)
        {
            if (!shape.HasImage)
            {
                return;
            }

            // Missing size attributes default to the image's own pixel size; text that does not
            // parse becomes 0.
            double width = Element.Attribute("szerokosc").Value(shape.ImageData.ImageSize.WidthPixels.ToString()).ToDouble(0d);
            double height = Element.Attribute("wysokosc").Value(shape.ImageData.ImageSize.HeightPixels.ToString()).ToDouble(0d);

            // Each dimension is converted to points using its own resolution and capped at 1584
            // points.
            double dheight = ConvertUtil.PixelToPoint(height, shape.ImageData.ImageSize.VerticalResolution);
            if (dheight > 1584)
            {
                shape.Height = 1584;
            }
            else
            {
                shape.Height = dheight;
            }

            try
            {
                double dwidth = ConvertUtil.PixelToPoint(width, shape.ImageData.ImageSize.HorizontalResolution);
                if (dwidth > 1584)
                {
                    shape.Width = 1584;
                }
                else
                {
                    shape.Width = dwidth;
                }
            }
            catch
            {
                shape.Height = 1584;
            }
        }

        private void scaleImage(ref Shape shape)
        {
            if (!shape.HasImage)
            {
                return;
            }

            double height = Element.Attribute("szerokosc").Value(shape.ImageData.ImageSize.WidthPixels.ToString()).ToDouble(0d);
            double width = Element.Attribute("wysokosc").Value(shape.ImageData.ImageSize.HeightPixels.ToString()).ToDouble(0d);

            width = ConvertUtil.PixelToPoint(width, shape.ImageData.ImageSize.VerticalResolution);
            height = ConvertUtil.PixelToPoint(height, shape.ImageData.ImageSize.HorizontalResolution);
            // The printable area is the page size minus the margins, with a further 20 points held
            // back vertically.
            double heightPer = 20;
            double maxWidth = Builder.PageSetup.PageWidth - (Builder.PageSetup.LeftMargin + Builder.PageSetup.RightMargin);
            double maxHeight = Builder.PageSetup.PageHeight - (Builder.PageSetup.TopMargin + Builder.PageSetup.BottomMargin + heightPer);

            if (height != 0)
            {
                if (maxWidth < height)
                {
                    shape.Width = maxWidth;
                }
                else
                {
                    shape.Width = height;
                }
            }

            if (width != 0)
            {
                if (maxWidth < height)
                {
                    shape.Height = width * maxWidth / height;
                }
                else
                {
                    shape.Height = width;
                }
            }

            // Final clamp: if the height still exceeds maxHeight, both sides shrink by the same
            // ratio; for example, 500 x 800 with a maxHeight of 700 becomes 437.5 x 700.
            if (shape.Height > maxHeight)
            {
                double hei = shape.Height;
                shape.Height = maxHeight;
                double nW = shape.Width * maxHeight / hei;
                shape.Width = nW;
            }
        }
    }
}
