/*
 * Renders one attachment element of a legal-act XML into the Aspose.Words document held by the
 * builder. An attachment that names an existing file under the builder's base folder is merged
 * from that file, and only its nested attachments are then processed. Any other attachment gets an
 * optional paragraph break, its formatting, a header and title, then its remaining children and
 * comparative formatting. The header comes from one of several strategies: magic formatting mode,
 * an automatic ministry header, the element's own name and target-act children, a title only, or a
 * standard generated header. Helpers build the document-number text, the attachment number, custom
 * A2 page sizes and a leading marker used in comparison views.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.RootElements.Common;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LegalActType = CommonShared.Enumerations.LegalActType;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	/// <summary>
	/// Element handler for "zalacznik" nodes; Execute drives all the other members, and
	/// GetElementFormatting must run before ExecuteHeader because the header reads Format.
	/// </summary>
	[ElementName("zalacznik")]
    public sealed class Zalacznik : AttachementBase
    {
        /// <summary>
        /// Null until GetElementFormatting runs; it then holds either the builder's attachment
        /// options or a set of left-aligned defaults.
        /// </summary>
        public AttachmentElementFormatting Format { get; private set; }

        private readonly HeaderFormatingService headerFormatingService = new HeaderFormatingService();
        /// <summary>
        /// Created lazily on the first ExecuteTitle call, because its constructor takes this
        /// instance.
        /// </summary>
        private AttachmentTitleGenerator titleGenerator;
        /// <summary>
        /// Built in the constructor from the builder and used only for the standard header branch
        /// of ExecuteHeader.
        /// </summary>
        private AttachmentHeaderGenerator headerGenerator;

        public Zalacznik(XElement element, LegalActBuilder builder)
			: base("zalacznik", element, builder)
		{
            headerGenerator = new AttachmentHeaderGenerator(builder);
        }

		public override DocumentElement Execute()
        {
            // A null element produces no output, and the method still returns this.
            if (Element.IsNotNull())
            {
                InsertDocumentStructureBookmark();
				XElement nextElement;
                // The file-merge path is taken only outside legislator formatting mode, outside
                // template export, when a "nazwa" attribute is present and there is no
                // "tresc-przypisow" child.
                if (!Builder.IsLegislatorApplyFormatingMode &&
					Builder.ExportFormat != ExportSaveFormat.Template &&
					Element.Attribute("nazwa").IsNotNull() &&
                    Element.GetChildElement("tresc-przypisow").IsNull())
                {
                    // Zalacznik, ktory rozciaga strone sam powinien definiowac miejsce wstawiania na koncu dokumentu podstawowego. 
                    // Stad wstawiamy go jak leci
					var path = Element.Attribute("nazwa").Value;
					// The attribute value is treated as a path relative to the builder's base
					// folder; an absolute value makes Path.Combine return that value unchanged,
					// and IsInsideFolder then decides whether it is used.
					var pathToCheck = Path.Combine(Builder.BasePath, path);
                    // The file is merged only if it resolves under the base folder and exists with
                    // content; otherwise the attachment falls through to normal rendering.
                    if (IsInsideFolder(Builder.BasePath, pathToCheck) && pathToCheck.FileExistsAndIsNotEmpty())
                    {
						// The merged document brings its own content, so header, title and macros
						// are skipped; only a nested "zalaczniki" child is still executed before
						// returning.
						Wyspa.RepairDocxAndAppedToCurrentDocument(pathToCheck, Builder);
                        XElement content = Element.GetChildElement("zalaczniki");
						if (content.IsNotNull()) {
							ExecuteElement(content);
						}
                        return this;
                    }
                }

                ExecuteMacros();

                nextElement = RealPreviousElement;
                // When the preceding element is a table, a Word table or a signatures block, no
                // paragraph break is added; otherwise one is added unless the whole output is a
                // single attachment file.
                if (nextElement.IsNotNull() &&
                    (nextElement.Name.LocalName == "tabela" || nextElement.Name.LocalName == "tabela-word" || nextElement.Name.LocalName == "podpisy"))
                {
                    // nie wstawiaj podzialu przed zalacznikiem jesli jest po tabeli lub podpisach
                }
                else
                {
                    if (!Builder.IsSingleAttachmentFile)
                        Builder.InsertBreak(BreakType.ParagraphBreak);
                }

                // Must come before ExecuteHeader, which reads Format.StartFromNewPage and header
                // font settings.
                GetElementFormatting();

                ExecuteHeader();

				SetTextColumns();
                // Runs after the header and title are written and after SetTextColumns.
                ExecuteElements(new[] { "tytul", "nazwa", "do-aktu", "tekst-zalaczniki" });

                SetComparativeFormatting();
            }
            return this;
        }

        /// <summary>
        /// Normalises both paths with GetFullPath so ".." segments are resolved, then checks for a
        /// prefix match that ignores case.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string candidate)
        {
            // A null or empty base path is treated as the current working directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                // A trailing separator is required so that a base of "C:\acts" produces the prefix
                // "C:\acts\", which accepts "C:\acts\zal\a.docx" but rejects "C:\acts2\a.docx".
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(candidate);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the attachment's "wyspa" child has a "typ" equal to the lowercase enum name
        /// and its "w-tresci" flag does not convert to true. The check reads Element, not the xml
        /// argument.
        /// </summary>
        private bool IsContainIslandOfType(XElement xml, IslandTypeValues type)
        {
            XElement wyspa = Element.GetChildElement("wyspa");
            if (wyspa.IsNotNull())
            {
                string typAttribute = wyspa.Attribute("typ").Value();
                bool isTrescWiersza = wyspa.Attribute("w-tresci").Value().ToBool();

                if (typAttribute == type.ToString().ToLower() &&
                    !isTrescWiersza)
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Returns the "nr" attribute of the "wyspa" child, or an empty string when there is no
		/// such child.
		/// </summary>
		private string GetChildElementNumber()
        {
			if (Element.GetChildElement("wyspa").IsNotNull())
			{
				string attributeValue = Element.GetChildElement("wyspa").Attribute("nr").Value();
				return attributeValue;

			}
			return string.Empty;
        }

        private void ExecuteHeader()
        {
            // Attachments whose island is a whole document or a template get no section break,
            // paper size, bookmark, header or title.
            if (IsContainIslandOfType(Element, IslandTypeValues.Dokument) ||
                IsContainIslandOfType(Element, IslandTypeValues.Wzor))
            {
                return;
            }

            // A new section is started only when the format asks for a new page, outside
            // legislator formatting mode and outside single-attachment output.
            if (!Builder.IsLegislatorApplyFormatingMode && Format.StartFromNewPage && !Builder.IsSingleAttachmentFile)
            {

                try
                {
                    InsertSectionBreak();
                }
                catch (InvalidOperationException)
                {
                    try
                    {
                        Builder.MoveToDocumentEnd();

                        InsertSectionBreak();
                    }
                    catch (Exception exc)
                    {
                        Utils.WriteException(new Exception("Nie udało się wstawić podziału strony w załączniku!", exc));
                    }
                }

                if (Builder.Options.Footer.RestartPageNumberingForAttachments)
                {
                    // The merge field is inserted empty; it only marks the spot where page
                    // numbering should restart.
                    Builder.InsertField(@"MERGEFIELD RestartPageNumbering \* MERGEFORMAT", string.Empty);
                }
            }

            SetPaperSize();
            SetOneColumn(!Format.StartFromNewPage);

            InsertBookmark();
            // The paragraph under the cursor at this point becomes StartParagraph; its
            // ParagraphFormat is passed to every title call below.
            StartParagraph = Builder.CurrentParagraph;
            ParagraphFormat format = StartParagraph.ParagraphFormat;
            Builder.ParagraphFormat.ClearFormatting();

            SetDifferentFont(Format.HeaderFontFamily, Format.HeaderFontSize);

            var attachmentPageOrientation = GetAttachmentPageOrientation();
            headerFormatingService.SetHeaderFormatting(format, Builder, Element);

            // The header branches are exclusive and are checked in this order. Each one that
            // writes a header ends by calling ExecuteTitle, so the title always follows the header
            // text.
            if (Builder.IsMagicApplyFormatingMode)
            {
                ExecuteMagicHeader();
                ExecuteTitle(format);
            }
            else if (!Builder.IsLegislatorApplyFormatingMode &&
                Builder.Options.Zalacznik.MinistryAutoHeader)
            {
                ExecuteMinistryAutoHeader(StartParagraph);
                ExecuteTitle(format);
            }
            else if (Element.VELVENEX_HasElement("nazwa") || Element.VELVENEX_HasElement("do-aktu"))
            {
                // The children are rendered in a fixed order: tekst-zalaczniki, then nazwa, then
                // do-aktu, whatever their order in the XML.
                if (Element.VELVENEX_HasElement("tekst-zalaczniki"))
                    ExecuteElement(Element.VELVENEX_GetElement("tekst-zalaczniki"));
                if (Element.VELVENEX_HasElement("nazwa"))
                    ExecuteElement(Element.VELVENEX_GetElement("nazwa"));
                if (Element.VELVENEX_HasElement("do-aktu"))
                    ExecuteElement(Element.VELVENEX_GetElement("do-aktu"));

                ExecuteTitle(format);
            }
            else if (Element.Attribute("naglowek").IsNotNull() && Element.Attribute("naglowek").Value() == HeaderAttribute.GetValue(BooleanValues.False))
            {
                //brak
                ExecuteTitle(format);
            }
            else
            {
                if (!IsContainIslandOfType(Element, IslandTypeValues.Wzor))
                {
                    var attachmentModel = GetAttachmentModel();
                    headerGenerator.ExecuteStandardHeader(StartParagraph, attachmentModel);
                    ExecuteTitle(format);
                }
            }

            SetOneColumn(false);
        }

        /// <summary>
        /// Reads the "rozmiar-papieru" attribute and compares it with the PaperKind enum names. A
        /// missing or empty value, or a name other than A4, A3 or A2, leaves the section's page
        /// size unchanged.
        /// </summary>
        private void SetPaperSize()
        {
            string paperType = Element.Attribute("rozmiar-papieru").Value();
            if (paperType != string.Empty)
            {
                if (paperType == PaperKind.A4.ToString())
                {
                    Builder.CurrentSection.PageSetup.PaperSize = Aspose.Words.PaperSize.A4;
                }
                else if (paperType == PaperKind.A3.ToString())
                {
                    Builder.CurrentSection.PageSetup.PaperSize = Aspose.Words.PaperSize.A3;
                }
                else if (paperType == PaperKind.A2.ToString())
                {
                    // A2 is not set through a built-in size; the width and height are given
                    // explicitly as a Custom page size.
                    PaperKind kind = paperType.GetEnumByName<PaperKind>();
                    XElement pageBreak = Element.GetAnyElement("podzial-strony");
                    int orientation = Builder.CurrentSection.PageSetup.Orientation.ToInt();
                    // Orientation defaults to the current section's; a "podzial-strony" element
                    // found by GetAnyElement can override it.
                    var paperSize = A2PaperSize.Get(orientation == (int)Orientation.Landscape);
                    if (pageBreak.IsNotNull())
                    {
                        string orientationAtt = pageBreak.Attribute("orientacja").Value();
                        // An empty "orientacja" keeps the section orientation; "pozioma" selects
                        // landscape, and any other non-empty value selects portrait.
                        int orientationValue = string.IsNullOrEmpty(orientationAtt) ? orientation :
                            orientationAtt == "pozioma" ? (int)Orientation.Landscape : (int)Orientation.Portrait;
                        paperSize = A2PaperSize.Get(orientationValue == (int)Orientation.Landscape);
                    }

                    Builder.CurrentSection.PageSetup.PaperSize = Aspose.Words.PaperSize.Custom;
                    Builder.CurrentSection.PageSetup.PageWidth = paperSize.Width;
                    Builder.CurrentSection.PageSetup.PageHeight = paperSize.Height;     
                }
            }
        }

        public void ExecuteTitle(ParagraphFormat paragraphFormat)
        {
            // Does nothing unless the attachment has a "tytul" child. Otherwise the generator gets
            // ExecuteElement as a callback, together with the page orientation and Format.
            if (titleGenerator.IsNull()) titleGenerator = new AttachmentTitleGenerator(this);

            if (Element.VELVENEX_HasElement("tytul"))
            {
                var xtitle = Element.VELVENEX_GetElement("tytul");
                titleGenerator.ExecuteTitle(paragraphFormat, xtitle, ExecuteElement, GetAttachmentPageOrientation(), Format);
            }
        }

        /// <summary>
        /// Collects the values the standard header generator needs. The number fields come from
        /// GetAttachmentNumber and GetDocumentNumber.
        /// </summary>
        public AttachmentDataModel GetAttachmentModel()
        {
            var model = new AttachmentDataModel();

            // Number and date are blanked only when the option asks for it and the act is still in
            // Project status.
            var hideProjectFields = Builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus &&
                                           Builder.LegalActStatus == LegalActStatus.Project;

            var optionsNumber = Builder.Options.LegalActHeader;
            string number = Builder.LegalActNumber;

            model.AttachmentNummer = GetAttachmentNumber();
            model.DocumentNumber = GetDocumentNumber(number, hideProjectFields, optionsNumber);
            model.LegalActLegislativeBodyName = Builder.LegalActLegislativeBodyName;
            model.LegalActTypeGenetive = Builder.LegalActType.GetAmendmentGenitiveName();
            model.status = Status;
            model.isHistirical = IsHistorical;
            model.HasAmendmentFootnote = HasAmendmentFootnote;

            return model;
        }

        /// <summary>
        /// Builds the document-number text. A known number outside the blanking case gives " Nr 12"
        /// for number "12". A missing number, or the blanking case, gives an empty string unless
        /// ShowAlways or blanking applies. If the number position is not Left, the result is " Nr
        /// ". If it is Left, the result is a run of NumberEmptySpaceCount dots or no-break spaces;
        /// for example a count of 5 with Dot gives ".....".
        /// </summary>
        private string GetDocumentNumber(string number, bool isProjectEmpty, LegalActHeaderOptions optionsHeader)
        {
            if (string.IsNullOrEmpty(number) || isProjectEmpty)
            {
                if (optionsHeader.Number.ShowAlways || isProjectEmpty)
                {
                    if (optionsHeader.Number.NumberPosition != LegalActNumberPosition.Left)
                    {
                        return " Nr ";
                    }
                    else
                    {
                        if (optionsHeader.NumberEmptySpace == EmptySpaceType.Dot)
                            return string.Empty.PadRight(optionsHeader.NumberEmptySpaceCount, '.');
                        else if (optionsHeader.NumberEmptySpace == EmptySpaceType.Space)
                            return string.Empty.PadRight(optionsHeader.NumberEmptySpaceCount, '\u00A0');
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return " Nr " + number;
            }
            // Reached when the position is Left and the empty-space type is neither Dot nor Space.
            return string.Empty;
        }

        /// <summary>
        /// Starts from the element's own number and replaces it with the template island's "nr" for
        /// a template attachment. The number is cleared when the parent holds exactly one child
        /// element or when the redaction settings report a single attachment. This way a lone
        /// attachment is not numbered.
        /// </summary>
        private string GetAttachmentNumber()
        {
            string nr = ElementNumber;
			if (IsContainIslandOfType(Element, IslandTypeValues.Wzor))
            {
				nr = GetChildElementNumber();
            }

            if (Element.Parent.IsNotNull() && Element.Parent.Elements().Count() == 1)
            {
                nr = string.Empty;
            }

            if (Builder.RedactionSettings != null && Builder.RedactionSettings.HaseOnlyOneAttachment)
            {
                nr = string.Empty;
            }

            return nr;
        }
		
        /// <summary>
        /// Handles magic formatting mode. A "do-aktu" child is copied node by node: "nl" elements
        /// become paragraph breaks, other elements are executed and text nodes are written as they
        /// are. Without that child, a true "naglowek" attribute produces a generated header. The
        /// boolean result tells whether anything was written.
        /// </summary>
        private bool ExecuteMagicHeader()
        {
            if (Element.HasElement("do-aktu"))
            {
                XElement doAktu = Element.GetChildElement("do-aktu");
                foreach (XNode node in doAktu.Nodes())
                {
                    if (node is XElement && (node as XElement).Name.LocalName == "nl")
                    {
                        Builder.InsertBreak(BreakType.ParagraphBreak);
                    }
                    else if (node is XElement)
                    {
                        ExecuteElement(node as XElement);
                    }
                    else if (node is XText)
                    {
                        Builder.Write((node as XText).Value);
                    }
                }
                return true;
            }
            else if (Element.Attribute("naglowek").IsNotNull() && Element.Attribute("naglowek").Value == HeaderAttribute.GetValue(true))
            {
                Builder.Write("Załącznik");
                if (ElementNumber.IsNotNullOrEmpty())
                    Builder.Write(" nr " + ElementNumber);

                Builder.InsertBreak(BreakType.ParagraphBreak);

                // The target-act lines are written only when the builder's metadata has a mark. A
                // missing number or date is replaced by a dotted placeholder only when the
                // matching ShowAlways option is on.
                if (Builder.Metadata.IsNotNull() && Builder.Metadata.Mark.IsNotNull())
                {
                    Builder.Write("do " + (Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName()));

                    if (Builder.Metadata.Mark.Number.IsNotNullOrEmpty())
                        Builder.Write(" nr " + Builder.Metadata.Mark.Number);
                    else if (Builder.Options.LegalActHeader.Number.ShowAlways)
                        Builder.Write(" nr ……………..");

                    Builder.InsertBreak(BreakType.ParagraphBreak);

                    // DateTime.MinValue stands for an unset date in the mark.
                    if (Builder.Metadata.Mark.Date != DateTime.MinValue)
                    {
                        Builder.Write(Builder.Metadata.Mark.Date.GetDateName("z dnia"));
                    }
                    else if (Builder.Options.LegalActHeader.Date.ShowAlways)
                    {
                        Builder.Write("z dnia ………………….. r.");
                    }

                    Builder.InsertBreak(BreakType.ParagraphBreak);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds one to startLevel for each enclosing "zalacznik" found through FindParentElement,
        /// moving upward recursively. For example, an attachment nested two deep returns startLevel
        /// + 2.
        /// </summary>
        private int getLevel(int startLevel)
        {
            DocumentElement parent = this.FindParentElement("zalacznik");
            if (parent.IsNull()) return startLevel;
            startLevel++;
            return (parent as Zalacznik).getLevel(startLevel);
        }

        /// <summary>
        /// Writes the ministry-style header directly into paragraph p as runs. A heading line is
        /// written only for the sole attachment or for the first one. A separate right-aligned bold
        /// "Załącznik nr" paragraph follows unless this is the sole attachment.
        /// </summary>
        private void ExecuteMinistryAutoHeader(Paragraph p)
        {
            if (Builder.IsLegislatorApplyFormatingMode) return;
            string text = string.Empty;
            string number = Builder.LegalActNumber;
            string nr = this.ElementNumber;

            bool hideProjectFields = Builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus &&
                                           Builder.LegalActStatus == LegalActStatus.Project;
            bool one = false;
            bool first=false;
            // A font size option of zero means it is unset, so the act's general font size is used
            // instead.
            int fontSize = Builder.Options.Zalacznik.MinistryAutoHeaderFontSize != default(int) ?
                Builder.Options.Zalacznik.MinistryAutoHeaderFontSize : (int)Builder.Options.LegalActFormatting.FontSize;

            XElement root = this.Element.Parent;

            // Obsługa wzorów
            if (this.Element.Parent.IsNull() && Builder.MainDocumentXml.IsNotNull())
            {
                var xel = Builder.MainDocumentXml.Clone().Descendants(this.Element.Name).Where(x => x.Attribute("id").Value() == this.ElementId).FirstOrDefault();
                if (xel.IsNotNull())
                {
                    this.Element = xel.RemoveElements(false, "zalaczniki");
                }
            }
            root = this.Element.Parent;
            // When the main document XML is present, its top-level "zalaczniki" element replaces
            // the parent as the scope for counting and for the first-attachment test.
            if (Builder.MainDocumentXml.IsNotNull())
            {
                root = Builder.MainDocumentXml.Element(NamespaceHelper.N("zalaczniki"));
            }
            if (root.IsNotNull())
            {
                // Both regular and binary attachments are counted among all descendants. A count
                // of exactly one marks this attachment as the sole one and clears its number.
                if(root.Descendants().Where(x =>x.Name.LocalName=="zalacznik"||x.Name.LocalName == "zalacznik_bin").Count() == 1)
                {
                    nr = string.Empty;
                    one = true;
                }
                // "First" means the id of this element equals the id of the first child element of
                // the scope.
                if(root.FirstElement().VELVENEX_GetAttributeValue("id") == this.Element.VELVENEX_GetAttributeValue("id"))
                {
                    first = true;
                }
            }
            if (one)
            {
                // The sole attachment gets the singular heading, and the first of several gets the
                // plural one. Any other attachment gets no heading line, only its own number
                // paragraph.
                text = "Załącznik do " + (Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName());
            }
            else
            {
                if (first == true)
                {
                    text = "Załączniki do " + (Builder.Options.Zalacznik.UpperFirstLetterLegalActType ? Builder.LegalActType.GetCategory() : Builder.LegalActType.GetGenitiveName());
                }
            }
            // The comparison marker, when one applies, is added before any heading text, so it
            // leads the paragraph.
            addStartComparativeChar(p);
            if (text.IsNotNullOrEmpty())
            {
                p.Runs.Add(new Run(Builder.Document, text).SetFontSize(fontSize));
                string nrTa = GetDocumentNumber(number, hideProjectFields, Builder.Options.LegalActHeader);
                if (!string.IsNullOrEmpty(nrTa))
                {
                    p.Runs.Add(new Run(Builder.Document, nrTa).SetFontSize(fontSize));
                }

                string title = Builder.LegalActLegislativeBodyName;

                // dodaj pole ministerstwa
                if (string.IsNullOrEmpty(title) == false)
                {
                    // The legislative body name goes on a new line after the act number, and the
                    // standard date line is written after it.
                    Builder.InsertBreak(BreakType.LineBreak);
                    p.Runs.Add(new Run(Builder.Document, title).SetFontSize(fontSize));
                }
                Metryczka.WriteStandardDate(Builder, BreakType.LineBreak, true, null, 0);
            }

            if (!one)
            {
                Paragraph zal = Builder.InsertParagraph();
                zal.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
                string tre = "Załącznik nr " + nr;
                // For an attachment nested inside another "zalacznik" that has a "nr", the parent
                // reference is appended; for example nr 2 inside nr 3 gives "Załącznik nr 2 do
                // Załącznika nr 3".
                if (this.Element.Parent.IsNotNull())
                {
                    XElement bb = this.Element.Parent.GetParent("zalacznik");
                    if (bb.IsNotNull() && bb.VELVENEX_GetAttributeValue("nr").IsNotNullOrEmpty())
                    {
                        tre += " do Załącznika nr " + bb.VELVENEX_GetAttributeValue("nr");
                    }
                }

                Run run = new Run(Builder.Document, tre).SetFontSize(fontSize);
                run.Font.Bold = true;
                zal.Runs.Add(run);
            }

        }

        /// <summary>
        /// Prefixes the header with a marker only in the table-of-changes and side-by-side views. A
        /// historical attachment that was changed or deleted gets "[", while one that was added
        /// gets nothing. A current attachment that has an amendment footnote gets "&lt;". The
        /// marker is followed by a space.
        /// </summary>
        private void addStartComparativeChar(Paragraph p)
        {
            string nr = string.Empty;
            if (Builder.ViewType == SuteViewType.TableOfChanged || Builder.ViewType == SuteViewType.Side)
            {
                if (this.IsHistorical)
                {
                    switch (this.Status)
                    {
                        case AmendmentStatus.Add:
                            break;
                        case AmendmentStatus.Change:
                            nr = "[";
                            break;
                        case AmendmentStatus.Delete:
                            nr = "[";
                            break;
                    }
                }
                else
                {
                    if (this.HasAmendmentFootnote)
                    {
                        nr = "<";
                    }
                }
            }

            if (nr.IsNotNullOrEmpty())
            {
                p.Runs.Add(new Run(Builder.Document) { Text = nr + " " });
            }
        }

        /// <summary>
        /// Takes the attachment formatting from the builder options. When those are absent, it
        /// falls back to defaults that start on a new page with an 8-point-style left indent value
        /// of 8 and no spacing.
        /// </summary>
        public AttachmentElementFormatting GetElementFormatting()
        {
            Format  = Builder.Options.Zalacznik;
            if (Format.IsNull())
	        {
		        Format = new AttachmentElementFormatting
                {
                    Alignment = TextAlignment.Left,
                    LeftIndent = 8,
                    RightIndent = 0,
                    StartFromNewPage = true,
                    SpaceAfter = 0,
                    SpaceBefore = 0,
                    LineSpacing = LineSpacingValue.Auto
                };
	        }
	        return Format;
        }

        /// <summary>
        /// Returns true when x's "id" attribute equals this element's id.
        /// </summary>
        private bool cd(XElement x)
        {
            return x.Attribute("id").Value() == this.ElementId;
        }
    }


    /// <summary>
    /// Supplies width and height for an A2 page in the units Aspose.Words uses for PageWidth and
    /// PageHeight.
    /// </summary>
    class A2PaperSize
    {

        public double Width { get; private set; }
        public double Height { get; private set; }

        /// <summary>
        /// Landscape swaps the two values, so width is the larger dimension in landscape and the
        /// smaller one in portrait.
        /// </summary>
        public static A2PaperSize Get(bool landscape)
        {
            return new A2PaperSize()
            {
                Height = landscape ? 1188 : 1684,
                Width = landscape ? 1684 : 1188
            };
        }
    }
}
