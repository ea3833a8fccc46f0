/*
 * Base for the structural headings (book, part, title, division, chapter, branch). Execute reads
 * the element number, builds the heading text from the subclass's heading word and adds it as the
 * first element, then executes the child elements so they follow the heading. Subclasses supply
 * GetHigherElementTitle and GetTitleStyle, and they may override the style, the new-line flag and
 * the number-conversion flag.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    internal abstract class HigherOrderUnit : DocumentElement
    {
        public HigherOrderUnit(string elementName, XElement xmlElement, DocumentElementBuilder builder) :
            base(elementName, xmlElement, builder)
        {

        }

        /// <summary>
        /// Every subclass in this document overrides this; the base returns the part/book style.
        /// </summary>
        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_008_CZESC_KSIEGA;
            return JaltavelStyles.Style_008_CZESC_KSIEGA;
        }

        private bool isInCitation()
        {
            XElement parent = XmlElement.Ancestors("cytowanie").FirstOrDefault();

            if (parent != null)
                return true;
            else
                return false;
        }

        public abstract JaltavelStyles GetTitleStyle();

        public virtual bool ShowElementTitleInNewLine
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The order matters: the heading must be added before ExecuteElements, or the children
        /// would be written ahead of it.
        /// </summary>
        public override DocumentElement Execute()
        {
            string nr = GetElementNumber();

            String title = GetElementTextWithNumber(nr);
            
            AddElementAsFirstElement(title);
            DebugStyleNotificationExecute();
            ExecuteElements();
            return this;
        }

        public abstract string GetHigherElementTitle
        {
            get;
        }

        public string GetElementTextWithNumber(string nr)
        {
            string newNumber = nr;
            // When true, the number is passed through ArabicToRoman and gets a trailing period
            // appended; when false, it is used as-is.
            if (ConvertNrToArabicNumber)
                newNumber = String.Format("{0}.", nr.ArabicToRoman());

            // With conversion off, title "Rozdział" and nr "3" give "Rozdział 3".
            return string.Format("{0} {1}", GetHigherElementTitle, newNumber);
        }

        public virtual bool ConvertNrToArabicNumber
        {
            get
            {
                return true;
            }
        }
    }
}
