/*
 * Renders the "organ-poswiadczajacy" element, a legislative body and the persons listed under it,
 * as a borderless table appended at the end of the document. Execute moves to the document end,
 * sets one column, resolves Format from the builder's signature options or DefaultFormatting, and
 * inserts a spacer paragraph after certain preceding elements. In legislator formatting mode
 * InsertEditData writes merge fields, one row per person. Otherwise InsertStandardData writes the
 * body name and each person's function and name as formatted paragraphs inside a single cell.
 * GetRightOrientationLeftIndent supplies indents measured from the middle of the page when the
 * orientation is not 1.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    /// <summary>
    /// Organ poswiadczajacy - Właściwe dla aktów ustawodawczych. Miejsce w strukturze publikatora, analogiczne do elementu PODPIS
    /// </summary>
    [ElementName("organ-poswiadczajacy", TextAlignment.Default)]
    public sealed class OrganPoswiadczajacy : DocumentElement
    {
        public OrganPoswiadczajacy(XElement element, LegalActBuilder builder)
            : base("organ-poswiadczajacy", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // With a null element nothing is written, but the instance is still returned.
            if (Element.IsNotNull())
            {
                // SetElementFormatting must run before either insert method, because
                // InsertStandardData reads Format throughout.
                Builder.MoveToDocumentEnd();
                SetOneColumn(true);
                SetElementFormatting();

                // After any of these previous elements ("tabela", "tabela-word", "podpis",
                // "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem"), an empty paragraph
                // is inserted before the new table starts.
                if (PreviousElementLocalName == "tabela" ||
                    PreviousElementLocalName == "tabela-word" ||
                    PreviousElementLocalName == "podpis" ||
                    PreviousElementLocalName == "kontrasygnata" ||
                    PreviousElementLocalName == "w-porozumieniu" ||
                    PreviousElementLocalName == "zgodnosc-z-oryginalem")
                {
                    Builder.InsertParagraph();
                }
                // Legislator formatting mode writes merge fields instead of literal text and does
                // not use Format.
                if (Builder.IsLegislatorApplyFormatingMode)
                {
                    InsertEditData();
                }
                else
                {
                    InsertStandardData();
                }
            }
            return this;
        }

        /// <summary>
        /// Fallback used when the builder options carry no signature formatting. A new instance is
        /// built on every get, so changing one copy affects no other. LeftIndent and RightIndent
        /// are in centimetres, since they pass through CentimetersToPoints below. Spacing is 2.0 *
        /// 14 = 28.
        /// </summary>
        public static SignatureElementFormatting DefaultFormatting
        {
            get
            {
                return new SignatureElementFormatting
                {
                    InsteadOf = "wz.",
                    LeftIndent = 2.0d,
                    RightIndent = 2.0d,
                    SignatureFunctionBottom = false,
                    SpaceAfter = 2.0d * 14,
                    SpaceBefore = 2.0d * 14,
                    UnderTheAuthorityOf = "z up.",
                    UnderTheAuthorityOfIsBold = false,
                    VisualType = SignatureVisualType.Normal,
                    DotCount = 40,
                    KeepWithNext = true,
                    FirstnameInitialsOnly = false,
                    LegislativeBodyFunctionIsBold = false,
                    InAgreementIsBold = false,
                    InAgreementIsItalic = true,
                    InAgreementText = "W porozumieniu",
                    ProofOfApprovalIsBold = false,
                    ProofOfApprovalIsItalic = true,
                    ProofOfApprovalText = "Za zgodność z oryginałem"
                };
            }
        }

        /// <summary>
        /// Null until Execute calls SetElementFormatting.
        /// </summary>
        public SignatureElementFormatting Format { get; private set; }

        private void SetElementFormatting()
        {
            // The builder options are only read here, never changed; DefaultFormatting replaces a
            // missing value.
            Format = Builder.Options.Podpisy;

            if (Format.IsNull())
            {
                Format = DefaultFormatting;
            }
        }

        /// <summary>
        /// Builds a borderless table whose first row holds the body-name and date merge fields.
        /// Each child element then adds one row, whatever its name, with fields numbered from 1.
        /// For example, the second child gets LEGISLATIVEBODY_2_FIRSTNAME, _LASTNAME, _DEGREE and
        /// _FUNCTION. Every field is followed by a non-breaking space.
        /// </summary>
        private void InsertEditData() {
            int counter = 1;
            this.Builder.StartTable();
            var cell = this.Builder.InsertCell();
            cell.CellFormat.Borders.LineStyle = LineStyle.None;
            
            this.Builder.InsertMergeField("LEGISLATIVEBODY_NAME", Element.Attribute("organ").Value(), false, false);
            this.Builder.Write("\u00A0");
            
            this.Builder.InsertMergeField("LEGISLATIVEBODY_DATE", Element.Attribute("data").Value(), false, false);
            this.Builder.Write("\u00A0");
            // EndRow closes the single-cell row, so the next InsertCell begins a new row.
            this.Builder.EndRow();

            foreach (var el in Element.Elements())
            {
                var prefix = "LEGISLATIVEBODY_"+counter.ToString()+"_";
                cell = this.Builder.InsertCell();
                cell.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;

                this.Builder.InsertMergeField(prefix+"FIRSTNAME", el.Attribute("imie").Value(), false, false);
                this.Builder.Write("\u00A0");

                this.Builder.InsertMergeField(prefix+"LASTNAME", el.Attribute("nazwisko").Value(), false, false);
                this.Builder.Write("\u00A0");

                this.Builder.InsertMergeField(prefix+"DEGREE", el.Attribute("tytul").Value(), false, false);
                this.Builder.Write("\u00A0");

                this.Builder.InsertMergeField(prefix + "FUNCTION", el.Attribute("funkcja").Value(), false, false);
                this.Builder.Write("\u00A0");
                
                this.Builder.EndRow();
                counter++;
            }
            var table = this.Builder.EndTable();
            // AutoFitToWindow stretches the table to the available page width.
            table.AutoFit(AutoFitBehavior.AutoFitToWindow);
            
        }


        /// <summary>
        /// Writes everything into one cell of a one-row table: first the body-name paragraph, then,
        /// for each person, an optional function paragraph and a name paragraph.
        /// </summary>
        private void InsertStandardData()
        {
            /// tabela "niewidoczna" zmienia obramowania wszytskim komorkom pojedynczego wiersza
            Builder.StartTable();
            var cell = Builder.InsertCell();
            cell.CellFormat.Borders.LineStyle = LineStyle.None;

            // This is the initial alignment. It is overwritten only when the "organ" attribute is
            // non-empty. With an empty body name, the person paragraphs keep this center-or-left
            // choice.
            var alignment = Format.LegislativeBodyItemCenterAlign 
                    ? ParagraphAlignment.Center : ParagraphAlignment.Left;
            // The bookmark and body name go into a new paragraph inside the cell; that paragraph
            // stays empty when "organ" is empty.
            var paragraph = Builder.InsertParagraph();
            this.InsertBookmark(GetElementId(this.Element), this.Element.Name.LocalName);

            if (Element.Attribute("organ").Value() != string.Empty)
            {
                var legistlativeBodyText = Element.Attribute("organ").Value().Trim();
                // For example, "X" becomes "X:" when the separator option is on; text already
                // ending in ":" is left unchanged.
                if (Format.AddComaSeparatorInSimpleSignature && !legistlativeBodyText.EndsWith(":"))
                {
                    legistlativeBodyText += ":";
                }

                paragraph.ParagraphFormat.KeepTogether = true;
                paragraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                // 2.0 * 7.0 gives 14 points before and after; line spacing below is 2.0 * 6.0 = 12
                // points.
                paragraph.ParagraphFormat.SpaceBefore = 2.0 * 7.0;
                paragraph.ParagraphFormat.SpaceAfter = 2.0 * 7.0;
                paragraph.ParagraphFormat.FirstLineIndent = 0.0;
                double leftIndent = 0.0;
                // Orientation 1 uses the configured left indent. Any other value starts the text
                // from mid-page through GetRightOrientationLeftIndent.
                if (Format.LegislativeBodyOrientation == 1)
                {
                    leftIndent = Format.LeftIndent.CentimetersToPoints();
                }
                else
                {
                    leftIndent = GetRightOrientationLeftIndent();                    
                }
                paragraph.ParagraphFormat.LeftIndent = leftIndent;
                
                paragraph.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                paragraph.ParagraphFormat.LineSpacing = 2.0 * 6.0;

                // Multi-column pages force left alignment, footnote signature types align right,
                // and all other cases align left. The chosen value is reused for every person
                // paragraph below.
                if (Builder.Options.PageSetup.Columns > 1)
                {
                    alignment = ParagraphAlignment.Left;
                    paragraph.ParagraphFormat.Alignment = alignment;
                }
                else if (Format.VisualType == SignatureVisualType.FootnoteSignature
                    || Format.VisualType == SignatureVisualType.FootnoteSignatureOneLine)
                {
                    alignment = ParagraphAlignment.Right;
                    paragraph.ParagraphFormat.Alignment = alignment;
                }
                else
                {
                    alignment = ParagraphAlignment.Left;
                    paragraph.ParagraphFormat.Alignment = alignment;
                }

                var run = new Run(Builder.Document, legistlativeBodyText);
                if (Builder.IsLegislatorApplyFormatingMode)
                {
                    run.Font.Bold = false;
                }
                else
                {
                    run.Font.Bold = Format.LegislativeBodyFunctionIsBold;
                }
                paragraph.Runs.Add(run);
            }

            // The children are copied to an array so the previous person's function can be looked
            // up by index.
            var elements = Element.Elements().ToArray();
            for (var i = 0; i < elements.Length; i++)
            {
                var osoba = elements[i];
                var funkcja = osoba.Attribute("funkcja").Value();
                Paragraph p = null;

                if (Format.ShowLegislativeBodyFunctions)
                {
                    // The function text is written visibly only when it is non-empty and differs
                    // from the previous person's. For example, three consecutive persons with the
                    // same function show it once, above the first.
                    var addNewParagraph = funkcja != string.Empty;
                    if (addNewParagraph && i > 0)
                    {
                        var prevPersonFunction = elements[i - 1].Attribute("funkcja").Value();
                        if (prevPersonFunction == funkcja) addNewParagraph = false;
                    }
                    // While functions are shown, a paragraph is inserted for every person, even
                    // one whose function is empty or repeated.
                    p = Builder.InsertParagraph();
                    if (addNewParagraph)
                    {
                        p.ParagraphFormat.KeepTogether = true;
                        p.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                        p.ParagraphFormat.SpaceBefore = Format.LegislativeBodyItemSpaceBefore;
                        p.ParagraphFormat.SpaceAfter = Format.LegislativeBodyItemSpaceAfter;
                        p.ParagraphFormat.FirstLineIndent = 0.0;

                        double personLeftIndent = 0.0;
                        if (Format.LegislativeBodyOrientation == 1)
                        {
                            // Person lines sit 0.5 cm further in than the body name; for example,
                            // LeftIndent 2.0 gives 2.5 cm, converted to points.
                            personLeftIndent = (Format.LeftIndent + 0.5).CentimetersToPoints();                            
                        }
                        else
                        {
                            personLeftIndent = Convert.ToDouble(GetRightOrientationLeftIndent(0.5));
                        }
                        
                        p.ParagraphFormat.LeftIndent = personLeftIndent;
                        p.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                        p.ParagraphFormat.LineSpacing = 2.0 * 6.0;
                        p.ParagraphFormat.Alignment = alignment;

                        // A nested "funkcja" element is rendered through ExecuteElement with its
                        // own formatting; without one, the plain attribute text is used.
                        var funkcjaElement = osoba.VELVENEX_GetElement("funkcja");

                        if (funkcjaElement.IsNotNull())
                        {
                            ExecuteElement(funkcjaElement);
                            // After rendering, a trailing run that is only a non-breaking space
                            // becomes ":"; any other trailing run gets a separate ":" run
                            // appended.
                            if (p.LastChild is Run && Format.AddComaSeparatorInSimpleSignature)
                                if ((p.LastChild as Run).Text == "\u00A0")
                                    (p.LastChild as Run).Text = ":";
                                else p.Runs.Add(new Run(Builder.Document, ":"));
                        }
                        else
                        {
                            if (Format.AddComaSeparatorInSimpleSignature && !funkcja.EndsWith(":"))
                            {
                                funkcja += ":";
                            }
                            p.Runs.Add(new Run(Builder.Document, funkcja));
                        }
                    }
                    else
                    {
                        // An empty or repeated function is still written, but in white, so the
                        // line is occupied while the text stays invisible.
                        var run = new Run(Builder.Document, funkcja) { Font = { Color = Color.White } };
                        p.Runs.Add(run);
                    }
                }

                // Joins tytul, imie and nazwisko with non-breaking spaces. For example, "T", "Ab"
                // and "Z" give "T Ab Z", or "T A. Z" when FirstnameInitialsOnly is set. Empty
                // attributes are skipped.
                var fromattedDegree = string.Empty;
                if (osoba.Attribute("tytul").Value() != string.Empty)
                {
                    fromattedDegree += osoba.Attribute("tytul").Value().Trim() + "\u00a0";
                }
                if (osoba.Attribute("imie").Value() != string.Empty)
                {
                    if (Format.FirstnameInitialsOnly)
                    {                        
                        // Keeps only the first character of imie, upper-cased and followed by a
                        // period.
                        fromattedDegree += osoba.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00a0";
                    }
                    else
                    {
                        fromattedDegree += osoba.Attribute("imie").Value() + "\u00a0";
                    }
                }

                if (osoba.Attribute("nazwisko").Value() != string.Empty)
                {
                    fromattedDegree += osoba.Attribute("nazwisko").Value().Trim();
                }

                if (!string.IsNullOrEmpty(fromattedDegree))
                {
                    // The name joins the function paragraph when one exists, unless center
                    // alignment asks for a paragraph of its own. When functions are not shown, p
                    // is null and a new paragraph is created.
                    if (p.IsNull() || Format.LegislativeBodyItemCenterAlign)
                    {
                        p = Builder.InsertParagraph();
                    }

                    p.ParagraphFormat.KeepTogether = true;
                    p.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                    p.ParagraphFormat.SpaceBefore = Format.LegislativeBodyItemSpaceBefore;
                    p.ParagraphFormat.SpaceAfter = Format.LegislativeBodyItemSpaceAfter;
                    p.ParagraphFormat.FirstLineIndent = 0.0;

                    double personLeftIndent = 0.0;
                    if (Format.LegislativeBodyOrientation == 1)
                    {
                        personLeftIndent = (Format.LeftIndent + 0.5).CentimetersToPoints();
                    }
                    else
                    {
                        personLeftIndent = Convert.ToDouble(GetRightOrientationLeftIndent(0.5));
                    }

                    p.ParagraphFormat.LeftIndent = personLeftIndent;
                    p.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                    p.ParagraphFormat.LineSpacing = 2.0 * 6.0;
                    p.ParagraphFormat.Alignment = alignment;

                    // With a non-empty function, the name gets a leading non-breaking space,
                    // whether or not it shares the function's paragraph.
                    if (funkcja != string.Empty)
                    {
                        fromattedDegree = "\u00a0" + fromattedDegree;
                    }

                    var run = new Run(Builder.Document, fromattedDegree);
                    run.Font.Italic = Format.LegislativeBodyItemIsItalic;
                    if (Builder.IsLegislatorApplyFormatingMode)
                    {
                        run.Font.Bold = false;
                    }
                    else
                    {
                        run.Font.Bold = Format.LegislativeBodyItemIsBold;
                    }
                    p.Runs.Add(run);
                }
            }

            // The single row is closed only after all persons are written, and the table is then
            // fitted to the page width.
            Builder.EndRow();
            var table1 = Builder.EndTable();
            table1.AutoFit(AutoFitBehavior.AutoFitToWindow);
        }

        /// <summary>
        /// Returns half the page width minus the left margin, in points, plus "add" centimetres
        /// when it is positive. For example, a 595-point page with a 2.5 cm margin (about 70.9 pt)
        /// gives 297.5 - 70.9 = 226.6 points. Passing add 0.5 adds about 14.2 more.
        /// </summary>
        private double GetRightOrientationLeftIndent(double add = 0.0)
        {
            double pageWidth = Builder.CurrentSection.PageSetup.PageWidth/2.0;                        
            pageWidth -= Builder.Options.PageSetup.Margins.Left.CentimetersToPoints();
            if (add > 0.0)
            {
                pageWidth += add.CentimetersToPoints();
            }
            return pageWidth;                    
        }
    }
}
