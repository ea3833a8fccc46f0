/*
 * Recognises article headings such as "Art. 12." and exports them as XML. The RE pattern drives
 * detection, match text, start text and the unit number through base-class helpers. GetXml starts
 * from the base XML. When the text runs straight into a numbered ustep or a § paragraf, GetXml
 * rebuilds the element so that part becomes a nested child.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class ArticleUnitLogicElement : UnitLogicElementBase
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Artykul; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "artykul"; }
        }
        /// <summary>
        /// Anchored at the start of the text, this matches "Art.", an optional space, digits with
        /// one optional word character (the numer group) and an optional dot, so "Art. 3b." gives
        /// numer "3b".
        /// </summary>
        private const string RE = @"(^Art\.\s?(?<numer>[0-9]+\w?)\.?)";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendArticleUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }

        public ArticleUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }

        public override XElement GetXml()
        {

            var artykul = base.GetXml();
            // Any exception while reading the configuration is swallowed, so the element is left
            // without symbol-wysrodkowany and the export carries on.
            try
            {
                if (Control.ZipxConf.DocumentOptions.Artykul.NrPosition == NumberPosition.center)
                {
                    artykul.Add(new XAttribute("symbol-wysrodkowany", NumberAlignmentAttribute.GetValue(true)));
                }
                else
                {
                    artykul.Add(new XAttribute("symbol-wysrodkowany", NumberAlignmentAttribute.GetValue(false)));
                }
            }
            catch
            {
                //pobieranie konf nie dziala dla check in
            }
            // Matches when a digit follows the article number's dot, as in "Art. 5. 1. Tekst". It
            // is tested before the § form, which needs "§" in that place.
            if (IsAs(Text, @"(^Art\.\s?[0-9]+\w?\.(\s+)?[0-9]\.?)"))
            {
                // The rebuilt element gets a fresh id and copies only nr, so other attributes of
                // the base element, including symbol-wysrodkowany, are not carried over.
                var artykulNowy = new XElement(N(this.UnitName),
                    new XAttribute("id", "{}".GenerateId()),
                    new XAttribute("nr", artykul.Attribute("nr").Value())
                   );

                var ustep = new XElement(N("ustep"),
                    new XAttribute("id", "{}".GenerateId()));

                // tmp turns true at the first child without indeks-gorny whose text opens a ustep.
                // Earlier children stay directly under the article, and every later child moves
                // into the ustep.
                var tmp = false;
                foreach (var item in artykul.Elements())
                {
                    if (!tmp && SubParagraphUnitLogicElement.IsAs(item.Value()) && item.Attribute("indeks-gorny").IsNull())
                    {
                        var subParagrapth = new SubParagraphUnitLogicElement(new DummyDocumentElement(item.Value()));
                        ustep.Add(new XAttribute("nr", subParagrapth.GetUnitNumber()));

                        // The remainder is added only when it still has text, so a child holding
                        // just "1." leaves no empty node.
                        var x = subParagrapth.RemoveStartNumber(item, subParagrapth.GetStartText());
                        if (x.Value().IsNotNullOrEmpty())
                        {
                            ustep.Add(x);
                        }
                        tmp = true;
                        continue;
                    }
                    else if (tmp)
                    {
                        ustep.Add(item);

                    }
                    else
                    {
                        artykulNowy.Add(item);
                    }
                }
                // The ustep is appended even when no child qualified; it is then empty and has no
                // nr.
                artykulNowy.Add(ustep);
                return artykulNowy;
            }
            // For "Art. 5. § 2. Tekst", PARAGRAPH is "§ 2. " and PARAGRAPH_NUMBER is "2".
            var tmpRe = @"^Art\.\s?(?<ARTICLE_NUMBER>[0-9]+)\w?\.\s+?(?<PARAGRAPH>§\s?(?<PARAGRAPH_NUMBER>[0-9]+)\w?\.\s*)";
            var match = Regex.Match(Text, tmpRe);
            if (match.Success)
            {
                var artykulNowy = new XElement(N(this.UnitName),
                    new XAttribute("id", "{}".GenerateId()),
                    new XAttribute("nr", artykul.Attribute("nr").Value())
                    );
                // The base element itself is renamed and nested, keeping its attributes, but its
                // nr is replaced by the § number.
                artykul.Name = N("paragraf");
                artykul.Attribute("nr").Value = match.Groups["PARAGRAPH_NUMBER"].Value;
                foreach (var textNode in artykul.DescendantNodes().OfType<XText>().ToList())
                {
                    // Replace removes every occurrence of the § prefix in each text node, not only
                    // the first.
                    textNode.Value = textNode.Value.Replace(match.Groups["PARAGRAPH"].Value, "");
                }
                artykulNowy.Add(artykul);
                return artykulNowy;

            }
            return artykul;
            
        }
        public override string GetUnitNumber()
        {
            return GetUnitNumber(RE, "Art", ".");
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }

    }
}
