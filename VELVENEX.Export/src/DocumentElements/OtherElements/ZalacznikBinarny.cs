/*
 * Renders a "zalacznik_bin" element into the Aspose document. Execute adds a structure bookmark
 * and a paragraph break, resolves Format from the builder options or built-in defaults, then takes
 * one of two paths. In magic formatting mode it writes a header and a locked rich-text content
 * control whose tag is built from a prefix, ElementId and the extension of the "nazwa" file.
 * Otherwise it starts a section where needed, writes a formatted header paragraph, and either
 * renders a referenced zipx package as a nested RootElement or writes a file link or notice and
 * the title. Header methods read Format, so SetElementFormatting must run first.
 */
using System;
using Aspose.Words;
using CommonShared;
using System.Xml.Linq;
using System.IO;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Zipx;
using Aspose.Words.Markup;
using System.Drawing;
using System.Linq;
using CommonShared.Attributes;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.Enumerations.LegalAct;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("zalacznik_bin", CommonShared.Enumerations.TextAlignment.Default)]
    public sealed class ZalacznikBinarny : AttachementBase
    {
        /// <summary>
        /// The defaults apply only when the options carry no attachment formatting; the indents are
        /// later passed through CentimetersToPoints, and StartFromNewPage defaults to true.
        /// </summary>
        private void SetElementFormatting()
        {
            Format = Builder.Options.ZalacznikBinarny;
            if (Format.IsNull())
            {
                Format = new Solmeren.Zipx.Package.Properties.Formatting.AttachmentElementFormatting
                {
                    Alignment = CommonShared.Enumerations.TextAlignment.Left,
                    LeftIndent = 8,
                    RightIndent = 0,
                    StartFromNewPage = true,
                    SpaceAfter = 0,
                    SpaceBefore = 0,
                    LineSpacing = CommonShared.Enumerations.LineSpacingValue.Single
                };
            }
        }

        public Solmeren.Zipx.Package.Properties.Formatting.AttachmentElementFormatting Format { get; private set; }

        public ZalacznikBinarny(XElement element, LegalActBuilder builder)
            : base("zalacznik_bin", element, builder)
        { }

        /// <summary>
        /// A null element renders nothing, and the same instance is still returned.
        /// </summary>
        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                InsertDocumentStructureBookmark();

                Builder.InsertBreak(BreakType.ParagraphBreak);
                SetElementFormatting();

                if (Builder.IsMagicApplyFormatingMode)
                {
                    CreateMagicAttachmentHeader();
                }
                else
                {
                    // The header path renders "tytul" and "do-aktu" itself; those two names are
                    // then passed to ExecuteElements.
                    ExecuteHeader();
                    ExecuteElements("tytul", "do-aktu");
                }

                SetComparativeFormatting();
            }

            return this;
        }

        private void ExecuteHeader()
        {
            // True when this element is its parent's first child, so the first attachment gets the
            // section handling below even when StartFromNewPage is off and no orientation is set.
            bool x = false;

            if (Element.Parent.IsNotNull() && Element.Parent.Elements().First() == Element)
            {
                x = true;
            }

            if ((Format.StartFromNewPage || GetAttachmentPageOrientation().IsNotNull()) || x)
            {
                // In single-attachment output no section break is inserted, but the page-numbering
                // restart field can still be added.
                if (!Builder.IsSingleAttachmentFile)
                    InsertSectionBreak();

                if (Builder.Options.Footer.RestartPageNumberingForAttachments)
                    Builder.InsertField(@"MERGEFIELD RestartPageNumbering \* MERGEFORMAT", "");
            }

            SetOneColumn(!Format.StartFromNewPage);

            InsertBookmark();

            // Captured after InsertBookmark; the header writers below append their runs to this
            // paragraph.
            StartParagraph = Builder.CurrentParagraph;

            var format = StartParagraph.ParagraphFormat;

            SetHeaderFormatting(format);

            InsertHistoricalStartChar(StartParagraph);

            string fileName = Element.Attribute("nazwa").Value();

            // A zipx file name embeds the package: the header is written, and if the file at
            // BasePath combined with the name exists, its XML is rendered as a child RootElement
            // in a new paragraph; a missing file falls back to the name link and the title. The
            // embedding branch does not call executeTitle.
            if (fileName.IsZipxFilePath())
            {
                executeHeader(StartParagraph);

                XElement docElement = null;
                string docFile = Path.Combine(Builder.BasePath, fileName);

                if (docFile.FileExists())
                {
                    var docController = ZipxFileController.Open(docFile, null, false, false, false, null);

                    docElement = docController.GetXml();

                    // Packages already in BasePath are left as they are; for others, their
                    // attachments are copied into BasePath.
                    if (Builder.BasePath != docController.Directory)
                    {
                        docController.SaveAttachmentsTo(Builder.BasePath);
                    }

                    Builder.InsertParagraph();

                    var rootElement = new RootElement(docElement.Name.LocalName, docElement, Builder);
                    rootElement.Execute();
                    AddChild(rootElement);
                }
                else
                {
                    executeFileName();
                    executeTitle();
                }
            }
            else
            {
                ExecuteHeader(StartParagraph);
                executeTitle();
            }

            SetTextColumns();
        }

        private void executeTitle()
        {
            // KeepWithNext keeps the header paragraph on the same page as the title, and
            // ClearFormatting stops the title from inheriting the header's indents and alignment.
            if (Element.VELVENEX_HasElement("tytul"))
            {
                Builder.CurrentParagraph.ParagraphFormat.KeepWithNext = true;

                Builder.InsertBreak(BreakType.ParagraphBreak);
                Builder.ParagraphFormat.ClearFormatting();
                ExecuteElement(Element.VELVENEX_GetElement("tytul"));
            }
        }

        private void SetHeaderFormatting(ParagraphFormat format)
        {
            // Means "default indent still needed": SetHeaderLeftIndent clears it once it has set
            // the indent, so the default assignment below is skipped.
            bool leftIndentIsChanged = true;

            var orientation = GetAttachmentPageOrientation();

            if (orientation == OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape))
            {
                SetHeaderLeftIndent(ref format, ref leftIndentIsChanged, orientation);
            }

            // A landscape section also gets the orientation-based indent when the attachment's own
            // orientation did not already set it.
            if (leftIndentIsChanged && Builder.CurrentSection.PageSetup.Orientation == Orientation.Landscape)
            {
                SetHeaderLeftIndent(ref format, ref leftIndentIsChanged, orientation);
            }

            if (leftIndentIsChanged)
            {
                format.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            }
            format.RightIndent = Format.RightIndent.CentimetersToPoints();
            format.LineSpacing = DocumentElement.GetLineSpacing(Format.LineSpacing);

            format.SpaceAfter = Format.SpaceAfter;
            format.SpaceBefore = Format.SpaceBefore;

            //nie uwzględniaj defaultowego firstLineIndent załączników
            format.FirstLineIndent = 0;

            // Default and any unlisted alignment leave the paragraph's current alignment
            // unchanged.
            switch (Format.Alignment)
            {
                case CommonShared.Enumerations.TextAlignment.Right:
                    format.Alignment = ParagraphAlignment.Right;
                    break;
                case CommonShared.Enumerations.TextAlignment.Center:
                    format.Alignment = ParagraphAlignment.Center;
                    break;
                case CommonShared.Enumerations.TextAlignment.Justify:
                    format.Alignment = ParagraphAlignment.Justify;
                    break;
                case CommonShared.Enumerations.TextAlignment.Left:
                    format.Alignment = ParagraphAlignment.Left;
                    break;
            }
        }

        /// <summary>
        /// Adds the difference between the page's long and short sides to the configured indent.
        /// Example: in an 842 by 595 point landscape section the delta is 842 − 595 = 247 points on
        /// top of the converted LeftIndent; in a portrait section with a landscape attachment it is
        /// height minus width. A landscape section with a "pionowa" attachment gets only the plain
        /// indent.
        /// </summary>
        private void SetHeaderLeftIndent(ref ParagraphFormat format, ref bool _leftIndent, string orientation)
        {
            double lenght = 0;

            if (Builder.CurrentSection.PageSetup.Orientation == Orientation.Landscape)
            {
                if (orientation == "pionowa")
                {
                    format.LeftIndent = Format.LeftIndent.CentimetersToPoints();
                    _leftIndent = false;
                    return;
                }
                lenght = Builder.CurrentSection.PageSetup.PageWidth - Builder.CurrentSection.PageSetup.PageHeight;
            }
            else
            {
                lenght = Builder.CurrentSection.PageSetup.PageHeight - Builder.CurrentSection.PageSetup.PageWidth;
            }

            //dodajemy delte do wcięcia
            format.LeftIndent = lenght + Format.LeftIndent.CentimetersToPoints();
            _leftIndent = false;
        }

        private void ExecuteHeader(Paragraph p)
        {
            executeHeader(p);
            executeFileName();
        }

        /// <summary>
        /// An empty name writes nothing; otherwise the name goes on a new line as a hyperlink, or
        /// as an italic notice when binary attachments are excluded.
        /// </summary>
        private void executeFileName()
        {
            var fileName = Element.Attribute("nazwa").Value();

            if (fileName != string.Empty)
            {
                if (!Builder.WithoutBinaryAttachments)
                {
                    var fileLink = fileName;

                    // PushFont and PopFont restore the font, so the hyperlink style does not carry
                    // into the text that follows.
                    Builder.PushFont();
                    Builder.InsertBreak(BreakType.LineBreak);
                    Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                    // The link text stays the original name, but the target becomes the FilePath
                    // of the first redaction-settings file with that original name, if one exists.
                    if (IsRedactionSettingHasFiles())
                    {
                        var file = FindFileInRedactionSettingsByName(fileName);
                        if (file.IsNotNull())
                        {
                            fileLink = file.FilePath;
                        }
                    }
                    Builder.InsertHyperlink(fileName, fileLink, false);
                    Builder.PopFont();
                }
                else
                {
                    Builder.PushFont();
                    Builder.InsertBreak(BreakType.LineBreak);
                    Builder.Font.Italic = true;
                    Builder.Write("Plik dostępny w sekcji 'Pliki'");
                    Builder.PopFont();
                }
            }
        }

        /// <summary>
        /// Chooses the header text in three cases. A "do-aktu" child is rendered as the header. An
        /// attachment with an enclosing "zalacznik" found by FindParentElement, or a parent found
        /// in the main XML, gets a "do załącznika" line naming both numbers. Otherwise a standard
        /// line names the legal act type, its number, the legislative body and a date.
        /// </summary>
        private void executeHeader(Paragraph p)
        {
            var legalActNumber = Builder.LegalActNumber;
            var elementNumber = ElementNumber;

            // With the EmptyDateAndNumberInProjectStatus option on a Project act, the number
            // placeholder is written even when the act has a number.
            bool forceShowNumbersInDraftStatus = Builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus && Builder.LegalActStatus == Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Project;

            if (Element.VELVENEX_HasElement("do-aktu"))
            {
                if (Element.VELVENEX_HasElement("do-aktu"))
                {
                    ExecuteNodes(Element.VELVENEX_GetElement("do-aktu"));
                }
            }
            else
            {
                DocumentElement attachment = FindParentElement("zalacznik");
                XElement parent = FindParentInMainXml();
                // FindParentElement takes priority, and its number is used when it finds one; the
                // main-XML parent's "nr" attribute is used only when it finds none.
                if (attachment.IsNull() && parent.IsNotNull())
                {
                    p.Runs.Add(new Run(Builder.Document, string.Format("Załącznik{0} do załącznika {1}",
                        elementNumber.IsNotNullOrEmpty() ? " Nr " + elementNumber : string.Empty,
                        parent.Attribute("nr").Value().IsNotNullOrEmpty() ? " Nr " + parent.Attribute("nr").Value() : string.Empty)));
                }
                else if (attachment.IsNotNull())
                {
                    p.Runs.Add(new Run(Builder.Document, string.Format("Załącznik{0} do załącznika {1}",
                    elementNumber != string.Empty ? " Nr " + elementNumber : string.Empty,
                    attachment.ElementNumber != string.Empty ? " Nr " + attachment.ElementNumber : string.Empty)));
                }
                else
                {
                    // A sole attachment under its parent is not numbered.
                    if (Element.Parent.IsNotNull() && Element.Parent.Elements().Count() == 1)
                    {
                        elementNumber = string.Empty;
                    }

                    var attachmentParent = Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName();

                    p.Runs.Add(new Run(Builder.Document, $"Załącznik{(elementNumber != string.Empty ? " Nr " + elementNumber : string.Empty)} do {attachmentParent}"));

                    // For a missing number, a placeholder is written only with ShowAlways or in
                    // forced draft mode. " Nr " is omitted when the number goes below the title,
                    // and the filler is DateEmptySpaceCount dots or non-breaking spaces depending
                    // on NumberEmptySpace. A present number is written as " Nr " plus the number.
                    if (string.IsNullOrEmpty(legalActNumber) || forceShowNumbersInDraftStatus)
                    {
                        if (Builder.Options.LegalActHeader.Number.ShowAlways || forceShowNumbersInDraftStatus)
                        {
                            if (Builder.Options.LegalActHeader.Number.NumberPosition != LegalActNumberPosition.BelowTheTitle)
                                Builder.Write(" Nr ");

                            if (Builder.Options.LegalActHeader.NumberEmptySpace == EmptySpaceType.ZeroFilled)
                                Builder.Write(string.Empty.PadRight(Builder.Options.LegalActHeader.DateEmptySpaceCount, '.'));

                            if (Builder.Options.LegalActHeader.NumberEmptySpace == EmptySpaceType.NonBreakingFill)
                                Builder.Write(string.Empty.PadRight(Builder.Options.LegalActHeader.DateEmptySpaceCount, '\xa0'));
                        }
                    }
                    else
                    {
                        Builder.Write(" Nr " + legalActNumber);
                    }

                    var legislativeBodyName = Builder.LegalActLegislativeBodyName;
                    // The legislative body name goes on its own line only when it is set.
                    if (!String.IsNullOrEmpty(legislativeBodyName))
                    {
                        Builder.InsertBreak(BreakType.LineBreak);
                        p.Runs.Add(new Run(Builder.Document, legislativeBodyName));
                    }

                    Metryczka.WriteStandardDate(Builder, BreakType.LineBreak, true, null, 0);
                }
            }
        }

        /// <summary>
        /// Returns the first file whose OrginalFileName equals the name, or null; call only after
        /// IsRedactionSettingHasFiles, since Files is dereferenced.
        /// </summary>
        private IRedactionSettingsAttachmentFileInfo FindFileInRedactionSettingsByName(string fileName)
        {
            var file = Builder.RedactionSettings.Files
                .Where(f => f.OrginalFileName == fileName)
                .FirstOrDefault();

            return file;
        }

        private bool IsRedactionSettingHasFiles()
        {
            return Builder.RedactionSettings.IsNotNull() && Builder.RedactionSettings.Files.IsNotNull();
        }

        #region Magic code
        /// <summary>
        /// Magic mode chooses by content. With "do-aktu", the header is built from it, plus the
        /// title if there is one. With "naglowek" matching HeaderAttribute true, the header is
        /// built from metadata. With a "tytul" child and the "tytul" attribute true, the standard
        /// header and the title are written. Otherwise a one-line header is written. Only the last
        /// case puts the content control in the header paragraph instead of a new empty one.
        /// </summary>
        private void CreateMagicAttachmentHeader()
        {
            CreateMagicSectionBreak();
            if (Element.HasElement(false, "do-aktu"))
            {
                if (Element.HasElement(false, "tytul"))
                {
                    CreateMagicHeader();
                    executeTitle();
                    AppendContentControl(true);
                }
                else
                {
                    CreateMagicHeader();
                    AppendContentControl(true);
                }
            }
            else if (Element.Attribute("naglowek").Value() == HeaderAttribute.GetValue(true))
            {
                ExecuteMagicHeader();
                executeTitle();
                AppendContentControl(true);
            }
            else if (Element.HasElement(false, "tytul") && Element.Attribute("tytul").Value() == BinaryTitleAttribute.GetValue(true))
            {
                CreateMagicHeader();
                executeTitle();
                AppendContentControl(true);
            }
            else
            {
                CreateShortMagicHeader();
                AppendContentControl(false);
            }
        }

        /// <summary>
        /// Writes the header from Builder.Metadata.Mark as separate paragraphs: the attachment
        /// number, then the act type with its number, the legislative body and the date. Without
        /// metadata only the first line is written; a missing number or date gets a dotted
        /// placeholder only when the matching ShowAlways option is set.
        /// </summary>
        private void ExecuteMagicHeader()
        {
            var p = Builder.CurrentParagraph;
            var format = p.ParagraphFormat;

            SetHeaderFormatting(format);
            Builder.Write("Załącznik");
            if (ElementNumber.IsNotNullOrEmpty())
            {
                Builder.Write(" nr " + ElementNumber);
            }

            Builder.InsertBreak(BreakType.ParagraphBreak);

            if (Builder.Metadata.IsNotNull() && Builder.Metadata.Mark.IsNotNull())
            {
                var prefix = Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName();
                Builder.Write("do " + prefix);

                if (Builder.Metadata.Mark.Number.IsNotNullOrEmpty())
                {
                    Builder.Write(" nr " + Builder.Metadata.Mark.Number);
                }
                else if (Builder.Options.LegalActHeader.Number.ShowAlways)
                {
                    Builder.Write(" nr ……………..");
                }

                if (Builder.Metadata.Mark.LegislativeBodyGenetive.IsNotNullOrEmpty())
                {
                    Builder.InsertBreak(BreakType.ParagraphBreak);
                    Builder.Write(Builder.Metadata.Mark.LegislativeBodyGenetive);
                }

                Builder.InsertBreak(BreakType.ParagraphBreak);

                // DateTime.MinValue marks an unset date.
                if (Builder.Metadata.Mark.Date != DateTime.MinValue)
                {
                    Builder.Write(System.DateTimeExtensions.GetDateName(Builder.Metadata.Mark.Date, "z dnia"));
                }
                else if (Builder.Options.LegalActHeader.Date.ShowAlways)
                {
                    Builder.Write("z dnia ………………….. r.");
                }
            }
        }

        private void CreateShortMagicHeader()
        {
            // Uses the amendment genitive form of the act type, unlike the other headers, and
            // writes it with the header formatting on a single line.
            string header = "Załącznik nr " + ElementNumber + " do " + Builder.LegalActType.GetAmendmentGenitiveName() + " ";
            var format = Builder.CurrentParagraph.ParagraphFormat;
            SetHeaderFormatting(format);
            Builder.Write(header);
        }

        /// <summary>
        /// Applies the same section-break rule as ExecuteHeader but writes no header text.
        /// </summary>
        private void CreateMagicSectionBreak()
        {
            bool x = false;

            if (Element.Parent.IsNotNull() && Element.Parent.Elements().First() == Element)
            {
                x = true;
            }

            if ((Format.StartFromNewPage || GetAttachmentPageOrientation().IsNotNull()) || x)
            {
                if (!Builder.IsSingleAttachmentFile)
                    InsertSectionBreak();

                if (Builder.Options.Footer.RestartPageNumberingForAttachments)
                    Builder.InsertField(@"MERGEFIELD RestartPageNumbering \* MERGEFORMAT", "");
            }

            SetOneColumn(!Format.StartFromNewPage);
            InsertBookmark();
        }

        private void CreateMagicHeader()
        {
            Paragraph p = Builder.CurrentParagraph;
            var format = p.ParagraphFormat;
            SetHeaderFormatting(format);
            executeHeader(p);
        }

        /// <summary>
        /// Builds a locked inline rich-text content control that stands in for the binary file. Its
        /// tag is the magic prefix, ElementId, a dot and the extension FileGetExt returns for the
        /// "nazwa" attribute.
        /// </summary>
        private void AppendContentControl(bool appendAnEmptyParagraph)
        {
            Paragraph p = null;
            if (appendAnEmptyParagraph)
            {
                p = Builder.InsertParagraph();
                Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            }
            else
            {
                p = Builder.CurrentParagraph;
            }

            string origFileName = Element.Attribute("nazwa").Value();
            string ext = origFileName.FileGetExt(true);
            var id = ElementId;
            
            var sdt = new StructuredDocumentTag(Builder.Document, SdtType.RichText, MarkupLevel.Inline);
            sdt.Title = "Załącznik binarny";
            sdt.Tag = GetMagicFileNamePrefix() + id + "." + ext;
            sdt.ContentsFont.Italic = true;
            sdt.ContentsFont.Shading.BackgroundPatternColor = Color.Yellow;
            sdt.ContentsFont.Shading.ForegroundPatternColor = Color.Black;
            sdt.IsShowingPlaceholderText = false;
            sdt.LockContents = true;

            // RemoveAllChildren drops whatever content the new control starts with, so it holds
            // exactly one highlighted "załącznik" run; LockContents keeps that run from being
            // edited.
            sdt.RemoveAllChildren();
            Run run = new Run(Builder.Document);
            run.Text = "załącznik";
            run.Font.Italic = true;
            run.Font.Shading.BackgroundPatternColor = Color.Yellow;
            run.Font.Shading.ForegroundPatternColor = Color.Black;
            sdt.ChildNodes.Add(run);

            p.AppendChild(sdt);

            // The cursor moves to the document end, so the paragraph break and any later output
            // follow the control instead of the position where p was taken.
            Builder.MoveToDocumentEnd();
            Builder.InsertBreak(BreakType.ParagraphBreak);
        }
        
        /// <summary>
        /// Examples: with "naglowek" and "tytul" both matching true, the prefix is
        /// "zal_binNoMetricsNoTitle_"; "naglowek" true and "tytul" false give "zal_binNoMetrics_";
        /// "naglowek" false and "tytul" true give "zal_binNoTitle_"; any other combination gives
        /// "zal_bin_".
        /// </summary>
        private string GetMagicFileNamePrefix()
        {
            string filenameprefix = "zal_bin";
            if (Element.Attribute("naglowek").Value() == HeaderAttribute.GetValue(true) && Element.Attribute("tytul").Value() == BinaryTitleAttribute.GetValue(true))
                filenameprefix += "NoMetricsNoTitle";
            if (Element.Attribute("naglowek").Value() == HeaderAttribute.GetValue(true) && Element.Attribute("tytul").Value() == BinaryTitleAttribute.GetValue(false))
                filenameprefix += "NoMetrics";
            else if (Element.Attribute("naglowek").Value() == HeaderAttribute.GetValue(false) && Element.Attribute("tytul").Value() == BinaryTitleAttribute.GetValue(true))
                filenameprefix += "NoTitle";
            filenameprefix += "_";
            return filenameprefix;
        }
        #endregion
    }
}
