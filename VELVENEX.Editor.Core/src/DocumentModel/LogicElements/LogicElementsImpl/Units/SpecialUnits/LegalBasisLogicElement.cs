/*
 * Recognises a legal-basis unit by its opening phrase and splits legal-basis text into fragments,
 * one per cited act. The logic element hands the shared pattern array RE to the base-class
 * matchers, both for static detection of raw text and for its own Text, and it reports no unit
 * number or start text. LegalBasisFragment.GetFragments first removes parenthesised "Dz."
 * references, then splits on "ustawy". For every piece after the first, it keeps the text from the
 * first article reference or closing parenthesis onward.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal class LegalBasisLogicElement : UnitLogicElementBase
    {
        /// <summary>
        /// One string holds every alternative, each anchored at the start and allowing leading
        /// whitespace, so a text is a legal basis when any of the opening phrases begins it.
        /// </summary>
        private static string[] RE = new string[] { "(^(\\s+)?Na\\spodstawie)|(^(\\s+)?Na(\\s+)podstawie)|(^(\\s+)?\\tNa\\spodstawie)|(^(\\s+)?Działając\\sna\\spodstawie)|" +
                                                   "(^(\\s+)?Porozumienie\\szawarto\\sna\\spodstawie)|(^(\\s+)?Porozumienie\\szawarte\\sna\\spodstawie)|(^(\\s+)?W\\szwiązku\\sz\\s)" +
                                                   "|(^(\\s+)?Zgodnie\\sz\\sart\\.)" };

        public static bool IsAs(string text)
        {
            return IsAs(text, RE);
        }

        public static string GetMatchText(string text)
        {
            return GetMatchText(text, RE);
        }

        public override RedactionalUnit UnitType => RedactionalUnit.PodstawaPrawna;

        public override string UnitName => "podstawa-prawna";

        public override EditorCommandId CommandId => EditorCommandId.InsertLegalBasisEditorCommandId;

        public LegalBasisLogicElement(DocumentElement documentElement) : base(documentElement) { }

        public override string GetIsAsText() { return GetMatchText(Text, RE); }

        public override string GetUnitNumber() { return string.Empty; }

        public override string GetStartText() { return string.Empty; }
    }

    internal class LegalBasisFragment
    {
        public string Text { get; private set; }

        public LegalBasisFragmentType Type { get; private set; }

        public string TextAfterFirstArticle { get; private set; }

        /// <summary>
        /// Tworzy listę fragmentów podstawy prawnej w oparciu o zawartość tekstu wstawionego jako podstawa prawna
        /// </summary>
        public static List<LegalBasisFragment> GetFragments(string text)
        {
            // The list stays empty when the text check fails, so callers get no fragments rather
            // than an exception.
            List<LegalBasisFragment> fragments = new List<LegalBasisFragment>();

            if (text.IsNotNullOrEmpty())
            {
                // Strips references such as "(Dz. U. poz. 5)" or "(tj. Dz. U. poz. 5)" so their
                // parentheses and dots don't mislead the anchor search below.
                string re = "\\((tj\\.)?(\\s)?Dz\\.[0-9\\s\\w\\.\\,]+\\)";
                text = Regex.Replace(text, re, string.Empty);

                // The word "ustawy" marks where each act is named. For example, "Na podstawie art.
                // 5 ustawy X art. 7" splits into "Na podstawie art. 5 " and " X art. 7".
                string[] registerTexts = text.Split(new string[] { "ustawy" }, System.StringSplitOptions.RemoveEmptyEntries);

                bool firstLoop = true;
                foreach (string registerText in registerTexts)
                {
                    // Anchors are tried in order: "art.", then a bare "art" at the start or after
                    // a space, then "),", then ")". The first one found decides where the
                    // after-text begins.
                    int indexPos = (registerText.IndexOf("art."));

                    if (indexPos == -1)
                    {
                        if (registerText.StartsWith("art") || registerText.Contains(" art")) { indexPos = registerText.IndexOf("art"); }
                    }
                    string textAfter = string.Empty;

                    if (indexPos != -1) { textAfter = registerText.Substring(indexPos); }
                    else
                    {
                        indexPos = (registerText.IndexOf("),"));
                        if (indexPos != -1) { textAfter = registerText.Substring(indexPos); }
                        else
                        {
                            indexPos = (registerText.IndexOf(")"));
                            if (indexPos != -1)
                            {
                                // A piece that ends in ") i" or ") oraz" only closes a list that
                                // continues into the next act, so it gets no after-text.
                                if ((registerText.Trim().EndsWith(") i")) || (registerText.Trim().EndsWith(") oraz"))) { textAfter = string.Empty; }
                                else { textAfter = registerText.Substring(indexPos); }
                            }
                        }
                    }

                    LegalBasisFragment fragment;

                    // The first piece precedes any act name, so it is typed Start and its computed
                    // after-text is discarded. Later pieces are Standard and keep it, which stays
                    // empty when no anchor was found.
                    if (firstLoop) { fragment = new LegalBasisFragment { Type = LegalBasisFragmentType.Start, Text = registerText, TextAfterFirstArticle = string.Empty }; }
                    else { fragment = new LegalBasisFragment { Type = LegalBasisFragmentType.Standard, Text = registerText, TextAfterFirstArticle = textAfter }; }

                    fragments.Add(fragment);

                    firstLoop = false;
                }
            }
            return fragments;
        }
    }
}
