/*
 * Base class for numbered structural units. Execute sets the current paragraph's style from the
 * subclass's GetStyle and inserts the number as Aspose.Words runs: prefix and number, an optional
 * superscript index, then postfix and separator. It then renders the child nodes. Subclasses
 * customise the style, NrPrefix, NrPostfix, IsNumberBold and, where needed, AddNewParagraph, which
 * defaults to true here.
 */
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    abstract class RedactionUnitElement : DocumentElement
    {
        NestingPointLetterHelper nestingHelper = new NestingPointLetterHelper();
       

        public RedactionUnitElement(string elementName, XElement xmlElement, DocumentElementBuilder builder) : base(elementName, xmlElement, builder)
        {
        }

        public NestingPointLetterHelper NestingStyleHelper
        {
            get { return nestingHelper; }
            set { nestingHelper = value; }
        }

        public virtual bool IsNumberBold { get;  }

        public virtual string NrPrefix()
        {
            return string.Empty;
        }
        public virtual string NrPostfix()
        {
            return ".";
        }

        public override DocumentElement Execute()
        {
            Builder.CurrentParagraph.ParagraphFormat.Style = GetStyle().GetStyle(Builder.Document);

            var elementNumber = GetElementNumber();

            // A non-empty prefix is separated from the number by a non-breaking space. NrPrefix is
            // called twice here, so an override is expected to return the same value on both
            // calls.
            Run run = new Run(Builder.Document, $"{NrPrefix()}{(NrPrefix().IsNotNullOrEmpty() ? '\u00A0'.ToString() : string.Empty)}{elementNumber}");

            if (IsNumberBold)
                run.Font.Style = JaltavelStyles.Style_P_pogrubienie.GetStyle(Builder.Document);
            
            Builder.InsertNode(run);

            // The optional "nr-indeks-gorny" attribute is written as its own run in the
            // superscript style, or the bold superscript style when IsNumberBold is true.
            var indirektUst = XmlElement.Attribute("nr-indeks-gorny").Value();

            if (indirektUst.IsNotNullOrEmpty())
            {
                run = new Run(Builder.Document,indirektUst);
                if(IsNumberBold)
                    run.Font.Style=JaltavelStyles.Style_IG_P_indeks_górny_i_pogrubienie.GetStyle(Builder.Document);
                else
                    run.Font.Style=JaltavelStyles.Style_IG_indeks_górny.GetStyle(Builder.Document);
                Builder.InsertNode(run);
            }

            // For the listed names the postfix is followed by a tab; for any other name, such as
            // "ustep" or "cyfra-rzymska", by a non-breaking space. Example: a "ustep" numbered "2"
            // with the default "." postfix ends as "2." plus a non-breaking space.
            var isUnbreakableSpace = (ElementName == "punkt" || ElementName == "litera" || ElementName == "tiret" || ElementName == "podwojne-tiret" || ElementName=="pauza");

            run = new Run(Builder.Document, $"{NrPostfix()}{(!isUnbreakableSpace ? '\u00A0' : '\t')}");
           
            if(IsNumberBold)
                run.Font.Style=JaltavelStyles.Style_P_pogrubienie.GetStyle(Builder.Document);
            Builder.InsertNode(run);
            // Child nodes are rendered only after the number runs are inserted, so their content
            // follows the number in the paragraph.
            ExecuteNodes();
            DebugStyleNotificationExecute();
            return this;
        }

        protected virtual string GetFormatedNumberText(string nr)
        {
             
            return nr;
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
