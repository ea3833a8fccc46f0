using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Notes;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using VELVENEX.Export.DocumentElements.InlineUnits;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.ReferencesUnits
{
    [ElementName("przypis")]
    public sealed class Przypis : InlineTextElement
    {
        public Przypis(XElement element, LegalActBuilder builder) : base("przypis", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // A przypis nested inside another przypis writes nothing, so only the outer one
            // produces a reference.
            if (Parent is Przypis)
            {
                return this;
            }

            // Legislator mode switches footnote support off on the builder itself, so this element
            // and every later one using that builder take the hyperlink path.
            if (Builder.FootnoteSupported && Builder.IsLegislatorApplyFormatingMode)
            {
                Builder.FootnoteSupported = false;
            }

            FootNoteElementFormatting footnoteFormatting = Builder.Options.TrescPrzypisow;
            // The displayed number is shifted by the document's footnote start number; for
            // example, ElementNumber "3" with StartNumber 5 gives "7". With StartNumber 1,
            // ElementNumber is used unchanged.
            string footNote = Builder.Document.FootnoteOptions.StartNumber != 1 ? (ElementNumber.ToInt() + (Builder.Document.FootnoteOptions.StartNumber - 1)).ToString() : ElementNumber;

            if (Builder.FootnoteSupported)
            {
                // When "odsylacz" is true, only a superscript run with the unshifted ElementNumber
                // is added, and no footnote body is inserted.
                if (Element.Attribute("odsylacz").Value() == FootnoteReferenceAttribute.GetValue(BooleanValues.True))
                {
                    Run footnoteLink = new Run(Builder.Document, ElementNumber)
                    {
                        Font =
                        {
                            Superscript = true,
                            Name = footnoteFormatting.FontFamily,
                            Size = footnoteFormatting.FontSize
                        }
                    };
                    Builder.CurrentParagraph.Runs.Add(footnoteLink);
                    return this;
                }

                XElement footNoteTextElem = FindFootnoteContentText(ElementNumber, Id, Builder.Xml);
                string footNoteType = GetFootnoteType(footNoteTextElem);

                AddStandardFootnote(Builder, this, GetElementId(Element), footNote, footNoteType, ElementNumber);
            }
            else if (Builder.IsLegislatorApplyFormatingMode)
            {
                // These font settings stay on the builder until ClearFormatting runs after the
                // hyperlink, so they affect only the inserted link.
                Builder.Font.Name = footnoteFormatting.FontFamily;
                Builder.Font.Size = footnoteFormatting.FontSize;
                Builder.Font.StyleIdentifier = StyleIdentifier.Hyperlink;
                Builder.Font.Superscript = true;
                Builder.Font.Color = System.Drawing.Color.Black;
                Builder.Font.Underline = Underline.None;

                // Underline is added only when SetFontColor returns a colour other than black,
                // empty or blue.
                System.Drawing.Color clr = SetFontColor();
                if (!System.TypeExtensions2.CompareColors(clr, System.Drawing.Color.Black) && !System.TypeExtensions2.CompareColors(clr, System.Drawing.Color.Empty) && !System.TypeExtensions2.CompareColors(clr, System.Drawing.Color.Blue))
                {
                    Builder.Font.Underline = Underline.Single;
                }

                SetFontUnderlineColor();

                SetFormattingToTextDeletedAndAdded();

                Builder.InsertHyperlink(ElementNumber, "fnote://" + Element.Attribute("id").Value(), false);
                Builder.Font.ClearFormatting();
                WriteSpaceAfterFootnoteReference();
            }
            else
            {
                // The fallback writes the shifted number followed by ")" as superscript text.
                Run runOdsylacz = new Run(Builder.Document, (footNote + ")"))
                {
                    Font =
                    {
                        Superscript = true
                    }
                };

                SetFormattingToTextDeletedAndAdded(runOdsylacz);

                SetFontUnderlineColor(runOdsylacz);

                Builder.CurrentParagraph.Runs.Add(runOdsylacz);

                WriteSpaceAfterFootnoteReference();
            }

            return this;
        }

        private string GetFootnoteType(XElement footNoteTextElem)
        {
            // A given type of Enum or Text is kept, and any other given value becomes Enum. A
            // missing body or empty type uses FootNotesOnCurrentPage: true gives Enum, false gives
            // Text. AddStandardFootnote maps Enum to a footnote and every other value to an
            // endnote.
            string footNoteType = string.Empty;

            if (footNoteTextElem.IsNotNull())
            {
                footNoteType = footNoteTextElem.Attribute("typ").Value();
            }
            if (footNoteType.IsNotNullOrEmpty())
            {
                if (footNoteType != TypeAttribute.GetValue(FootnoteContentType.Enum) &&
                    footNoteType != TypeAttribute.GetValue(FootnoteContentType.Text))
                {
                    footNoteType = TypeAttribute.GetValue(FootnoteContentType.Enum);
                }
            }
            else
            {
                bool footNotesOnCurrentPage = Builder.Options.TrescPrzypisow.FootNotesOnCurrentPage;
                if (footNotesOnCurrentPage)
                {
                    footNoteType = TypeAttribute.GetValue(FootnoteContentType.Enum);
                }
                else
                {
                    footNoteType = TypeAttribute.GetValue(FootnoteContentType.Text);
                }
            }

            return footNoteType;
        }

        private static XElement FindFootnoteContentText(string nr, string id, XElement xml)
        {
            XElement xElement = null;

            // An id takes priority: only a "tresc-przypisu" whose "ref" equals it is searched for,
            // with no fallback to the number even when nothing matches.
            if (!string.IsNullOrEmpty(id))
            {
                Func<XElement, bool> matchByRefIdAttribute = MatchByRefIdAttribute(id);
                xElement = xml.Descendants().Where(matchByRefIdAttribute).FirstOrDefault();
                return xElement;
            }

            if (string.IsNullOrEmpty(nr))
            {
                return null;
            }

            // The "nr" lookup is exact first. Only if it fails and the number changes when
            // brackets are removed is it retried with the stripped form, for example "(3)" and
            // then "3". In each search the first match in document order wins.
            Func<XElement, bool> matchNumberAttribute = MatchNumberAttribute(nr);
            xElement = xml.Descendants().Where(matchNumberAttribute).FirstOrDefault();
            string nrWithoutBrackets = RemoveBrackets(nr);

            if (xElement.IsNull() && nrWithoutBrackets != nr)
            {
                matchNumberAttribute = MatchNumberAttribute(nrWithoutBrackets);
                xElement = xml.Descendants().Where(matchNumberAttribute).FirstOrDefault();
            }

            return xElement;
        }

        private static Func<XElement, bool> MatchByRefIdAttribute(string id)
        {
            return (XElement x) => x.Name.LocalName == "tresc-przypisu" && x.Attribute("ref").Value() == id;
        }

        private static Func<XElement, bool> MatchNumberAttribute(string nr)
        {
            return (XElement x) => x.Name.LocalName == "tresc-przypisu" && x.Attribute("nr").Value() == nr;
        }

        private void WriteSpaceAfterFootnoteReference()
        {
            // No space is written when the following text already begins with whitespace or, after
            // trimming, with closing punctuation or quotation marks, so the reference stays
            // attached to that text.
            bool writeSpace = true;
            string nextText = GetNextNodeText(Element);
            if (nextText.IsNotNullOrEmpty())
            {
                if (writeSpace && nextText.StartsWithWhiteSpace())
                {
                    writeSpace = false;
                }

                if (writeSpace && nextText.Trim().StartsWith(true, ",", ")", ";", ".", "”", "\"", "^)"))
                {
                    writeSpace = false;
                }
            }

            if (writeSpace)
            {
                Builder.WriteSpace(semiSpaceAsWhiteSpace: true);
            }
        }

        /// <summary>
        /// Inserts a footnote or endnote whose body is rendered from the XML content. Footnotes are
        /// marked like "3)" and endnotes like "[3]". When no body element is found, nothing is
        /// inserted, but the builder formatting is still reset. Without an id the body is looked up
        /// by footNoteElementNR, the element's own number, when it is given, else by footNoteNR.
        /// </summary>
        public static void AddStandardFootnote(LegalActBuilder builder, DocumentElement sender, string footNoteID, string footNoteNR, string footNoteType, string footNoteElementNR = null)
        {
            int footNoteFontSize = (int)builder.Font.Size;
            string footNoteNrWithoutBrackets = RemoveBrackets(footNoteNR);
            XElement footNoteTextElem = FindFootnoteContentText(footNoteElementNR ?? footNoteNR, footNoteID, builder.Xml);
            Aspose.Words.Paragraph paragraphWithFootnoteNumber = null;

            FootnoteType fnType = (footNoteType == TypeAttribute.GetValue(FootnoteContentType.Enum) ? FootnoteType.Footnote : FootnoteType.Endnote);

            if (footNoteTextElem.IsNotNull())
            {
                // For the first child of a "paragraf" whose formatting puts the number on the
                // right, the preceding Word paragraph is remembered. Whatever is left in the
                // current paragraph is moved into it at the end.
                if (sender.Element.Parent.IsNotNull() && sender.Element.Parent.Name.LocalName == "paragraf")
                {
                    if (sender.Element == sender.Element.Parent.FirstNode)
                    {
                        if (sender.Parent.Format is RedactionElementFormatting paragraphFormat &&
                            paragraphFormat.NrPosition == NumberPosition.Right)
                        {
                            if (builder.CurrentParagraph.PreviousSibling is Aspose.Words.Paragraph previousParagraph)
                            {
                                if (previousParagraph.IsNotNull())
                                {
                                    paragraphWithFootnoteNumber = previousParagraph;
                                }
                            }
                        }
                    }
                }
                FootNoteElementFormatting footnoteFormatting = builder.Options.TrescPrzypisow;
                Footnote footnote = builder.InsertFootnote(fnType, string.Empty,
                   (fnType == FootnoteType.Footnote ? footNoteNrWithoutBrackets + ")" : "[" + footNoteNrWithoutBrackets + "]"));

                // A preceding Fragment with "rozmiar-czcionki" sets the mark's size from that
                // attribute and leaves the font name alone; otherwise the configured footnote font
                // and size are used.
                if (sender.Previous.IsNotNull() && sender.Previous is Fragment prev && prev.Element.IsNotNull() && prev.Element.HasAttribute("rozmiar-czcionki"))
                {
                    footNoteFontSize = prev.Element.Attribute("rozmiar-czcionki").Value().ToInt();
                    footnote.Font.Size = footNoteFontSize;
                    footnote.Font.Superscript = true;
                }
                else
                {
                    footnote.Font.Size = footnoteFormatting.FontSize;
                    footnote.Font.Name = footnoteFormatting.FontFamily;
                    footnote.Font.Superscript = true;
                }

                sender.SetFormattingToTextDeletedAndAdded(footnote);

                sender.SetFontUnderlineColor(footnote);

                // The builder moves into the footnote body and writes a leading space in the
                // footnote font, so that ExecuteNodes renders the body XML there.
                builder.MoveTo(footnote.FirstParagraph);
                builder.Font.Name = footnoteFormatting.FontFamily;
                builder.Font.Size = footnoteFormatting.FontSize;
                builder.WriteSpace(semiSpaceAsWhiteSpace: true);
                sender.ExecuteNodes(footNoteTextElem);
                // Paragraph formatting is applied after rendering, so it overrides whatever the
                // body elements set; the configured indents are converted from centimetres to
                // points.
                foreach (Aspose.Words.Paragraph par in footnote.Paragraphs)
                {
                    ParagraphFormat fnParagraphFormat = par.ParagraphFormat;
                    fnParagraphFormat.LeftIndent = footnoteFormatting.LeftIndent.CentimetersToPoints();
                    fnParagraphFormat.RightIndent = footnoteFormatting.RightIndent.CentimetersToPoints();
                    fnParagraphFormat.FirstLineIndent = footnoteFormatting.FirstLineIndent.CentimetersToPoints();
                    fnParagraphFormat.KeepTogether = footnoteFormatting.KeepTogether;
                    fnParagraphFormat.KeepWithNext = footnoteFormatting.KeepWithNext;
                    fnParagraphFormat.SpaceAfter = footnoteFormatting.SpaceAfter;
                    fnParagraphFormat.SpaceBefore = footnoteFormatting.SpaceBefore;
                    fnParagraphFormat.LineSpacing = GetLineSpacing(footnoteFormatting.LineSpacing);
                    fnParagraphFormat.Alignment = CommonTools.TextAlignmentToParagraphAlignment(footnoteFormatting.Alignment);

                    foreach (Run run in par.Runs)
                    {
                        // Bold and caps from the options replace each run's own values, and
                        // change-tracking and underline colour are applied again afterwards.
                        run.Font.Bold = footnoteFormatting.IsBold;
                        run.Font.AllCaps = footnoteFormatting.IsCaps;

                        sender.SetFormattingToTextDeletedAndAdded(run);

                        sender.SetFontUnderlineColor(run);
                    }
                }
                sender.EscapeFromFootnote();
            }

            //clears all settings made with diffrent formatting
            sender.SetDifferentFont(string.Empty);
            builder.Bold = false;
            builder.Italic = false;
            builder.Underline = Underline.None;

            if (paragraphWithFootnoteNumber.IsNotNull())
            {
                // Taking FirstChild each time moves the nodes in their original order until the
                // current paragraph is empty.
                while (builder.CurrentParagraph.ChildNodes.Count > 0)
                {
                    Node foundChildNode = builder.CurrentParagraph.FirstChild;
                    foundChildNode.Remove();
                    paragraphWithFootnoteNumber.AppendChild(foundChildNode);
                }
            }
        }

        private static string RemoveBrackets(string footNoteNR)
        {
            // Strips round and square brackets and surrounding whitespace; the result is used both
            // for the lookup retry and for the printed mark.
            string footNoteNrWithoutBrackets = footNoteNR.Remove(")", "(", "[", "]").Trim();
            return footNoteNrWithoutBrackets;
        }
    }
}
