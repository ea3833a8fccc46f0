/*
 * Serves as the base for inline text elements and provides helpers that decide spacing around
 * inline text. The helpers inspect the last runs of the builder's current paragraph and the XML
 * node that follows the element. ParentRedactionElement walks Parent links up to the nearest
 * RedactionElement. Each helper swallows any exception, then returns false or leaves the paragraph
 * unchanged.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Aspose.Words;
using CommonShared;
using System;
using System.Xml.Linq;


namespace VELVENEX.Export.DocumentElements
{
    public abstract class InlineTextElement : DocumentElement
    {
        public InlineTextElement(string elementName, XElement element, LegalActBuilder builder) :
            base(elementName, element, builder)
        {

        }

        /// <summary>
        /// Wykonuje element
        /// </summary>
        public override DocumentElement Execute()
        {
            //Te elementy nie są wykonywane bezpośrednio - wykonuje je RedactionElement
            return this;
        }

        /// <summary>
        /// Powoduje wyszukanie parenta typu RedactionElement
        /// </summary>
        protected RedactionElement ParentRedactionElement
        {
            get
            {
                if (Parent.IsNotNull())
                {
                    // The walk starts at Parent, so the element itself is never returned; null
                    // results when no ancestor is a RedactionElement.
                    return GetParentRedactionElement(Parent);
                }

                return null;
            }
        }
        private RedactionElement GetParentRedactionElement(DocumentElement parent)
        {
            if (parent is RedactionElement)
            {
                return parent as RedactionElement;
            }

            if (parent.Parent.IsNotNull())
            {
                return GetParentRedactionElement(parent.Parent);
            }

            return null;
        }

        /// <summary>
        /// Sprawdza czy poprzedni dokument zakończony jest spacją
        /// </summary>
        protected bool PrevoiusRunIsSpace()
        {
            try
            {
                // Only the last run counts, and its whole text must be one space or one
                // non-breaking space; a run "a " gives false.
                if (Builder.CurrentParagraph.IsNotNull() && Builder.CurrentParagraph.Runs.Count > 0)
                {
                    if (Builder.CurrentParagraph.Runs[Builder.CurrentParagraph.Runs.Count - 1].Text == " "
                        || Builder.CurrentParagraph.Runs[Builder.CurrentParagraph.Runs.Count - 1].Text == "\u00A0")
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
        /// Sprawdza czy następny element rozpoczyna się od nawiasu...
        /// </summary>
        protected bool NextNodeStartWithBracket(params string[] brackets)
        {
            // Null or empty brackets default to a closing parenthesis.
            if (brackets.IsNull() || brackets.Length == 0)
            {
                brackets = new string[] { ")" };
            }

            try
            {
                if (Element.IsNotNull() && Element.NextNode.IsNotNull())
                {
                    XNode nextNode;
                    // A whitespace-only text node is skipped in favour of the next element, so
                    // whitespace between elements does not hide a following bracket.
                    if (Element.NextNode is XText && Element.NextNode.Value("").IsNullOrWhiteSpace())
                    {
                        nextNode = Element.NextElement();
                    }
                    else
                    {
                        nextNode = Element.NextNode;
                    }

                    if (nextNode.IsNotNull())
                    {
                        foreach (string b in brackets)
                        {
                            if (nextNode.Value("").StartsWith(b))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        protected bool NextNodeStartWithBracketDotOrOther()
        {
            try
            {
                // Unlike NextNodeStartWithBracket, this checks the next node's raw string without
                // skipping whitespace. An element's string starts with "<", so matches come from
                // text nodes.
                if (Element.IsNotNull() && Element.NextNode.IsNotNull()
                    && Element.NextNode.ToString().StartsWith(false, ")", ".", ",", ";"))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Usuwa spację z poprzedniego Run`a jeżeli jest nią poprzedni Run i jest przed nim pozycja typu:
        /// 1) lit.- literka, np. a), f)
        /// 2) NUmerem
        /// 3) pozem
        /// </summary>
        protected void RemoveSpaceIfPreviousIsBracket()
        {
            try
            {
                // Removes the trailing space run only when the run before it ends with "(". For
                // example, runs "(" and " " leave just "(", so no space follows an opening
                // bracket.
                if (PrevoiusRunIsSpace() && Builder.CurrentParagraph.Runs.Count > 1
                    && Builder.CurrentParagraph.Runs[Builder.CurrentParagraph.Runs.Count - 2].Text.EndsWith("("))
                {
                    Builder.CurrentParagraph.Runs.RemoveAt(Builder.CurrentParagraph.Runs.Count - 1);
                }
            }
            catch
            {
            }
        }
    }
}
