/*
 * Recognises how a legal act's entry-into-force clause is worded and records the matching binding
 * rule, binding date and journal publication flag on the act's mark, then writes that
 * configuration into the package. SetJournalPublicationAndRule tries five phrase matchers in a
 * fixed order. On a match, a matcher changes zipxConf.Mark, creating Journal and Binding objects
 * where they are null, and calls AddToZipx, so only the first matching phrase is applied. The
 * journal name written to the mark comes from the journal set in the configuration, read once when
 * the controller is built. Text that matches no phrase leaves the configuration and the package
 * untouched.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Text.RegularExpressions;

namespace VELVENEX.Editor.UI.Controllers.OfficialJournalControllers
{
    public class JournalPublicationAndRuleController : IDisposable
    {
        /// <summary>
        /// Matches "enters into force on the day of adoption", optionally followed by "with effect
        /// from" a date; the date group captures a day number, a Polish month name in the genitive
        /// and a four-digit year.
        /// </summary>
        private const string PATTERN_START_NOW = @"wchodzi\s+w\s+życie\s+z\s+dniem\s+podjęcia(.+z\s+mocą\s+obowiązującą\s+od\s+(?<date>[0-9]+\s+(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)\s+[0-9]{4}))?";
        /// <summary>
        /// Matches entry into force a number of days after publication, with or without "po
        /// upływie"; the rule group holds the digits, so "14 dni" gives 14.
        /// </summary>
        private const string PATTERN_START_AFTER_PUB_WITH_RULE = @"wchodzi\s+w\s+życie\s+(po\s+upływie\s+)?(?<rule>[0-9]+)\s+dni\s+od\s+dnia\s+ogłoszenia";
        /// <summary>
        /// Entry into force on the day of publication itself.
        /// </summary>
        private const string PATTERN_START_AFTER_PUB = @"wchodzi\s+w\s+życie\s+z\s+dniem\s+ogłoszenia";
        /// <summary>
        /// Entry into force on the day after publication.
        /// </summary>
        private const string PATTERN_START_AFTER_PUB_NEXT_DAY = @"wchodzi\s+w\s+życie\s+z\s+dniem\s+następującym\s+po\s+dniu\s+ogłoszenia";
        /// <summary>
        /// Entry into force on a fixed calendar date, with or without "z dniem"; the date group has
        /// the same day, month-name and year shape as PATTERN_START_NOW.
        /// </summary>
        private const string PATTERN_START_FROM_DATE = @"wchodzi\s+w\s+życie\s+(z\s+dniem\s+)?(?<date>[0-9]+\s+(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)\s+[0-9]{4})";
        /// <summary>
        /// Any of these words anywhere in the text marks the act as one to be published; only
        /// IsValidFromDate uses this pattern.
        /// </summary>
        private const string PATTERN_MUSTBYPUBLISHEDINJOURNAL = @"(ogłoszeniu|ogłoszony|podlega\s+publikacji)";

        public Solmeren.Common.Enumerations.OfficialJournal Journal { get; private set; }

        public JournalPublicationAndRuleController()
        {
            // Taken from the configuration's register when the controller is constructed; its
            // description is written as the journal name on every mark this controller fills in.
            Journal = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile.Register.Journal;
        }

        /// <summary>
        /// The || operator stops at the first matcher that returns true, so this order decides
        /// which reading wins when the text holds more than one phrase: adoption day first, a fixed
        /// date last. When no phrase matches, the method returns false and nothing is changed.
        /// </summary>
        public bool SetJournalPublicationAndRule(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            if (IsValidFromToday(zipx, zipxConf, text) ||
                IsValidFromPublicationDate(zipx, zipxConf, text) ||
                IsValidFromPublicationDateWithRule(zipx, zipxConf, text) ||
                IsValidFromNetxDayAfterPublicationDate(zipx, zipxConf, text) ||
                IsValidFromDate(zipx, zipxConf, text))
            {
                return true;
            }

            return false;
        }

        private bool IsValidFromDate(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            Regex r = new Regex(PATTERN_START_FROM_DATE, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (r.IsMatch(text))
            {
                // The flag comes from a separate search of the whole text for publication wording,
                // made without IgnoreCase, rather than from the entry-into-force phrase; the
                // journal name is set only when the flag is true.
                zipxConf.Mark.MustByPublishedInJournal = Regex.IsMatch(text, PATTERN_MUSTBYPUBLISHEDINJOURNAL);
                if (zipxConf.Mark.MustByPublishedInJournal == true)
                {
                    if (zipxConf.Mark.Journal.IsNull())
                    {
                        zipxConf.Mark.Journal = new MarkJournal();
                    }

                    zipxConf.Mark.Journal.FullName = Journal.GetDescription();
                }

                if (zipxConf.Mark.Binding.IsNull())
                {
                    zipxConf.Mark.Binding = new MarkBinding();
                }

                // Rule 0 with a concrete From date means binding starts on the parsed date,
                // independent of publication; the date is matched again in the text and converted
                // by GetDateByName.
                zipxConf.Mark.Binding.Rule = 0;
                zipxConf.Mark.Binding.From = r.Match(text).Groups["date"].Value.GetDateByName();
                zipxConf.AddToZipx(zipx);
                return true;
            }

            return false;
        }

        private bool IsValidFromNetxDayAfterPublicationDate(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            Regex r = new Regex(PATTERN_START_AFTER_PUB_NEXT_DAY, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (r.IsMatch(text))
            {
                // Rule 1 with From left at DateTime.MinValue stands for "the day after
                // publication"; no calendar date is known at this point.
                zipxConf.Mark.MustByPublishedInJournal = true;
                if (zipxConf.Mark.Journal.IsNull())
                {
                    zipxConf.Mark.Journal = new MarkJournal();
                }

                zipxConf.Mark.Journal.FullName = Journal.GetDescription();

                if (zipxConf.Mark.Binding.IsNull())
                {
                    zipxConf.Mark.Binding = new MarkBinding();
                }

                zipxConf.Mark.Binding.Rule = 1;
                zipxConf.Mark.Binding.From = DateTime.MinValue;
                zipxConf.AddToZipx(zipx);
                return true;
            }

            return false;
        }

        private bool IsValidFromPublicationDateWithRule(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            Regex r = new Regex(PATTERN_START_AFTER_PUB_WITH_RULE, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (r.IsMatch(text))
            {
                zipxConf.Mark.MustByPublishedInJournal = true;
                if (zipxConf.Mark.Journal.IsNull())
                {
                    zipxConf.Mark.Journal = new MarkJournal();
                }

                zipxConf.Mark.Journal.FullName = Journal.GetDescription();

                if (zipxConf.Mark.Binding.IsNull())
                {
                    zipxConf.Mark.Binding = new MarkBinding();
                }

                // The captured digits become the day count, so "po upływie 14 dni od dnia
                // ogłoszenia" gives Rule 14 with From at DateTime.MinValue.
                zipxConf.Mark.Binding.Rule = r.Match(text).Groups["rule"].Value.ToInt();
                zipxConf.Mark.Binding.From = DateTime.MinValue;
                zipxConf.AddToZipx(zipx);
                return true;
            }

            return false;
        }

        private bool IsValidFromToday(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            Regex r = new Regex(PATTERN_START_NOW, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (r.IsMatch(text))
            {
                // Binding on adoption needs no publication, so the journal is not touched and the
                // binding date is taken from the act's full title.
                zipxConf.Mark.MustByPublishedInJournal = false;
                if (zipxConf.Mark.Binding.IsNull())
                {
                    zipxConf.Mark.Binding = new MarkBinding();
                }

                zipxConf.Mark.Binding.Rule = 0;
                zipxConf.Mark.Binding.From = zipxConf.Mark.FullTitle.Date;

                try
                {
                    // The optional group succeeds only when the "with effect from" clause is
                    // present, and its date then goes to Retrospective. Any exception here is
                    // swallowed, so a date that fails to convert leaves Retrospective as it was
                    // and the method still reports a match.
                    var retroDateGrp = r.Match(text).Groups["date"];
                    if (retroDateGrp.IsNotNull() && retroDateGrp.Success)
                    {
                        zipxConf.Mark.Binding.Retrospective = retroDateGrp.Value.GetDateByName();
                    }
                }
                catch
                {
                }

                zipxConf.AddToZipx(zipx);
                return true;
            }

            return false;
        }

        private bool IsValidFromPublicationDate(IZipxFileController zipx, IZipxConfiguration zipxConf, string text)
        {
            Regex r = new Regex(PATTERN_START_AFTER_PUB, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (r.IsMatch(text))
            {
                zipxConf.Mark.MustByPublishedInJournal = true;
                if (zipxConf.Mark.Binding.IsNull())
                {
                    zipxConf.Mark.Binding = new MarkBinding();
                }

                // Rule 0 with From at DateTime.MinValue means binding on the day of publication,
                // in contrast to Rule 1 for the day after.
                zipxConf.Mark.Binding.Rule = 0;
                if (zipxConf.Mark.Journal.IsNull())
                {
                    zipxConf.Mark.Journal = new MarkJournal();
                }

                zipxConf.Mark.Journal.FullName = Journal.GetDescription();
                zipxConf.Mark.Binding.From = DateTime.MinValue;
                zipxConf.AddToZipx(zipx);
                return true;
            }

            return false;
        }

        public void Dispose()
        {
        }
    }
}
