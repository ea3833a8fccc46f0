/*
 * Builds the Polish amendment footnote for a changed element of a consolidated document. It starts
 * with a prefix chosen by link type, then adds the amended unit path from the `Parent` chain and
 * the amending act's type, number, body, date and optional title. It then adds the journal
 * reference and the binding date. The result ends with one period. Through the out parameter it
 * also returns a shorter text, built from the prefix, units and act type name only.
 */
using System;
using DALDADOR.Common.LegalActs.LegalActSections;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Legislator.Configuration.Controllers;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    class ConsolidationChangeInfo
    {
        /// <summary>
        /// Ujednolicenie zmienianego dokumentu
        /// </summary>
        public LinkTypeValues Type { get; set; }
        /// <summary>
        /// Nowelizowana jednostka zmienianego dokumentu
        /// </summary>
        public ConsolidationChangeItemInfo Parent { get; set; }
        /// <summary>
        /// Id dokumentu zmienianego
        /// </summary>
        public string DocumentId { get; set; }
        /// <summary>
        /// Id załącznika zmienianego
        /// </summary>
        public string AttachmentId { get; set; }
        /// <summary>
        /// Id elementu zmienianego
        /// </summary>
        public string ElementId { get; set; }

        /// <summary>
        /// When true, the unit path is skipped and the plain act type description replaces its
        /// amendment genitive name.
        /// </summary>
        public bool IsTechnicalAmendment { get; set; }

        /// <summary>
        /// Dziennik ustawy
        /// </summary>
        public ILegalActJournalReadOnlySection Journal { get; set; }
        /// <summary>
        /// Wiązanie ustaw
        /// </summary>
        public ILegalActBindingReadOnlySection Binding { get; set; }
        /// <summary>
        /// Informacje o ustawie nowelizującej
        /// </summary>
        public Mark LegalActMark { get; set; }

        /// <summary>
        /// Generuje wzmiankę o nowelizacji
        /// </summary>
        /// <param name="confgFileController"></param>
        /// <param name="changedElementFootnoteShortText"></param>
        /// <returns></returns>
        public string GetFootnoteText(IConfigFileControllerSingleton confgFileController, out string changedElementFootnoteShortText)
        {
            changedElementFootnoteShortText = String.Empty;

            string footnoteText = string.Empty;

            // Link types other than the three handled here give no prefix, so the text starts with
            // the units.
            switch (Type)
            {
                case LinkTypeValues.AmendmentAddingTag:
                    // An addition inside an attachment gets the same "W brzmieniu ustalonym przez"
                    // prefix as a change, not "Dodany przez".
                    if (AttachmentId.IsNotNullOrEmpty())
                        footnoteText += "W brzmieniu ustalonym przez ";
                    else
                        footnoteText += "Dodany przez ";
                    break;
                case LinkTypeValues.AmendmentChangeTag:
                    footnoteText += "W brzmieniu ustalonym przez ";
                    break;
                case LinkTypeValues.AmendmentRepealTag:
                    footnoteText += "Przez ";
                    break;
            }

            // jednostki
            var consolidationChangeItemInfo = Parent;
            string units = String.Empty;

            if (!IsTechnicalAmendment)
            {
                // Walks from the nearest unit up to the root and prepends each piece, so the
                // outermost unit comes first. Example: a child with short name "A" and number "3"
                // whose parent has "B" and "2" gives "B 2 A 3 ". Units with no short name and no
                // number add nothing.
                while (consolidationChangeItemInfo.IsNotNull())
                {
                    string unitText = string.Empty;
                    // sposób formatowania jednostek
                    NumberFormatAttribute numberFormatAttribute = consolidationChangeItemInfo.Unit.GetNumberFormat();
                    if (numberFormatAttribute.IsNotNull() && numberFormatAttribute.HasAmendmentShortName)
                    {
                        unitText += numberFormatAttribute.AmendmentShortName + " ";
                    }

                    if (consolidationChangeItemInfo.Number.IsNotNullOrEmpty())
                    {
                        unitText += consolidationChangeItemInfo.Number + " ";
                    }

                    units = unitText + units;
                    consolidationChangeItemInfo = consolidationChangeItemInfo.Parent;
                }
            }

            footnoteText += units;

            // rodzaj i tytuł
            string actText = string.Empty;

            MarkFullTitle c = this.LegalActMark.FullTitle;

            if (IsTechnicalAmendment)
                actText += c.Type.GetDescription();
            else
                actText += c.Type.GetAmendmentGenitiveName();

            // The short text is taken here, before the act number, legislative body, date and
            // title are added, and it ends with the type's multiple-footnotes text instead.
            changedElementFootnoteShortText = footnoteText +
                actText + ", " + c.Type.GetAmendmentMultipleFootnotesText();

            if (c.Numbers.Default.IsNotNull() && c.Numbers.Default.Number.IsNotNullOrEmpty())
                actText += " Nr " + c.Numbers.Default.Number;
            if (c.LegislativeBodies.First.IsNotNull() &&
                c.LegislativeBodies.First.Genetive.IsNotNullOrEmpty())
                actText += " " + c.LegislativeBodies.First.Genetive;
            if (c.Date != DateTime.MinValue)
                actText += " " + c.Date.GetDateName("z dnia");
            //tytuł
            if (c.Title.IsNotNullOrEmpty() && !confgFileController.ConfigFile.EditorSettings.ShortFootnotesInConsolidationAndUnified)
                actText += " " + c.Title;

            footnoteText += actText;

            // Dz. U.
            if (Journal.IsNotNull() && !Journal.IsEmpty)
            {
                // Without a journal value this whole block is skipped, even if a year or position
                // is set.
                if (Journal.Journal.HasValue)
                {
                    bool hasYear = false; //wypiszac rok
                    footnoteText += " (" + Journal.Journal.Value.GetJournalName();
                    if (Journal.Year.HasValue)
                    {
                        // The year is written only if it differs from the current system year.
                        if (Journal.Year.Value != DateTime.Now.Year)
                        {
                            footnoteText += " z " + Journal.Year.Value.ToString() + " r.";
                            hasYear = true;
                        }
                    }

                    //do 2012 przy dzienniku byl numer - od 2012 usuniety
                    if (Journal.Number.HasValue)
                        if (Journal.Number.Value != 0)
                            if (Journal.Year.HasValue)
                                if (Journal.Year.Value < 2012)
                                {
                                    footnoteText += " Nr " + Journal.Number.Value.ToString();
                                    hasYear = true;
                                }

                    if (Journal.Position.HasValue)
                    {
                        // A comma separates the position from a preceding year or number, but none
                        // is written when the position follows the journal name directly.
                        if (hasYear)
                            footnoteText += ",";

                        footnoteText += " poz. " + Journal.Position.Value.ToString();
                    }
                    footnoteText += ")";
                }
            }
            // wiązanie
            if (Binding.IsNotNull() && !Binding.IsEmpty)
            {
                // The binding date is added only when a start date is present.
                if (Binding.From.HasValue)
                    footnoteText += ", " + c.Type.GetAmendmentBindingFrom() + Binding.From.Value.GetDateName(" z dniem");
            }
            // kropka
            if (!footnoteText.Trim().EndsWith("."))
                footnoteText += ".";

            return footnoteText;
        }
    }
}
