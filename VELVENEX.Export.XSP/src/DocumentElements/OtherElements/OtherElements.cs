/*
 * Converts the metadata elements 'metryczka' and 'metryka' into a SET 'tytul' placed directly
 * under the target root. The converted children of the metadata element follow as siblings of that
 * title. Metryczka assembles the title from fragments in a fixed order: a registry number, the
 * plain number with the uppercased act type, the issuing body with an optional footnote, and the
 * date. Footnote text found in LapxXml is collected in the shared SetFootnotes element, which
 * XspController.Convert appends to the finished root.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.Enumerations.LegalAct;

namespace VELVENEX.Export.XSP.DocumentElements.OtherElements
{
    /// <summary>
    /// Element 'Metryczka'.
    /// </summary>
    [ElementName("metryczka")]
    public class Metryczka : DocumentElement
    {
        public Metryczka(XElement element, XElement parent)
            : base("metryczka", element, parent)
        {
        }

        /// <summary>
        /// The test runs against the lowercased, trimmed number, so 'Rej. 12' and ' REJ.12' both
        /// count as registry numbers.
        /// </summary>
        private const string REGISTRY_NUMBER = "rej.";

        public override DocumentElement Execute()
        {
            var title = this.CreateElement("tytul");

            // Called with false, so a registry number goes first in the title. A plain number is
            // emitted only from createLegalActTypeFragment.
            this.createNumberFragment(title, false);
            this.createLegalActTypeFragment(title);
            this.createLegislativeBodyFragment(title);
            this.createDateFragment(title);

            this.Parent.Add(title);
            // Children go to Parent, not into the title, so they follow it as siblings. Only child
            // elements are converted; text directly under metryczka is skipped.
            this.ExecuteElements(this.Parent);
            return this;
        }

        /// <summary>
        /// withType selects the kind of number a call handles: false emits only a registry number
        /// and true only a plain one. This way each number appears once across the two calls.
        /// </summary>
        private void createNumberFragment(XElement tytul, bool withType)
        {
            string number = (string)this.Element.Attribute("numer");
            if (!string.IsNullOrEmpty(number))
            {
                var fragment = this.CreateElement("fragment");
                if (number.ToLower().Trim().StartsWith(REGISTRY_NUMBER))
                {
                    if(withType)
                    {
                        return;
                    }
                    var blok = this.CreateElement("blok");
                    blok.Add(new XAttribute("wyrownanie", "do-lewej"));
                    var b = this.CreateElement("b");
                    // The number text keeps its original casing; only the test uses the lowercased
                    // form.
                    b.Add(new XText(number));
                    blok.Add(b);
                    fragment.Add(blok);
                    fragment.Add(this.CreateElement("nl"));
                    fragment.Add(this.CreateElement("nl"));
                }
                else
                {
                    if (!withType)
                    {
                        // A plain number is placed by the withType call.
                        return;
                    }
                    // For example, numer '15' yields the text ' NR 15'.
                    fragment.Add(new XText(" NR " + number));
                }
                if (fragment.Nodes().Count() > 0)
                {
                    tytul.Add(fragment);
                }
            }
        }
        private void createDateFragment(XElement tytul)
        {
            var dt = new XmlDateTime((string)this.Element.Attribute("data")).Date;
            string dtString = string.Empty;
            // A date that parses to DateTime.MinValue gets a dotted placeholder with the current
            // year at run time instead of a real date.
            if (dt == DateTime.MinValue)
            {
                dtString = "z dnia .............. " + DateTime.Now.Year.ToString() + " r.";
            }
            else
            {
                dtString = dt.GetDateName("z dnia");
            }

            var fragment = this.CreateElement("fragment");
            fragment.Add(this.CreateElement("nl"));
            fragment.Add(this.CreateElement("nl"));
            fragment.Add(new XText(dtString));
            tytul.Add(fragment);
        }
        private void createLegislativeBodyFragment(XElement tytul)
        {
            // Without the 'organ-wydajacy' attribute no body fragment is emitted at all, and no
            // footnote is emitted with it.
            if (this.Element.VELVENEX_HasAttribute("organ-wydajacy"))
            {
                var fragment = this.CreateElement("fragment");
                var b = this.CreateElement("b");
                b.Add(new XText((string)this.Element.Attribute("organ-wydajacy")));
                fragment.Add(b);
                if (this.Element.VELVENEX_HasElement("przypis-organu-wydajacego"))
                {
                    var fn = this.Element.VELVENEX_GetElement("przypis-organu-wydajacego");
                    var przypis = this.CreateElement("przypis");
                    // The przypis element carries only the number. The footnote text is looked up
                    // in LapxXml by the footnote element's id or oid and appended to SetFootnotes
                    // under the same nr, which keeps the two paired.
                    przypis.Add(new XAttribute("nr", (string)fn.Attribute("nr")));
                    
                    this.AppentFootnoteText(this.GetElementId(fn), (string)fn.Attribute("nr"));
                    
                    fragment.Add(przypis);
                }
                tytul.Add(fragment);
            }
        }
        /// <summary>
        /// Metoda odczytuje rodzaj aktu prawnego.
        /// </summary>
        /// <returns></returns>
        private void createLegalActTypeFragment(XElement tytul)
        {
            var root = DocumentElement.LapxXml.Name.LocalName;
            // The act type comes from the local name of the lapx root, not from this element.
            LegalActType rodzaj = (LegalActType)typeof(LegalActType).GetEnumByName(root);
            var rodzajFragment = this.CreateElement("fragment");
            var b = this.CreateElement("b");
            b.Add(new XText(rodzaj.GetDescription().ToUpper()));
            // This adds the ' NR' fragment to tytul before rodzajFragment is added, so in the
            // title the number fragment precedes the type fragment.
            createNumberFragment(tytul, true);
            rodzajFragment.Add(b);
            rodzajFragment.Add(this.CreateElement("nl"));
            tytul.Add(rodzajFragment);
        }
    }

    /// <summary>
    /// Element 'Metryka'.
    /// </summary>
    [ElementName("metryka")]
    public class Metryka : DocumentElement
    {
        public Metryka(XElement element, XElement parent)
            : base("metryka", element, parent)
        {
        }

        public override DocumentElement Execute()
        {

            // Only a child element 'organ-wydajacy' is read here, unlike Metryczka, which uses an
            // attribute of that name. Its nodes, text included, become one title fragment.
            if (this.Element.VELVENEX_HasElement("organ-wydajacy"))
            {
                var element = this.CreateElement("tytul");
                var fragment = this.CreateElement("fragment");
                this.ExecuteNodes(this.Element.VELVENEX_GetElement("organ-wydajacy"), fragment);
                element.Add(fragment);
                this.Parent.Add(element);
            }
            // Every child element is then dispatched into Parent, organ-wydajacy included. That
            // child is emitted again only if a class is found for its name.
            ExecuteElements(this.Parent);
            return this;
        }
    }
}
