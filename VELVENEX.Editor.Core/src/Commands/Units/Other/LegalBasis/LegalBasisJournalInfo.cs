/*
 * Finds references to official journals (journal, year, number, position) in free text with three
 * regular expressions of decreasing completeness. Matches are sorted by position and overlapping
 * ones dropped. Each remaining match becomes an info object that takes a missing journal or year
 * from the last valid reference before it. Only valid references are kept, each is looked up
 * through ServicesProvider.Instance.LegalActsService, and only those the service returns survive,
 * carrying the act's id, title and institution.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static System.StringExtensions;

namespace VELVENEX.Editor.Core.Commands.Units.Other.LegalBasis
{
    public class LegalBasisJournalInfo
    {
        #region stałe

        /// <summary>
        /// These are the regex group names used in the patterns below and read back in Setup; a
        /// constant and its pattern group must keep the same name.
        /// </summary>
        private const string YEAR = "rocznik";

        private const string NUMBER = "numer";

        private const string POSITION = "pozycja";

        private const string JOURNAL = "journal";

        #endregion stałe

        /// <summary>
        /// Rodzaj dziennika
        /// </summary>
        public OfficialJournalType? Journal { get; protected set; }

        /// <summary>
        /// Rok dziennika
        /// </summary>
        public int Year { get; protected set; }

        /// <summary>
        /// Numer dziennika
        /// </summary>
        public int Number { get; protected set; }

        /// <summary>
        /// Pozycja dziennika
        /// </summary>
        public int Position { get; protected set; }

        /// <summary>
        /// Pozycja w tekście
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// tekst źródłowy wyrażenia regularnego
        /// </summary>
        public string Text { get; protected set; }

        /// <summary>
        /// Czy dziennik jest poprawny
        /// </summary>
        public bool IsValid
        {
            // All four parts must be set. For example, "Nr 9, poz. 51" with no earlier reference
            // has no journal and year 0, so it is invalid.
            get { return Journal.HasValue && Year != 0 && Number != 0 && Position != 0; }
        }

        /// <summary>
        /// Identyfikator aktu, na który wskazuje odniesienie
        /// </summary>
        public int LegalActId { get; private set; }

        /// <summary>
        /// Pełny tytuł aktu, na który wskazuje odniesienie
        /// </summary>
        public string LegalActFullName { get; private set; }

        /// <summary>
        /// Identyfikator instytucji aktu, na który wskazuje odniesienie
        /// </summary>
        public int LegalActInstitutionId { get; private set; }

        /// <summary>
        /// Tytuł dziennika
        /// </summary>
        public string FullName { get; private set; }

        #region konstruktory

        /// <summary>
        /// Leaves all numbers at 0 and Journal null, so an object built this way is not valid.
        /// </summary>
        protected LegalBasisJournalInfo()
        {
            Year = 0;
            Number = 0;
            Position = 0;
            Text = string.Empty;
        }

        /// <summary>
        /// With a null match the object keeps its default values and is not valid; otherwise Setup
        /// fills it from the match and the precursor.
        /// </summary>
        public LegalBasisJournalInfo(Match match, LegalBasisJournalInfo precursor)
        {
            if (match.IsNull())
                return;

            Setup(match, precursor);
        }

        #endregion konstruktory

        #region metody publiczne

        /// <summary>
        /// Makes one service call per valid reference, in text order. A reference for which the
        /// service returns null is dropped from the result.
        /// </summary>
        public static List<LegalBasisJournalInfo> GetInfos(string text)
        {
            var legalBasisJournalInfos = new List<LegalBasisJournalInfo>();

            var matches = GetMatches(text);
            var infos = GetInfos(matches);

            foreach (var item in infos)
            {
                // Searching law act in Bank of Law API
                var legalActsService = new LegalBaseSearchFilter
                {
                    JournalType = item.Journal.Value,
                    Year = item.Year,
                    Number = item.Number,
                    Position = item.Position
                };

                var legalBase = ServicesProvider.Instance.LegalActsService.GetLegalBase(legalActsService);
                if (legalBase.IsNotNull())
                {
                    item.SetLegalActInfo(legalBase);
                    legalBasisJournalInfos.Add(item);
                }
            }

            return legalBasisJournalInfos;
        }

        /// <summary>
        /// Copies the id, full title and institution id of the found act onto this reference.
        /// </summary>
        private void SetLegalActInfo(LegalActPreview legalAct)
        {
            if (legalAct.IsNotNull())
            {
                LegalActId = legalAct.Id;
                LegalActFullName = legalAct.FullTitle;
                LegalActInstitutionId = legalAct.InstitutionId;
            }
        }

        #endregion metody publiczne

        #region metody prywatne

        /// <summary>
        /// The precursor is the last valid info so far, so invalid matches never pass on a journal
        /// or year. In "Dz. U. z 1990 r. Nr 9, poz. 51 i Nr 10, poz. 60", the second reference
        /// inherits the journal and 1990.
        /// </summary>
        private static List<LegalBasisJournalInfo> GetInfos(List<Match> matches)
        {
            var infos = new List<LegalBasisJournalInfo>();

            foreach (var match in matches)
            {
                var info = new LegalBasisJournalInfo(match, infos.LastOrDefault());
                if (info.IsValid)
                {
                    infos.Add(info);
                }
            }

            return infos;
        }

        /// <summary>
        /// The patterns are added from most to least complete. The sort below is stable, so when
        /// two matches start at the same index, the more complete one comes first and is kept.
        /// </summary>
        private static List<Match> GetMatches(string text)
        {
            var matches = new List<Match>();

            // Dz.U. 1990 nr 9 poz 51
            // Dz.U. 1990 nr 9 poz 51 ze zm.
            // Dz.U. z 1990 r. nr 9 poz 51
            // Dz. U. z 2015 r. Nr 0, poz. 1634
            matches.AddRange(GetMatches(text, "(?<journal>((M.\\s?P.)|(Dz.\\s?U.)))(\\s+|\\s+z\\s+)(?<rocznik>\\d{4})\\s?r\\.\\s+(Nr|nr)\\.?\\s+(?<numer>[0-9]+),?\\s+(poz|Poz)\\.?\\s?(?<pozycja>[0-9]+)"));

            // 2015 r. Nr 0, poz. 1634
            matches.AddRange(GetMatches(text, "(\\s+|\\s+z\\s+)(?<rocznik>\\d{4})\\s?r\\.\\s+(Nr|nr)\\.?\\s+(?<numer>[0-9]+),?\\s+(poz|Poz)\\.?\\s?(?<pozycja>[0-9]+)"));

            // nr 9 poz 51
            // Nr 9, poz. 51
            matches.AddRange(GetMatches(text, "(Nr|nr)\\.?\\s+(?<numer>[0-9]+),?\\s+(poz|Poz)\\.?\\s?(?<pozycja>[0-9]+)"));

            // sortowanie dopasowań
            matches = matches.OrderBy(x => x.Index).ToList();

            // wyrzucenie dopasowań które się pokrywają
            int i = 0;
            // A match is dropped if it starts anywhere from the start to the end of the previous
            // kept match, including exactly at its end. The index is not advanced after a removal,
            // so the next match is compared with the same kept one. For example, the shorter "Nr
            // 9, poz. 51" inside a full "Dz. U." match is removed.
            while (matches.Count > i)
            {
                if (i > 0)
                {
                    var prevIndex = matches[i - 1].Index;
                    var nextIndex = prevIndex + matches[i - 1].Length;
                    if (prevIndex <= matches[i].Index && matches[i].Index <= nextIndex)
                    {
                        matches.RemoveAt(i);
                        continue;
                    }
                }

                i++;
            }

            return matches;
        }

        /// <summary>
        /// Match indexes are positions in the original text and are later stored as Index.
        /// </summary>
        private static IEnumerable<Match> GetMatches(string text, string pattern)
        {
            var regex = new Regex(pattern.Trim(), RegexOptions.Multiline);
            // Indexes refer to the original text.
            var Matches = regex.Matches(text);
            foreach (Match Match in Matches)
            {
                if (Match.Success)
                {
                    yield return Match;
                }
            }
        }

        private void Setup(Match match, LegalBasisJournalInfo precursor)
        {
            // Grupy pozostałych parametrów
            if (match.Groups.Count > 0)
            {
                // Grupa: Type
                if (match.Groups[JOURNAL] != null && match.Groups[JOURNAL].Success)
                {
                    // Normalises the journal text by lowercasing, trimming and removing spaces, so
                    // "Dz. U." becomes "dz.u.". The first enum value whose Is accepts it is taken;
                    // if none does, Journal stays null.
                    var value = match.Groups[JOURNAL].Value.ToString().ToLower().Trim().Replace(" ", "");
                    foreach (OfficialJournalType officialJournal in Enum.GetValues(typeof(OfficialJournalType)))
                    {
                        if (officialJournal.Is(value))
                        {
                            Journal = officialJournal;
                            break;
                        }
                    }
                }
                else if (precursor.IsNotNull())
                {
                    Journal = precursor.Journal;
                }

                // Grupa: Rok
                if (match.Groups[YEAR] != null && match.Groups[YEAR].Success)
                {
                    Year = match.Groups[YEAR].Value.ToInt();
                }
                else if (precursor.IsNotNull())
                {
                    // A year is inherited in the same way, so a bare "Nr 10, poz. 60" takes both
                    // journal and year from the reference before it.
                    Year = precursor.Year;
                }

                // Grupa: Numer
                if (match.Groups[NUMBER] != null && match.Groups[NUMBER].Success)
                {
                    Number = match.Groups[NUMBER].Value.ToInt();
                }

                // Grupa: Pozycja
                if (match.Groups[POSITION] != null && match.Groups[POSITION].Success)
                {
                    Position = match.Groups[POSITION].Value.ToInt();
                }
            }

            // Records the matched text and its index in the source text. FullName reads, for
            // example, "<first symbol> z 1990 r. numer 9 pozycja 51", or starts with "NOT VALID!"
            // when no journal was resolved.
            Text = match.Value;
            Index = match.Index;
            FullName = $"{(Journal.HasValue ? $"{Journal.Value.GetSymbols().FirstOrDefault()}" : "NOT VALID!")} z {Year} r. numer {Number} pozycja {Position}";
        }

        #endregion metody prywatne

        /// <summary>
        /// Zwraca pełną nazwę dziennika
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the same format as FullName but reads the current property values each time it
            // is called.
            return $"{(Journal.HasValue ? $"{Journal.Value.GetSymbols().FirstOrDefault()}" : "NOT VALID!")} z {Year} r. numer {Number} pozycja {Position}";
        }
    }
}
