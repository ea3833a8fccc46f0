/*
 * Renders a justification section of a legal act into the Aspose.Words document that the shared
 * builder is assembling. Execute first resolves formatting from the options or from built-in
 * defaults, with the header font falling back to the act's font. It then either appends a DOCX
 * file named by the "nazwa" attribute or builds the section itself: breaks chosen from the
 * previous sibling, one of two header styles, the body font, then the child nodes.
 * SetElementFormatting must run before anything reads Format.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("uzasadnienie")]
    public sealed class Uzasadnienie : AttachementBase
    {
        /// <summary>
        /// Null until Execute calls SetElementFormatting; every other method here reads it.
        /// </summary>
        public JustificationElementFormatting Format { get; private set; }

        public Uzasadnienie(XElement element, LegalActBuilder builder)
            : base("uzasadnienie", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            SetElementFormatting();

            // An empty header family or a zero header size means "not set", so the act-wide font
            // fills the gap; the defaults built in SetElementFormatting set neither.
            if (Format.HeaderFontFamily.IsNullOrEmpty())
            {
                Format.HeaderFontFamily = Builder.Options.LegalActFormatting.FontFamily;
            }
            if (Format.HeaderFontSize == 0)
            {
                Format.HeaderFontSize = Builder.Options.LegalActFormatting.FontSize;
            }

            InsertDocumentStructureBookmark();

            // An external file is considered only when ExecuteMacros returns false.
            if (!ExecuteMacros())
            {
                string name = Element.Attribute("nazwa").Value();
                bool containsFootnote = Element.HasElement(true, "przypis");
                // The external file is skipped in legislator apply-formatting mode, in
                // like-attachment mode, and when the element contains a "przypis" footnote
                // element.
                if (!Builder.IsLegislatorApplyFormatingMode && name.IsNotNullOrEmpty() && !Format.LikeAttachment && !containsFootnote)
                {
                    // Path.Combine returns name unchanged when name is rooted, and a name with
                    // ".." can climb out of BasePath; IsInsideFolder rejects both before the file
                    // is opened.
                    string fileName = System.IO.Path.Combine(Builder.BasePath, name);
                    if (IsInsideFolder(Builder.BasePath, fileName) && fileName.FileExists())
                    {
                        // The file is loaded as DOCX whatever its extension and keeps its own
                        // formatting; returning here skips the breaks, the header and the child
                        // nodes.
                        Builder.Document.AppendDocument(new Document(fileName, new Aspose.Words.Loading.LoadOptions() { LoadFormat = LoadFormat.Docx }), ImportFormatMode.KeepSourceFormatting);
                        return this;
                    }
                }
            }

            bool addPageBreak = false;
            XElement previousElement = PreviousElement;
            // A table, a Word table or a signatures block immediately before this element changes
            // which breaks are inserted.
            bool afterSpecialElement = previousElement.IsNotNull()
                && (previousElement.Name.LocalName == "tabela" || previousElement.Name.LocalName == "tabela-word" || previousElement.Name.LocalName == "podpisy");
            if (afterSpecialElement)
            {
                // After signatures with one of these two visual types, a page break is requested
                // without a paragraph break; after tables or other signature types, neither is
                // added.
                if (previousElement.Name.LocalName == "podpisy" && (Builder.Options.Podpisy.VisualType == SignatureVisualType.LewyIPrawyWycentrowany || Builder.Options.Podpisy.VisualType == SignatureVisualType.WyrownanyDoLewej))
                {
                    addPageBreak = true;
                }
            }
            else
            {
                // In every other case, including no previous element, a paragraph break is
                // inserted and a page break is requested.
                Builder.InsertBreak(BreakType.ParagraphBreak);
                addPageBreak = true;
            }

            // addPageBreak is used only inside this branch, so when the condition fails the flag
            // has no effect.
            if (!Builder.IsLegislatorApplyFormatingMode && Builder.LegalActType != LegalActType.Akt && GetAttachmentPageOrientation().IsNotNullOrEmpty() && !Builder.IsSingleAttachmentFile)
            {
                InsertSectionBreak(addPageBreak);
                if (Builder.Options.Footer.RestartPageNumberingForAttachments)
                {
                    // Inserted with empty display text, so it adds a field to the document but no
                    // visible text.
                    Builder.InsertField("MERGEFIELD RestartPageNumbering \\* MERGEFORMAT", string.Empty);
                }
            }
            // In legislator apply-formatting mode the standard header is used even when
            // LikeAttachment is set.
            if (Format.LikeAttachment && !Builder.IsLegislatorApplyFormatingMode)
            {
                ExecuteHeaderLikeAttachment();
            }
            else
            {
                ExecuteStandardHeader();
            }
            // The body font is set after the header so the header keeps its own font.
            SetDifferentFont(Format.FontFamily, Format.FontSize);
            ExecuteNodes();
            return this;
        }

        /// <summary>
        /// Zwraca element spisu tresci odpowiadajacy elementowi
        /// </summary>
        /// <returns>Element spisu tresci odpowiadajacy elementowi</returns>
        public override DocumentOutlineItem GetDocumentOutlineItem()
        {
            // With a parent entry named "Annex 1" the result is "Annex 1 Uzasadnienie"; without a
            // parent, " Uzasadnienie" is trimmed to "Uzasadnienie".
            DocumentOutlineItem parentItem = null;
            if (Parent.IsNotNull())
            {
                parentItem = Parent.GetDocumentOutlineItem();
            }
            string name = string.Empty;
            if (parentItem.IsNotNull())
            {
                name = parentItem.Name;
            }
            name = name + " Uzasadnienie";
            name = name.Trim();
            return new DocumentOutlineItem() { Level = GetLevel(), Name = name };
        }

        private static bool IsInsideFolder(string basePath, string fileName)
        {
            try
            {
                // The base becomes an absolute path ending in exactly one separator, so "C:\acts"
                // does not match "C:\acts2\x.docx"; an empty base means the current directory.
                string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                    .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                    + System.IO.Path.DirectorySeparatorChar;
                string fullName = System.IO.Path.GetFullPath(fileName);
                // Example: base "C:\acts" with name "..\x.docx" resolves to "C:\x.docx", which
                // does not start with "C:\acts\", so the result is false. Case is ignored.
                return fullName.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // An exception from GetFullPath, such as one caused by invalid path characters,
                // counts as outside the folder.
                return false;
            }
        }

        private void ExecuteStandardHeader()
        {
            Paragraph paragraph = GetParagraph();
            InsertBookmark();
            ParagraphFormat pf = paragraph.ParagraphFormat;
            pf.Alignment = ParagraphAlignment.Center;
            pf.LeftIndent = 0;
            pf.RightIndent = 0;
            pf.FirstLineIndent = 0;
            pf.KeepTogether = false;
            pf.KeepWithNext = false;
            // The header text comes from Unit.GetDescription(). Caps, bold, letter spacing and
            // font come from Format, and scaling is reset to 100%.
            Run run = new Run(Builder.Document, Unit.GetDescription());
            run.Font.AllCaps = Format.IsCaps;
            run.Font.Bold = Format.IsBold;
            run.Font.Scaling = 100;
            run.Font.Spacing = Format.LetterSpacing.ToInt();
            run.Font.Name = Format.HeaderFontFamily;
            run.Font.Size = Format.HeaderFontSize;
            paragraph.Runs.Add(run);
            // The following paragraph has its formatting cleared, so the centring and zero indents
            // set here do not carry into the body.
            Builder.InsertBreak(BreakType.ParagraphBreak);
            Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
        }

        /// <summary>
        /// Wstawia elementy uzasadnienia w formie zalacznika
        /// </summary>
        private void ExecuteHeaderLikeAttachment()
        {
            SetOneColumn(!Format.StartFromNewPage);
            ApplyLikeAttachmentFormatting();
            this.ExecuteJustificationHeader(Builder.CurrentParagraph);
            // The cursor moves to the document end before formatting is cleared and the text
            // columns are restored.
            Builder.MoveToDocumentEnd();
            Builder.ParagraphFormat.ClearFormatting();
            this.SetTextColumns();
        }
      
       /// <summary>
        /// Stosuje formatowanie takie samo jak w przypadku zalacznika
        /// </summary>
        private void ApplyLikeAttachmentFormatting()
        {
            ParagraphFormat pf = Builder.CurrentParagraph.ParagraphFormat;
            applyParagraphFormat(pf);          
        }

        void applyParagraphFormat(ParagraphFormat pf)
        {
            // An alignment value not covered by the four cases leaves the paragraph's existing
            // alignment in place.
            switch (Format.Alignment)
            {
                case TextAlignment.Left:
                    pf.Alignment = ParagraphAlignment.Left;
                    break;
                case TextAlignment.Center:
                    pf.Alignment = ParagraphAlignment.Center;
                    break;
                case TextAlignment.Right:
                    pf.Alignment = ParagraphAlignment.Right;
                    break;
                case TextAlignment.Justify:
                    pf.Alignment = ParagraphAlignment.Justify;
                    break;
            }
            // Indents are stored in centimetres and converted to points; space before, space after
            // and line spacing are passed through without conversion.
            pf.RightIndent = Format.RightIndent.CentimetersToPoints();
            pf.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            pf.SpaceAfter = Format.SpaceAfter;
            pf.SpaceBefore = Format.SpaceBefore;
            pf.LineSpacing = GetLineSpacing(Format.LineSpacing);
        }

        private void SetElementFormatting()
        {
            Format = Builder.Options.Uzasadnienie;
            if (Format.IsNull())
            {
                // Used when the options hold no justification formatting: a centred, bold,
                // all-caps header with expanded letter spacing, in the standard header style.
                Format = new JustificationElementFormatting()
                {
                    Alignment = TextAlignment.Center,
                    IsBold = true,
                    IsCaps = true,
                    LeftIndent = 0,
                    LetterSpacing = LetterSpacingType.Expanded,
                    LikeAttachment = false,
                    RightIndent = 0,
                    StartFromNewPage = false
                };
            }
        }

        /// <summary>
        /// Wstawia naglowek uzasadnienia
        /// </summary>
        private void ExecuteJustificationHeader(Paragraph p)
        {
            // The header text starts with the act type, which takes the category form or the
            // genitive form depending on the annex option UpperFirstLetterLegalActType.
            var number = Builder.LegalActNumber;

            InsertBookmark();
            //Naglowek do aktu
            p.Runs.Add(GetRun("Uzasadnienie do " + (Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName()),
              Format.HeaderFontFamily, Format.HeaderFontSize));
            // For a project with this option set, an existing act number is hidden and the
            // placeholder path below is used instead.
            var emptyNumber = Builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus && Builder.LegalActStatus == LegalActStatus.Project;
            //jesli nie ma numeru aktu lub numer ma byc pusty w projekcie
            if (string.IsNullOrEmpty(number) || emptyNumber)
            {
                //jesli zawsze pokazujemy numer aktu to dodajemy kropki
                if (Builder.Options.LegalActHeader.Number.ShowAlways || emptyNumber)
                {
                    //standardowa pozycja
                    if (Builder.Options.LegalActHeader.Number.NumberPosition != LegalActNumberPosition.BezPoluNumeru)
                    {
                        // With the BezPoluNumeru position, the " Nr " label is left out and only
                        // the placeholder run follows.
                        p.Runs.Add(GetRun(" Nr ", Format.HeaderFontFamily, Format.HeaderFontSize));
                    }
                    //liczba spacji przed nr aktu normalnych
                    if (Builder.Options.LegalActHeader.NumberEmptySpace == EmptySpaceType.NormalneSpacje)
                    {
                        // NumberEmptySpaceCount sets the placeholder length; for example, 5 gives
                        // ".....".
                        p.Runs.Add(GetRun(string.Empty.PadRight(Builder.Options.LegalActHeader.NumberEmptySpaceCount, '.'), Format.HeaderFontFamily, Format.HeaderFontSize));
                    }
                    //liczba spacji przed nr aktu niepodzielnych
                    if (Builder.Options.LegalActHeader.NumberEmptySpace == EmptySpaceType.NiepodzielneSpacje)
                    {
                        // Character 160 is the non-breaking space, so the placeholder cannot be
                        // split across lines.
                        p.Runs.Add(GetRun(string.Empty.PadRight(Builder.Options.LegalActHeader.NumberEmptySpaceCount, Convert.ToChar(160)), Format.HeaderFontFamily, Format.HeaderFontSize));
                    }
                }
            }
            else
            {
                // A real number is written only when it is non-empty and emptyNumber is false.
                p.Runs.Add(GetRun(" Nr " + number, Format.HeaderFontFamily, Format.HeaderFontSize));
            }

           
            //Jezeli jest organ legislacyjny
            var organ = Builder.LegalActLegislativeBodyName;
            if (!string.IsNullOrEmpty(organ))
            {
                // A line break separates the legislative body name from the act line within the
                // same header paragraph.
                Builder.InsertBreak(BreakType.LineBreak);
                p.Runs.Add(GetRun(organ, Format.HeaderFontFamily, Format.HeaderFontSize));
            }

            //dodaj metryczke
            Metryczka.WriteStandardDate(Builder, BreakType.LineBreak, true, Format.HeaderFontFamily, Format.HeaderFontSize);
            Builder.InsertBreak(BreakType.ParagraphBreak);
        }
    }
}
