/*
 * Renders one redaction unit of the legal-act XML into the Aspose.Words document through the
 * shared LegalActBuilder. Execute runs a fixed sequence: formatting, the start paragraph,
 * formatting again after clearing the builder, bookmarks, the unit number, an optional editorial
 * title, child nodes, comparative formatting and, for amended or historical units, a legal-basis
 * footer. GetNumber builds the number as runs or as one boxed paragraph, adding historical or
 * amendment markers, superscript indices and tracking-change colours. ExecuteNumber places those
 * nodes inside or before a reference paragraph. Outline entries are named and leveled by asking
 * parent elements for their own entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using System.Security.Permissions;

namespace VELVENEX.Export.DocumentElements
{
    /// <summary>
    /// Zeksportowana jednostka redakcyjna XML
    /// </summary>
    public abstract class RedactionElement : BlockElement
    {
        /// <summary>
        /// Myślnik
        /// </summary>
        protected const string DASH = "-";

        /// <summary>
        /// Rozszerza <see cref="ElementFormatting"/> tylko wtedy gdy dziedzicz po elemnecie redaakcyjnym
        /// </summary>
        public override ElementFormatting Format { get; protected set; }

        /// <summary>
        /// Domyślne formatowanie.
        /// </summary>
        public abstract RedactionElementFormatting DefaultFormatting { get; }

        /// <summary>
        /// Formatowanie elementu
        /// </summary>
        public RedactionElementFormatting RedactionElementFormat
        {
            get
            {
                // Returns null when Format holds a plain ElementFormatting, so members that read
                // NrPosition, NrPrefix and similar values through it rely on a redaction
                // formatting having been assigned, for example by ApplyElementFormatting.
                return this.Format as RedactionElementFormatting;
            }
        }

        /// <summary>
        /// Pozycja numeru elementu nadrzędnego.
        /// </summary>
        public NumberPosition ParentNumberPosition
        {
            get
            {
                // Without a parent redaction element, the parent's number is treated as inline.
                if (this.ParentRedactionElement.IsNotNull())
                {
                    return this.ParentRedactionElement.RedactionElementFormat.NrPosition;
                }

                return NumberPosition.inline;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="elementName">Nazwa elementu</param>
        /// <param name="builder">Referencja do klasy tworzącej dokument wyjściowy</param>
        /// <param name="element">Element</param>
        public RedactionElement (string elementName, XElement element,
            LegalActBuilder builder) :
            base(elementName, element, builder)
        {
        }

        /// <summary>
        /// Uruchomienie eksportu
        /// </summary>
        public override DocumentElement Execute ()
        {
            // With no source XML element nothing is rendered, but the element is still returned to
            // the caller.
            if (Element.IsNotNull())
            {
                // Formatting is resolved once before the start paragraph is obtained and once more
                // after the builder's paragraph format is cleared. The second pass is what leaves
                // the unit's own formatting on the builder for the number, title and child nodes
                // written next.
                this.SetElementFormatting(false);
                this.StartParagraph = this.GetParagraph();
                // If no start paragraph is obtained, the whole unit is skipped, including its
                // number and children.
                if (this.StartParagraph.IsNotNull())
                {
                    this.Builder.ParagraphFormat.ClearFormatting();
                    this.SetElementFormatting(true);
                    this.InsertDocumentStructureBookmark();
                    // Dispatches to the subclass's one-argument ExecuteNumber, which places the
                    // number relative to this start paragraph.
                    this.ExecuteNumber(this.StartParagraph);
                    this.InsertBookmark();
                    this.InsertTitle();
                    this.ExecuteNodes();
                    this.SetComparativeFormatting();
                    // The builder font is reset to black and non-italic here.
                    // AddHistoricalParagraphFooter pushes and pops the font around its own
                    // settings, so this reset state is what remains for the content written
                    // afterwards.
                    if (this.HasAmendmentFootnote || this.IsHistorical)
                    {
                        this.Builder.Font.Color = System.Drawing.Color.Black;
                        this.Builder.Font.Italic = false;
                        this.AddHistoricalParagraphFooter();
                    }
                }
            }

            return this;
        }

        private void InsertTitle ()
        {
            // The editorial title comes from the tytul-odredakcyjny attribute and is written in
            // bold square brackets with a trailing space. For example, title X becomes [X]
            // followed by a space. Bold is switched off again so the following text is not bold.
            var title = this.Element.Attribute("tytul-odredakcyjny").Value();
            if (title.IsNotNullOrEmpty())
            {
                this.Builder.Font.Bold = true;
                this.Builder.Write("[" + title + "] ");
                this.Builder.Font.Bold = false;
            }
        }

        protected void AddHistoricalParagraphFooter ()
        {
            // The footer is added only when a przypis-nowelizacyjny child exists and its nazwa
            // attribute is non-empty. It goes into a new left-aligned paragraph, and the font is
            // pushed first and popped last, so its italic, underline, bold and footer font
            // settings do not reach later content.
            var e = this.Element.VELVENEX_GetElement("przypis-nowelizacyjny");
            if (e.IsNotNull()) {
                if (e.Attribute ("nazwa").Value () != string.Empty) {
                    this.Builder.PushFont();
                    var paragraph = this.Builder.InsertParagraph();
                    paragraph.ParagraphFormat.ClearFormatting();
                    paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                    this.Builder.Font.Italic = true;
                    this.Builder.Font.Color = System.Drawing.Color.Black;
                    this.Builder.Font.Name = this.Builder.Options.Historyczny.HistoricalFooterFontFamily;
                    this.Builder.Font.Size = this.Builder.Options.Historyczny.HistoricalFooterFontSize;
                    this.Builder.Font.Underline = Underline.Single;
                    // Non-breaking spaces stop line breaks inside the footer. For example, name N
                    // and provision P render as Podstawa prawna: N - P -, with only the label
                    // underlined and the dashed provision in bold.
                    this.Builder.Write ("Podstawa" + "\u00A0" + "prawna:");
                    this.Builder.Font.Underline = Underline.None;
                    this.Builder.Write ("\u00A0" + e.Attribute ("nazwa").Value ());
                    this.Builder.Font.Bold = true;
                    this.Builder.Write ("\u00A0" + "-" + "\u00A0" + e.Attribute ("przypis", "przepis").Value () + "\u00A0" + "-");
                    // The paragraph break closes the footer paragraph before PopFont restores the
                    // previous font.
                    this.Builder.InsertBreak (BreakType.ParagraphBreak);
                    this.Builder.PopFont();
                }
            }
        }

        /// <summary>
        /// Wykonanie numeru.
        /// </summary>
        /// <param name="refChild">Paragraf odniesienia.</param>
        /// <param name="nr">Numer.</param>
        /// <param name="position">Pozycja numeru.</param>
        protected void ExecuteNumber (Paragraph refChild, Node[] nr,
            NumberPosition? position = null)
        {
            // Without an explicit position, the element's format decides, although the amendment
            // and redaction-settings rules below can still override it.
            if (!position.HasValue)
            {
                position = this.RedactionElementFormat.NrPosition;
            }

            // A nie-renderuj-numerow-jednostek flag on the builder's XML root suppresses the
            // placement of every unit number that goes through this method.
            if (this.Builder.Xml.IsNotNull() && this.Builder.Xml.Attribute("nie-renderuj-numerow-jednostek").Value().ToBool())
            {
                return;
            }

            // A missing reference paragraph, or a null or empty number array, places nothing. The
            // empty check also guards the nr[0] reads further down.
            if (refChild.IsNull())
            {
                return;
            }

            if (nr.IsNull())
            {
                return;
            }

            if (nr.Length == 0)
            {
                return;
            }

            // Units directly under an amendment element are numbered inline. The
            // redaction-settings block that follows can still override this for paragraf, artykul
            // and ustep units.
            if (this.Parent is IAmendmentElement)
            {
                position = NumberPosition.inline;
            }

            // Per-type settings are consulted only when the Paragraf option set is present. In
            // that case they override both the format's position and the inline choice made for
            // amendments.
            if (this.Builder.RedactionSettings.IsNotNull() && this.Builder.RedactionSettings.RedactionDocumentOptionsData.IsNotNull() &&
                this.Builder.RedactionSettings.RedactionDocumentOptionsData.Paragraf.IsNotNull())
            {
                if (this is RedactionUnits.Paragraf)
                {
                    position = this.Builder.RedactionSettings
                        .RedactionDocumentOptionsData.Paragraf.NrPosition;
                }
                else if (this is RedactionUnits.Artykul)
                {
                    position = this.Builder.RedactionSettings
                        .RedactionDocumentOptionsData.Artykul.NrPosition;
                }
                else if (this is RedactionUnits.Ustep)
                {
                    position = this.Builder.RedactionSettings
                        .RedactionDocumentOptionsData.Ustep.NrPosition;
                }
            }

            switch (position)
            {
                // Box mode gives the number its own centred paragraph, kept with the next one,
                // with the element's line spacing and 14 points of space before it.
                case NumberPosition.box:
                    var hasParent = false;
                    // A Paragraph built by GetNumber is used as is and inserted before the
                    // reference paragraph. If the first node is a run instead, a paragraph from
                    // GetParagraph receives all the runs. hasParent then prevents the
                    // InsertBefore, and a further paragraph from GetParagraph is formatted
                    // left-aligned, not kept with next, with the same spacing.
                    var p = nr[0] as Paragraph;
                    if (p.IsNull())
                    {
                        p = this.GetParagraph();
                        hasParent = true;
                        foreach (var item in nr)
                        {
                            p.AppendChild(item);
                        }
                    }

                    if (p.IsNotNull())
                    {
                        p.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                        p.ParagraphFormat.KeepWithNext = true;
                        p.ParagraphFormat.LineSpacing = DocumentElement.GetLineSpacing(
                            this.Format.LineSpacing);
                        p.ParagraphFormat.SpaceBefore = 14;
                        // InsertBefore needs the reference paragraph to have a parent node.
                        // Without one, the box paragraph is not inserted anywhere.
                        if (refChild.ParentNode.IsNotNull() && !hasParent)
                        {
                            refChild.ParentNode.InsertBefore(p, refChild);
                        }
                        else if (hasParent)
                        {
                            var paragraph = this.GetParagraph();
                            paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                            paragraph.ParagraphFormat.KeepWithNext = false;
                            paragraph.ParagraphFormat.LineSpacing = DocumentElement.GetLineSpacing(
                            this.Format.LineSpacing);
                            paragraph.ParagraphFormat.SpaceBefore = 14;
                        }
                    }

                    break;
                default:
                    // The first child of a parent whose number is boxed, matched by the same XML
                    // element, appends its number runs to the builder's current paragraph instead
                    // of the reference paragraph.
                    if (this.Parent.IsNotNull() && this.Parent is RedactionElement &&
                        (this.Parent as RedactionElement).RedactionElementFormat.NrPosition == NumberPosition.box &&
                            this.Parent.ChildNodes.Length > 0 && this.Parent.ChildNodes[0].Element == this.Element)
                    {
                        foreach (var item in nr)
                        {
                            this.Builder.CurrentParagraph.Runs.Add(item);
                        }

                        break;
                    }

                    // Only run arrays are placed in this branch; an array starting with a
                    // Paragraph is not inserted.
                    if (nr[0] is Run)
                    {
                        // When the reference paragraph begins with a MERGEFIELD run, the number
                        // runs go in at indexes 1, 2 and so on, so the field run stays first.
                        if (refChild.Runs.Count > 0 && refChild.Runs[0].Text.StartsWith("MERGEFIELD"))
                        {
                            for (int i = 0; i < nr.Length; i++)
                            {
                                refChild.Runs.Insert(i + 1, nr[i]);
                            }

                            break;
                        }

                        // When the last run contains a form feed, the number runs are appended at
                        // the end of the paragraph instead of at the start.
                        if (refChild.Runs.Count > 0 && refChild.Runs[refChild.Runs.Count - 1].Text.Contains("\f"))
                        {
                            for (int i = 0; i < nr.Length; i++)
                            {
                                refChild.Runs.Add(nr[i]);
                            }

                            break;
                        }

                        // Inserting each run at index i keeps the original order at the start of
                        // the paragraph. For example, runs Art. 5, a and a dot go in at 0, 1 and
                        // 2, ahead of the existing text.
                        for (int i = 0; i < nr.Length; i++)
                        {
                            refChild.Runs.Insert(i, nr[i]);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Wykonanie numeru
        /// </summary>
        /// <param name="prefix">Prefix</param>
        /// <param name="postfix">Postfix</param>
        /// <param name="isBold">Czy wytłuszczenie</param>
        /// <param name="position">position</param>
        /// <returns>Node[]</returns>
        protected virtual Node[] GetNumber (string prefix = null, string postfix = null, bool? isBold = null,
            NumberPosition? position = null)
        {
            // boldAmendment lets the element's wytluszczenie attribute bold the number. It is read
            // only when no bold flag is passed and the format does not already bold numbers.
            var boldAmendment = false;
            // Null arguments fall back to the element's format. The later null checks then turn a
            // format with no prefix or postfix into empty strings.
            if (prefix.IsNull())
            {
                prefix = this.RedactionElementFormat.NrPrefix;
            }

            if (postfix.IsNull())
            {
                postfix = this.RedactionElementFormat.NrPostfix;
            }

            if (!isBold.HasValue)
            {
                isBold = this.RedactionElementFormat.NrIsBold;
                if (!this.RedactionElementFormat.NrIsBold)
                {
                    boldAmendment = this.Element.Attribute("wytluszczenie").Value() == BooleanValues.True.GetDescription();
                }
            }

            if (!position.HasValue)
            {
                position = this.RedactionElementFormat.NrPosition;
            }

            List<Node> retVal = new List<Node>();
            if (prefix == null)
            {
                prefix = string.Empty;
            }

            if (postfix == null)
            {
                postfix = string.Empty;
            }

            // The [] marker becomes a non-breaking space. For example, prefix Art.[] with number 5
            // and postfix . gives Art., a non-breaking space, 5 and a dot, so the label cannot
            // wrap away from its number.
            string nr = prefix.Replace("[]", "\u00A0") + this.ElementNumber + postfix.Replace("[]", "\u00A0");
            // This matches ExecuteNumber: inside an amendment element, the number is built as
            // loose inline runs.
            if (this.Parent is IAmendmentElement) {
                position = NumberPosition.inline;
            }

            // If prefix, number and postfix are all empty, no nodes are created. The empty array
            // that results is then skipped by ExecuteNumber.
            if (!string.IsNullOrEmpty(nr)) {
                switch (position)
                {
                    case NumberPosition.box:
                        var aParagraph = new Paragraph(this.Builder.Document);
                        // The returned status drives setNumberAmendmentFormat for each run of the
                        // boxed number.
                        AmendmentStatus status = this.InsertHistoricalStartChar(aParagraph);
                        // With an nr-indeks-gorny attribute, the number is split into three runs
                        // so that only the index is raised. For example, Art. 5, a and . render as
                        // Art. 5a. with a superscript a.
                        if (this.Element.Attribute ("nr-indeks-gorny").IsNotNull()) {
                            var rFormat = new Run(this.Builder.Document) {
                                Text = prefix.Replace("[]", "\u00A0") + this.ElementNumber
                            };
                            this.setNumberAmendmentFormat (status, rFormat);
                            this.SetDifferentFont (rFormat, "", 0);
                            if (boldAmendment || isBold.Value) {
                                rFormat.Font.Bold = true;
                            }
                            aParagraph.Runs.Add(rFormat);
                            var rSuper = new Run(this.Builder.Document) {
                                Text = this.Element.Attribute ("nr-indeks-gorny").Value ()
                            };
                            rSuper.Font.Superscript = true;
                            this.setNumberAmendmentFormat (status, rSuper);
                            this.SetDifferentFont (rSuper, "", 0);
                            // In box mode the superscript is set to not bold after the amendment
                            // formatting, even when the number and postfix are bold.
                            rSuper.Font.Bold = false;
                            // In legislator apply-formatting mode the superscript is added after
                            // the postfix instead of between number and postfix. The index then
                            // appears after the dot.
                            if (!this.Builder.IsLegislatorApplyFormatingMode) {
                                aParagraph.Runs.Add(rSuper);
                            }
                            var rPostfix = new Run(this.Builder.Document) {
                                Text = postfix.Replace("[]", "\u00A0")
                            };
                            this.setNumberAmendmentFormat (status, rPostfix);
                            this.SetDifferentFont (rPostfix, "", 0);
                            if (boldAmendment || isBold.Value) {
                                rPostfix.Font.Bold = true;
                            }
                            aParagraph.Runs.Add(rPostfix);
                            if (this.Builder.IsLegislatorApplyFormatingMode) {
                                aParagraph.Runs.Add(rSuper);
                            }
                        } else {
                            var r = new Run(this.Builder.Document) { Text = nr };
                            this.setNumberAmendmentFormat (status, r);
                            this.SetDifferentFont (r, "", 0);
                            if (boldAmendment || isBold.Value) {
                                r.Font.Bold = true;
                            }
                            aParagraph.Runs.Add(r);
                        }
                        retVal.Add(aParagraph);
                        break;
                    // These three positions produce loose runs for ExecuteNumber to insert into
                    // the reference paragraph.
                    case NumberPosition.Left:
                    case NumberPosition.InDocumentRedactionBefore:
                    case NumberPosition.inline:
                        // Any bracket or amendment marker is inserted at index 0 of the list,
                        // ahead of the number runs.
                        status = this.insertHistoricalStartChar(retVal);
                        if (this.Element.Attribute ("nr-indeks-gorny").IsNotNull()) {
                            var rFormat = new Run(this.Builder.Document) {
                                Text = prefix.Replace("[]", "\u00A0") + this.ElementNumber
                            };
                            this.setNumberAmendmentFormat (status, rFormat);
                            this.SetDifferentFont (rFormat, "", 0);
                            // For quoted elements the format's bold flag is ignored, but the
                            // wytluszczenie attribute still bolds the number.
                            if (boldAmendment || (isBold.Value && !this.IsQuoted))
                            {
                                rFormat.Font.Bold = true;
                            }
                            retVal.Add(rFormat);

                            string super = this.Element.Attribute ("nr-indeks-gorny").Value ();
                            var rSuper = new Run (this.Builder.Document) {
                                Text = super
                            };
                            this.setNumberAmendmentFormat (status, rSuper);
                            this.SetDifferentFont (rSuper, "", 0);
                            rSuper.Font.Superscript = true;
                            // Unlike box mode, here the superscript follows the same bold rule as
                            // the number.
                            rSuper.Font.Bold = boldAmendment || (isBold.Value && !this.IsQuoted);
                            retVal.Add(rSuper);

                            string post = postfix.Replace("[]", "\u00A0");
                            var rPostfix = new Run (this.Builder.Document) {
                                Text = post
                            };
                            this.setNumberAmendmentFormat (status, rPostfix);
                            this.SetDifferentFont (rPostfix, "", 0);
                            if (boldAmendment || (isBold.Value && !this.IsQuoted))
                            {
                                rPostfix.Font.Bold = true;
                            }
                            retVal.Add(rPostfix);
                        } else {
                            var r = new Run(this.Builder.Document) { Text = nr };
                            this.setNumberAmendmentFormat (status, r);
                            this.SetDifferentFont (r, "", 0);
                            if (boldAmendment || (isBold.Value && !this.IsQuoted))
                            {
                                r.Font.Bold = true;
                            }
                            retVal.Add(r);

                            // When the number ends in whitespace and the content starts with a
                            // fragment whose text begins with whitespace, one leading character is
                            // cut from that fragment's first text node. For example, 1) plus a
                            // space followed by " tekst" renders with a single space. This edits
                            // the source XML itself.
                            var firstElement = this.Element.FirstElement ();
                            var firstNode = this.Element.FirstNonWhiteSpaceNode ();
                            XElement padding = null;
                            if (firstElement.IsNotNull ()) {
                                padding = firstElement.FirstNonWhiteSpaceNode () as XElement;
                            }
                            if (firstElement.IsNotNull () && nr.EndsWithWhiteSpace () &&
                                    (firstElement == firstNode && firstElement.Name.LocalName == "fragment" && firstElement.Value().IsNotNullOrWhiteSpace()
                                         && firstElement.Value().StartsWithWhiteSpace()))
                            {

                                if (firstElement.FirstNode is XText) {
                                    (firstElement.FirstNode as XText).Value = (firstElement.FirstNode as XText).Value.Substring (1);
                                }
                            } else if (firstElement.IsNotNull () && nr.EndsWithWhiteSpace () && firstElement.Name.LocalName == "fragment" &&
                                       padding.IsNotNull () && padding.Name.LocalName == "nbsp") {

                                // When the fragment instead begins with an nbsp element, the
                                // whitespace nodes before it are removed and the nbsp element is
                                // kept as the gap after the number.
                                while (firstElement.FirstNode != padding) {
                                    firstElement.FirstNode.Remove ();
                                }
                            }
                        }
                        break;
                }
            }

            // The tracking colour is taken from the first fragment, descending through ustep
            // wrappers. A box-mode Paragraph has the colour applied to its runs.
            retVal = this.setTrackingChangesColorToNumber(retVal, this.Element.FirstElement());
            return retVal.ToArray();
        }

        /// <summary>
        /// Copies the track-changes look of the first fragment onto the number runs, including runs
        /// inside a boxed Paragraph, which SelectMany flattens.
        /// </summary>
        private List<Node> setTrackingChangesColorToNumber(List<Node> retVal, XElement firstElement)
        {
            // The fragment's kolor attribute must be present and non-empty. Otherwise a ustep is
            // searched one level deeper, and any other element leaves the runs unchanged.
            if (firstElement.IsNotNull() && firstElement.Name.LocalName == "fragment"
                && firstElement.Attribute("kolor").IsNotNull() &&
                firstElement.Attribute("kolor").Value().IsNotNullOrEmpty())
            {
                var trackingDeletedColor = firstElement.Attribute("kolor").Value().FromHex();
                var trackingInsertedColor = firstElement.Attribute("kolor-podkreslenia").IsNotNull()
                    ? firstElement.Attribute("kolor-podkreslenia").Value().FromHex() : System.Drawing.Color.Black;
                var trackingInserted = firstElement.Attribute("tekst-dodany").Value().ToBool();
                var trackingDeleted = firstElement.Attribute("tekst-skreslony").Value().ToBool();

                foreach (var run in retVal.SelectMany(n => n is Paragraph ? (n as Paragraph).Runs.Cast<Run>() : new[] { (Run)n }))
                {
                    // This runs after setNumberAmendmentFormat, so kolor replaces any amendment
                    // colour already set on the run.
                    run.Font.Color = trackingDeletedColor;

                    if (trackingDeleted)
                    {
                        run.Font.StrikeThrough = true;
                    }

                    if (trackingInserted)
                    {
                        run.Font.Underline = Underline.Single;
                    }

                    // With both flags set, the run is struck through and underlined; the underline
                    // takes kolor-podkreslenia, defaulting to black, while the text keeps kolor.
                    if (trackingInserted & trackingDeleted)
                    {
                        run.Font.UnderlineColor = trackingInsertedColor;
                    }
                }
            }
            else if (firstElement.IsNotNull() && firstElement.Name.LocalName == "ustep")
            {
                return this.setTrackingChangesColorToNumber(retVal, firstElement.FirstElement());
            }

            return retVal;
        }

        private void setNumberAmendmentFormat (AmendmentStatus status, Run r)
        {
            // Change and Delete make the run italic and Add makes it bold. The configured colour
            // is applied only when DisableColors is off, and None leaves the run unchanged.
            switch (status) {
            case AmendmentStatus.None:
                break;
            case AmendmentStatus.Change:
                r.Font.Italic = true;
                if (!this.Builder.Options.Historyczny.DisableColors) {
                    r.Font.Color = this.Builder.Options.Historyczny.ChangeColor;
                }
                break;
            case AmendmentStatus.Delete:
                r.Font.Italic = true;
                if (!this.Builder.Options.Historyczny.DisableColors) {
                    r.Font.Color = this.Builder.Options.Historyczny.DeleteColor;
                }
                break;
            case AmendmentStatus.Add:
                r.Font.Bold = true;
                if (!this.Builder.Options.Historyczny.DisableColors) {
                    r.Font.Color = this.Builder.Options.Historyczny.AddColor;
                }
                break;
            }
        }

        private AmendmentStatus insertHistoricalStartChar (List<Node> nodes)
        {
            // Markers and statuses apply only in the two consolidation view types. Any other view
            // returns None, so the number runs get no amendment formatting.
            if (this.Builder.ViewType == Solmeren.ProjectsCommon.Sute.SuteViewType.Consolidation ||
                this.Builder.ViewType == Solmeren.ProjectsCommon.Sute.SuteViewType.LegislatorConsolidation) {
                // A historical unit gets an italic opening bracket for Change or Delete, coloured
                // unless colours are disabled. Its Status is returned in every historical case, so
                // Add still bolds and colours the number although no bracket is added.
                if (this.IsHistorical)
                {
                    var status = this.Status;
                    switch (status) {
                    case AmendmentStatus.Change:
                        var rChange = new Run (this.Builder.Document, "[");
                        rChange.Font.Italic = true;
                        if (!this.Builder.Options.Historyczny.DisableColors) {
                            rChange.Font.Color = this.Builder.Options.Historyczny.ChangeColor;
                        }
                        nodes.Insert (0, rChange);
                        break;
                    case AmendmentStatus.Delete:
                        var rDelete = new Run (this.Builder.Document, "[");
                        rDelete.Font.Italic = true;
                        if (!this.Builder.Options.Historyczny.DisableColors) {
                            rDelete.Font.Color = this.Builder.Options.Historyczny.DeleteColor;
                        }
                        nodes.Insert (0, rDelete);
                        break;
                    }
                    return this.Status;
                }

                // A non-historical unit with an amendment footnote gets a bold < marker in front.
                // The marker is coloured, and the status returned, only for Add; every other
                // status returns None and leaves the number plain.
                if (this.HasAmendmentFootnote)
                {
                    var rAmmendment = new Run(this.Builder.Document, "<");
                    rAmmendment.Font.Bold = true;
                    var amendmentStatus = this.AmendmentFootnoteStatus;
                    if (amendmentStatus == AmendmentStatus.Add && !this.Builder.Options.Historyczny.DisableColors) {
                        rAmmendment.Font.Color = this.Builder.Options.Historyczny.AddColor;
                    }
                    nodes.Insert(0, rAmmendment);
                    if (amendmentStatus == AmendmentStatus.Add) {
                        return amendmentStatus;
                    }
                }
            }

            return AmendmentStatus.None;
        }

        #region Formatowanie

        /// <summary>
        /// Formatuje jednostkę redakcyjną.
        /// </summary>
        /// <param name="format">Formatowanie</param>
        protected void ApplyElementFormatting (RedactionElementFormatting format)
        {
            // A null format, or one whose NrPosition is unformat, is replaced by DefaultFormatting
            // before it is stored in Format. The parameterless overload is called afterwards.
            if (format.IsNull())
            {
                format = this.DefaultFormatting;
            }

            if (format.IsNotNull() && format.NrPosition == NumberPosition.unformat)
            {
                format = this.DefaultFormatting;
            }

            this.Format = format;
            this.ApplyElementFormatting();
        }

        /// <summary>
        /// Ustawia formatowanie elementu.
        /// </summary>
        /// <param name="useApplyFormatting"></param>
        public abstract void SetElementFormatting (bool useApplyFormatting);

        /// <summary>
        /// Wykonanie numeru elementu.
        /// </summary>
        /// <param name="refChild">Paragraf rodzica</param>
        public abstract void ExecuteNumber (Paragraph refChild);
        #endregion

        #region Bookmarki

        /// <summary>
        /// Tworzy nowy element DocumentOutlineItem dla bieżącego elementu.
        /// </summary>
        /// <returns>DocumentOutlineItem</returns>
        public override DocumentOutlineItem GetDocumentOutlineItem()
        {
            string name;
            // Tiret and DoubleDash names end with a bracketed running counter taken from a static
            // field, which is then incremented. For example, number a with DashNumber 3 yields the
            // unit description, a and (3), and leaves DashNumber at 4. Every call advances the
            // counter, including calls made while building a child's entry.
            if (this.Unit == RedactionalUnit.Tiret)
            {
                name = this.Unit.GetDescription() + " " + this.ElementNumber + " (" + DocumentOutlineItem.DashNumber.ToString() + ")";
                DocumentOutlineItem.DashNumber++;
            }
            else if (this.Unit == RedactionalUnit.DoubleDash)
            {
                name = this.Unit.GetDescription() + " " + this.ElementNumber + " (" + DocumentOutlineItem.DoubleDashNumber.ToString() + ")";
                DocumentOutlineItem.DoubleDashNumber++;
            }
            else
            {
                name = this.Unit.GetDescription() + " " + this.ElementNumber;
            }

            // Level starts at 1, gains 1 directly under the root, and adds the level of the first
            // parent found: attachment, redaction element, higher-order element, then citation.
            // For example, a child of a level-2 item gets level 3, and its name is prefixed with
            // the parent's name.
            int level = 1;
            if (this.Parent.IsNotNull() && this.Parent.IsRoot)
            {
                level++;
            }

            if (this.ParentAttachment.IsNotNull())
            {
                var parentItem = this.ParentAttachment.GetDocumentOutlineItem();
                name = parentItem.Name + " " + name;
                level += parentItem.Level;
            }
            else if (this.ParentRedactionElement.IsNotNull())
            {
                var parentItem = this.ParentRedactionElement.GetDocumentOutlineItem();
                name = parentItem.Name + " " + name;
                level += parentItem.Level;
            }
            else if (this.ParentHigherOrderElement.IsNotNull())
            {
                var parentItem = this.ParentHigherOrderElement.GetDocumentOutlineItem();
                name = parentItem.Name + " " + name;
                level += parentItem.Level;
            }
            else if (this.ParentCitation.IsNotNull() && this.ParentCitation.Parent is RedactionElement)
            {
                // Inside a citation, the citation's owning redaction element supplies the name
                // prefix, joined with zm.
                var c = this.ParentCitation.Parent as RedactionElement;
                var parentItem = c.GetDocumentOutlineItem();
                name = parentItem.Name + " zm. " + name;
                level += parentItem.Level;
            }

            return new DocumentOutlineItem()
            {
                Name = name,
                Level = level
            };
        }

        #endregion
    }
}
