/*
 * Turns a "podzial-strony" element into a page break, or into a new-page section break when the
 * requested orientation differs from the current section's, and then sets the orientation. Inside
 * a "komorka" cell it does nothing. Where the break goes depends on whether the element is in an
 * attachment, a justification or a title. Every break goes through InsertBreak, which retries once
 * after ending the table if the builder refuses to break inside one.
 */
using System.Xml.Linq;
using PropCommonShared = CommonShared;
using Solmeren.Common.LegalActXml;
using Aspose.Words;
using CommonShared.Attributes;
using System;
using VELVENEX.Configuration;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("podzial-strony")]
    public sealed class PodzialStrony : InlineTextElement
    {
        #region Constructor

        public PodzialStrony(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("podzial-strony", element, builder) 
        { }

        #endregion Constructor

        public override DocumentElement Execute()
        {
            if (this.Element.GetParent("komorka").IsNotNull())
                return this;

            string orientation = Element.Attribute("orientacja").Value();
            int defaultOrientation = Builder.CurrentSection.PageSetup.Orientation.ToInt();
            // Orientation is compared as an int: "pozioma" maps to 2, any other non-empty value to
            // 1, and an empty attribute to the current section's value. Matching the switch below,
            // 1 is portrait and 2 is landscape. For example, "pozioma" in a portrait section
            // compares 1 with 2 and produces a new-page section break.
            int destinationOrientation = string.IsNullOrEmpty(orientation) ? defaultOrientation : orientation == "pozioma" ? 2 : 1;

            if (!this.IsInAttachment && !this.IsInBinaryAttachment)
            {
                // In the main body, a paragraph break comes first when the element is under a
                // redaction element, a section element or Uzasadnienie, except in legislator mode.
                if (this.ParentRedactionElement.IsNotNull() || this.Parent is SectionElement || this.Parent is OtherElements.Uzasadnienie)
                {
                    if(!Builder.IsLegislator)
                        this.InsertBreak(BreakType.ParagraphBreak);
                }

                // Inside a justification whose parent is "tytul", no page or section break is
                // added. The paragraph break above and the orientation change below still apply.
                if (!(this.IsInJustification && Parent.ElementName.Equals("tytul")))
                {                    
                    if (defaultOrientation != destinationOrientation)
                    {
                        this.InsertBreak(BreakType.SectionBreakNewPage);
                    }
                    else
                    {
                        this.InsertBreak(BreakType.PageBreak);
                    }
                }
            }
            else if(Parent.ElementName != "tytul" && Parent.ElementName != "zalacznik")
            {
                if(defaultOrientation != destinationOrientation)
                {
                    this.InsertBreak(BreakType.SectionBreakNewPage);
                }
                else
                {
                    this.InsertBreak(BreakType.PageBreak);
                }
            }

            // The orientation is set after the break, so it lands on the section the break opened.
            // An empty attribute keeps the current orientation.
            if (!string.IsNullOrEmpty(orientation))
            {
                switch (destinationOrientation)
                {
                    case 1:
                        Builder.CurrentSection.PageSetup.Orientation = Orientation.Portrait;
                        break;
                    case 2:
                        Builder.CurrentSection.PageSetup.Orientation = Orientation.Landscape;
                        break;
                    default:
                        break;
                }
            }
            return this;
        }

        /// <summary>
        /// Wraps insertBreak. If the builder reports that it cannot insert the break inside a
        /// table, the table is ended and the break retried once. Other InvalidOperationExceptions
        /// are swallowed. If the retry fails, the error is logged when a log file path exists, and
        /// the export continues without the break.
        /// </summary>
        private void InsertBreak(BreakType type)
        {
            try
            {
                insertBreak(type);
            }
            catch (InvalidOperationException ex)
            {
                try
                {
                    if (ex.Message.Contains("Cannot insert the requested break inside a table"))
                    {
                        Builder.EndTable();
                        insertBreak(type);
                    }
                }
                catch (Exception ex2)
                {
                    try
                    {
                        string logFile = Solmeren.Common.Utils.GetLogFilePath();
                        if (logFile.IsNotNull())
                            AppLogFile.LogException(ex2, logFile);
                    }
                    catch
                    {

                    }
                }
            }
        }

        private void insertBreak(BreakType type)
        {
            // Outside table cells, a paragraph that holds non-blank text is closed first, so the
            // break goes into a fresh paragraph. An empty or whitespace-only paragraph is reused.
            if (Builder.CurrentParagraph.IsNotNull() && !Builder.CurrentParagraph.IsInCell)
            {
                string text = Builder.CurrentParagraph.GetText();
                if (text.IsNotNullOrEmpty() && text.Trim().IsNotNullOrEmpty())
                    Builder.InsertParagraph();
            }

            this.Builder.InsertBreak(type);
        }
    }
}
