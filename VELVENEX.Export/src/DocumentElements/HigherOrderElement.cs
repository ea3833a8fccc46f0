/*
 * Renders a higher-order structural unit as a centred heading paragraph holding its number and
 * title, then writes its child nodes and finally applies comparative formatting. Execute fixes the
 * order. SetElementFormatting must assign Format first, usually through ApplyElementFormatting,
 * because ExecuteNumberAndTitle reads Format.NumberOptions and Format.TitleOptions.
 * ExecuteNumberAndTitle builds the number text with prefix, postfix, optional Roman conversion and
 * comparative markers. It styles that number from the element's XML attributes, then executes the
 * title element and any elements before it, marking each with widoczny=false.
 * GetDocumentOutlineItem builds a navigation name and level, prefixing the outline item of the
 * enclosing attachment, higher-order element or redaction element.
 */
using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Extensions;

namespace VELVENEX.Export.DocumentElements
{
    /// <summary>
    /// Subclasses supply DefaultFormatting and SetElementFormatting.
    /// </summary>
    public abstract class HigherOrderElement : DocumentElement
    {
        /// <summary>
        /// Assigned by ApplyElementFormatting. ExecuteNumberAndTitle reads its number and title
        /// options, so it must be set before Execute reaches that call.
        /// </summary>
        public virtual HigherOrderElementFormatting Format { get; protected set; }

        public HigherOrderElement(string elementName, XElement element, LegalActBuilder builder) :
            base(elementName, element, builder)
        {

        }

        #region Interface

        /// <summary>
        /// Pobiera lub ustawia domyślne formatowanie elementu
        /// </summary>
        public abstract HigherOrderElementFormatting DefaultFormatting
        {
            get;
        }

        /// <summary>
        /// Ustawia metody i parametry oraz formatowanie elementu
        /// </summary>
        public abstract void SetElementFormatting();

        /// <summary>
        /// Wykonuje element
        /// </summary>
        public override DocumentElement Execute()
        {
            // Formatting must come first, since the number-and-title step reads Format. The
            // structure bookmark is inserted before the heading paragraph is created.
            SetElementFormatting();
            InsertDocumentStructureBookmark();
            ExecuteNumberAndTitle();

            // Child nodes are written after the heading, by which time the title and the elements
            // before it carry widoczny=false.
            ExecuteNodes(null, Element);

            // Applied last, once the heading and all child content have been written.
            SetComparativeFormatting();
            return this;
        }

        #endregion

        #region Formatting

        /// <summary>
        /// Aplikuje formatowanie
        /// </summary>
        /// <param name="format">Formatowanie</param>
        protected void ApplyElementFormatting(HigherOrderElementFormatting format)
        {
            //Jeżeli włączony jest tryb korekty redakcyjnej
            if (Builder.IsLegislatorApplyFormatingMode)
            {
                // In legislator formatting mode the passed format is used only for
                // TitleOptions.IsInNewLine; everything else is a fixed style derived from the unit
                // type.
                RedactionalUnit ru = ElementName.GetRedactionalUnit();

                // Example: Rozdzial or Oddzial get Arabic, non-caps numbers, and any other unit
                // gets Roman numbers in caps. The prefix is the unit description plus a space, and
                // the postfix is a dot.
                Format = new HigherOrderElementFormatting()
                {
                    NumberOptions = new HigherOrderNumberOptions()
                    {
                        IsBold = true,
                        IsCaps = ru != RedactionalUnit.Rozdzial && ru != RedactionalUnit.Oddzial,
                        VisualType = ru == RedactionalUnit.Rozdzial || ru == RedactionalUnit.Oddzial ? NumberVisualType.Arabic : NumberVisualType.Roman,
                        Prefix = ru.GetDescription() + " ",
                        Postfix = ".",
                        LineSpacing = LineSpacingValue.OnAndHalf
                    },

                    TitleOptions = new TitleOptions()
                    {
                        IsInNewLine = format.TitleOptions.IsInNewLine,
                        Alignment = TextAlignment.Center,
                        IsBold = true,
                        IsCaps = false,
                        LineSpacing = LineSpacingValue.OnAndHalf,
                        SpaceAfter = 0,
                        SpaceBefore = 0
                    }
                };
            }
            else
            {
                this.Format = format;
            }
        }

        #endregion

        #region Number, Title

        /// <summary>
        /// Aplikuje formatowanie dla numeru i tytułu
        /// </summary>
        protected void ExecuteNumberAndTitle()
        {
            // pobiera numer
            string num = ElementNumber;

            // Drops a trailing character equal to the postfix's first character, because the
            // postfix is appended again below: "5." with postfix "." becomes "5". An empty postfix
            // makes First throw, and the empty catch leaves num unchanged.
            try
            {
                // jeśli ostatnim zanakiem jest postfix to go usuwam (będe go dodawać później)
                if (!num.IsNullOrEmpty() && num.Last() == Format.NumberOptions.Postfix.First())
                {
                    num = num.RemoveLastChar();
                }
            }
            catch
            {
            }

            // czy konwertować numer do rzymskiego
            if (Format.NumberOptions.VisualType == NumberVisualType.Roman)
            {
                // num changes only when ToInt yields a non-zero value. If it yields 0 or throws,
                // the original text stays.
                try
                {
                    int temp = num.ToInt();
                    if (temp != 0)
                    {
                        num = temp.ArabicToRoman();
                    }
                }
                catch
                {
                }
            }

            // "[]" in prefix or postfix becomes a non-breaking space: prefix "A[]", num "5" and
            // postfix "." give "A", a non-breaking space and "5.". nr is empty only when prefix,
            // number and postfix are all empty, so only then is the heading skipped.
            string nr = Format.NumberOptions.Prefix.Replace("[]", "\u00A0") + num + Format.NumberOptions.Postfix.Replace("[]", "\u00A0");

            // jak niema numeru to nie piszemy
            if (!string.IsNullOrEmpty(nr))
            {
                // numer oraz tytuł w nowym paragrafie
                StartParagraph = GetParagraph();
                // wstawiam zakładkę lub tekst komparacji
                InsertBookmark();

                #region Formatowanie
                //Ustawiam formatowanie paragrafu
                StartParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                // These paragraph values are fixed here and do not come from Format.
                StartParagraph.ParagraphFormat.KeepWithNext = true;
                StartParagraph.ParagraphFormat.SpaceBefore = 14.0;
                StartParagraph.ParagraphFormat.SpaceAfter = 14.0;
                StartParagraph.ParagraphFormat.LineSpacing = 12.0;
                #endregion

                // In the offline views a historical Change or Delete gets "[", and a
                // non-historical element with an amendment footnote gets "<". Add, and every other
                // view, get no marker.
                string comparativePrefix = string.Empty;
                if (Builder.ViewType == SuteViewType.DocumentResorcOfflineDraft || Builder.ViewType == SuteViewType.DocumentResorcOfflineComparative)
                {
                    if (IsHistorical)
                    {
                        switch (Status)
                        {
                            case AmendmentStatus.Add:
                                break;
                            case AmendmentStatus.Change:
                                comparativePrefix = "[";
                                break;
                            case AmendmentStatus.Delete:
                                comparativePrefix = "[";
                                break;
                        }
                    }
                    else if (HasAmendmentFootnote)
                    {
                        comparativePrefix = "<";
                    }
                }

                // aplikuje formatowanie w staroeycm modelu redakcji do "NUMERU", w tym również wstawiam okreslenie typu: rozdział, ust., itp
                Run numberRun = new Run(Builder.Document) {Text = comparativePrefix+nr +  (Format.TitleOptions.IsInNewLine ? "" : " ") };
                numberRun.Font.Bold = Format.NumberOptions.IsBold;
                numberRun.Font.AllCaps = Format.NumberOptions.IsCaps;
                
                //Numer dodany
                bool tekstDodany = Element.Attribute("tekst-dodany").Value().ToBool();
                // Underline and strike-through come from the element's tekst-dodany and
                // tekst-skreslony attributes and affect only the number run.
                if (tekstDodany)
                {
                    numberRun.Font.Underline = Underline.Single;
                }

                // przepis uchylony
                bool tekstSkreslony = Element.Attribute("tekst-skreslony").Value().ToBool();
                if (tekstSkreslony)
                {
                    numberRun.Font.StrikeThrough = true;
                }

                // The kolor and kolor-podkreslenia colours are applied only when GetColor returns
                // a non-empty colour.
                Color colorNumer = GetColor("kolor", null);
                if (!ColorIsEmpty(colorNumer))
                {
                    numberRun.Font.Color = colorNumer;
                }
                
                // kolor podkreślenia?
                Color colorNumberUnderlineColor = GetColor("kolor-podkreslenia", null);
                if (!ColorIsEmpty(colorNumberUnderlineColor))
                {
                    numberRun.Font.UnderlineColor = colorNumberUnderlineColor;
                }
                
                // Runs after the attribute-based styling and before the run joins the paragraph.
                SetDifferentFont(numberRun);
            
                StartParagraph.Runs.Add(numberRun);

                // Dodaję Tytuł
                XElement title = Element.VELVENEX_GetElement("tytul");

                if (title.IsNotNull())
                {
                    #region Ind Tytuł

                    // When the title is not the first child node, every element before it is
                    // executed first, in document order. Non-element nodes between them are
                    // skipped.
                    if (title.PreviousNode.IsNotNull())
                    {
                        for (XNode elementBefore = Element.FirstNode; elementBefore != title; elementBefore = elementBefore.NextNode)
                        {
                            if (elementBefore is XElement)
                            {
                                XElement el = elementBefore as XElement;
                                ExecuteElement(el);
                                // Each element executed here, and the title below, gets widoczny
                                // set to false.GetValue().
                                el.Add(new XAttribute("widoczny", false.GetValue()));
                            }
                        }
                    }

                    ExecuteElement(title);
                    title.Add(new XAttribute("widoczny", false.GetValue()));

                    #endregion
                }
            }
        }

        #endregion

        #region Outline

        /// <summary>
        /// Level starts at 1, plus 1 when the parent is the root, plus the level of the first
        /// enclosing attachment, higher-order element or citation-parent RedactionElement found.
        /// Example: description "X", number "2", non-root parent and a higher-order ancestor "Y 1"
        /// at level 2 give the name "Y 1 X 2" and level 3.
        /// </summary>
        public override DocumentOutlineItem GetDocumentOutlineItem()
        {
            string name = Unit.GetDescription() + " " + ElementNumber;
            
            int level = 1;
            
            if ( Parent.IsNotNull() && Parent.IsRoot)
            {
                level++;
            }

            if (ParentAttachment.IsNotNull())
            {
                DocumentOutlineItem parentAttachmentOutlineItem = ParentAttachment.GetDocumentOutlineItem();
                name = parentAttachmentOutlineItem.Name + " " + name;
                level += parentAttachmentOutlineItem.Level;
            }
            else if (ParentHigherOrderElement.IsNotNull())
            {
                DocumentOutlineItem parentAttachmentOutlineItem = ParentHigherOrderElement.GetDocumentOutlineItem();
                name = parentAttachmentOutlineItem.Name + " " + name;
                level += parentAttachmentOutlineItem.Level;
            }
            else if (ParentCitation.IsNotNull() && ParentCitation.Parent is RedactionElement)
            {
                RedactionElement redEl = ParentCitation.Parent as RedactionElement;

                DocumentOutlineItem parentAttachmentOutlineItem = redEl.GetDocumentOutlineItem();
                // For an element inside a citation, " zm. " joins the redaction element's name to
                // this unit's name.
                name = parentAttachmentOutlineItem.Name +" zm. "+ name;
                level += parentAttachmentOutlineItem.Level;
            }

            return new DocumentOutlineItem() { Name = name, Level = level };
        }

        #endregion
    }
}
