using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using CommonShared.Models.Recognition.Regulation;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.Services.Services
{
    /// <summary>
    /// Reads the title of a legal act, e.g. "ROZPORZĄDZENIE MINISTRA ZDROWIA z dnia 3 marca
    /// 2020 r. w sprawie ...": the kind from the first word (after the act's status and number
    /// where these stand first, as the program's own export lays it out: "Projekt XIX/120/2024
    /// Uchwała ..."), the issuing body up to "z dnia", the date and the subject from the word
    /// "w sprawie" (or "o") on, up to the act's first unit (a line beginning with "§" or "Art.").
    /// A text whose first word names no kind of act gives null.
    /// </summary>
    public class LegalActTitleRecognitionService
    {
        private static readonly CultureInfo Polish = new CultureInfo("pl-PL");

        private static readonly Regex Title = new Regex(
            @"^\s*(\S*\d\S*\s+)?(?<kind>\p{L}+)(\s+(nr|NR|Nr)\s+\S+)?\s*(?<body>.*?)\s*(z\s+dnia\s+(?<day>\d{1,2})\s+(?<month>\p{L}+)\s+(?<year>\d{4})\s*r?\.?)?\s*(?<subject>\b(w\s+sprawie|o)\s.*)?$",
            RegexOptions.Singleline | RegexOptions.IgnoreCase);

        private static readonly Regex FirstUnit = new Regex(@"[\r\n\v]\s*(§|Art\.)\s*\d");

        private readonly JournalParser journalParser;

        public LegalActTitleRecognitionService(JournalParser journalParser)
        {
            this.journalParser = journalParser;
        }

        public LegalActTitleRecognitionModel GetLegalActRecognitionModel(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;

            var unit = FirstUnit.Match(text);
            if (unit.Success)
                text = text.Substring(0, unit.Index);
            if (journalParser != null)
                text = journalParser.RemoveJournalReferences(text);
            // The document's control characters (table cells, line and section breaks) part words
            // as spaces do.
            text = Regex.Replace(text, @"[\s\p{Cc}]+", " ").Trim();
            string first = text.Split(' ')[0];
            if (IsStatus(first))
                text = text.Substring(first.Length).TrimStart();

            var match = Title.Match(text);
            if (!match.Success)
                return null;

            LegalActType kind;
            if (!TryGetKind(match.Groups["kind"].Value, out kind))
                return null;

            var model = new LegalActTitleRecognitionModel
            {
                LegalActType = kind,
                LegislativeBodyName = match.Groups["body"].Value.Trim(),
                Subject = match.Groups["subject"].Value.Trim()
            };

            if (match.Groups["day"].Success)
            {
                DateTime date;
                string dateText = match.Groups["day"].Value + " " + match.Groups["month"].Value.ToLower(Polish) + " " + match.Groups["year"].Value;
                if (DateTime.TryParseExact(dateText, "d MMMM yyyy", Polish, DateTimeStyles.None, out date))
                    model.Date = date;
            }

            return model;
        }

        /// <summary>
        /// The kind whose description ("Rozporządzenie", "Ustawa", ...) is the given word.
        /// </summary>
        private static bool TryGetKind(string word, out LegalActType kind)
        {
            foreach (LegalActType value in Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>())
            {
                if (string.Compare(value.GetDescription(), word, true, Polish) == 0)
                {
                    kind = value;
                    return true;
                }
            }

            kind = LegalActType.Undefined;
            return false;
        }

        /// <summary>
        /// Whether the given word names the status of an act ("Projekt", ...).
        /// </summary>
        private static bool IsStatus(string word)
        {
            return Enum.GetValues(typeof(LegalActStatus)).Cast<LegalActStatus>()
                .Any(value => string.Compare(value.GetDescription(), word, true, Polish) == 0);
        }
    }
}
