/*
 * Spacing helpers for inline elements such as links. They check whether the current paragraph ends
 * in a plain or hard space, and drop that space right after "(". They also check whether the next
 * XML text starts with ")". Every method catches all exceptions and falls back to false or doing
 * nothing.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.ReferencesUnits
{
    internal class InlineElementHelper
    {
        private DocumentElementBuilder builder;

        public InlineElementHelper(DocumentElementBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// Only a last run whose whole text is " " or U+00A0 counts. A run that merely ends in a
        /// space does not.
        /// </summary>
        internal bool PrevoiusRunIsSpace()
        {
            try
            {
                if (builder.CurrentParagraph.IsNotNull() && builder.CurrentParagraph.Runs.Count > 0)
                {
                    //checks both space types - white space and hard space - \u00A0
                    if (builder.CurrentParagraph.Runs[builder.CurrentParagraph.Runs.Count - 1].Text == " " || builder.CurrentParagraph.Runs[builder.CurrentParagraph.Runs.Count - 1].Text == '\u00A0'.ToString())
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Example: runs "(", " " lose the trailing space, so the link that follows sits right
        /// after the bracket.
        /// </summary>
        internal void RemoveSpaceIfPreviousIsBracket()
        {
            try
            {
                if (PrevoiusRunIsSpace() && builder.CurrentParagraph.Runs.Count > 1 && builder.CurrentParagraph.Runs[builder.CurrentParagraph.Runs.Count - 2].Text.EndsWith("("))
                {
                    builder.CurrentParagraph.Runs.RemoveAt(builder.CurrentParagraph.Runs.Count - 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// XNode.ToString gives markup starting with "&lt;" for elements, so only a text node
        /// beginning with ")" counts.
        /// </summary>
        internal bool NextNodeStartWithBracket(XElement xmlelement)
        {
            try
            {
                if (xmlelement.IsNotNull() && xmlelement.NextNode.IsNotNull() && xmlelement.NextNode.ToString().StartsWith(")"))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
