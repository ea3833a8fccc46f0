/*
 * Lists the sixteen Polish voivodeships. Each member carries the Polish name as its description,
 * the genitive form of that name and a link attribute to that voivodeship's official journal. The
 * numeric values are explicit and do not follow the alphabetical declaration order, so ordering by
 * value differs from ordering by name.
 */
namespace Solmeren.Common.Enumerations
{
    using System.ComponentModel;
    using Attributes;

    /// <summary>
    /// Województwo
    /// </summary>
    public enum Voivodeship
    {
        /// <summary>
        /// The genitive form fits phrases such as "Województwa Dolnośląskiego".
        /// </summary>
        [Description("Dolnośląskie")]
        [GenetiveName("Dolnośląskiego")]
        [JournalLink(@"http://edzienniki.duw.pl/duw")]
        DOLNOSLASKIE = 0,

        [Description("Kujawsko-Pomorskie")]
        [GenetiveName("Kujawsko-Pomorskiego")]
        [JournalLink(@"http://www.edzienniki.bydgoszcz.uw.gov.pl")]
        KUJAWSKO_POMORSKIE = 1,

        [Description("Lubelskie")]
        [GenetiveName("Lubelskiego")]
        [JournalLink(@"http://edziennik.lublin.uw.gov.pl")]
        LUBELSKIE = 2,

        [Description("Lubuskie")]
        [GenetiveName("Lubuskiego")]
        [JournalLink(@"http://dzienniki.luw.pl")]
        LUBUSKIE = 3,

        /// <summary>
        /// Łódzkie takes 10 and Małopolskie 11, while Mazowieckie after them takes 4, continuing
        /// the run 0 to 3.
        /// </summary>
        [Description("Łódzkie")]
        [GenetiveName("Łódzkiego")]
        [JournalLink(@"http://dziennik.lodzkie.eu")]
        LODZKIE = 10,

        [Description("Małopolskie")]
        [GenetiveName("Małopolskiego")]
        [JournalLink(@"http://edziennik.malopolska.uw.gov.pl")]
        MALOPOLSKIE = 11,

        [Description("Mazowieckie")]
        [GenetiveName("Mazowieckiego")]
        [JournalLink(@"http://mazowieckie.e-bip.pl/EDZIENNIK")]
        MAZOWIECKIE = 4,

        [Description("Opolskie")]
        [GenetiveName("Opolskiego")]
        [JournalLink(@"http://duwo.opole.uw.gov.pl")]
        OPOLSKIE = 5,

        [Description("Podkarpackie")]
        [GenetiveName("Podkarpackiego")]
        [JournalLink(@"http://podkarpackie.e-bip.pl/edziennik")]
        PODKARPACKIE = 6,

        /// <summary>
        /// Podlaskie holds 8 and Śląskie 9, while Świętokrzyskie holds 7.
        /// </summary>
        [Description("Podlaskie")]
        [GenetiveName("Podlaskiego")]
        [JournalLink(@"http://edziennik.bialystok.uw.gov.pl")]
        PODLASKIE = 8,

        [Description("Pomorskie")]
        [GenetiveName("Pomorskiego")]
        [JournalLink(@"http://edziennik.gdansk.uw.gov.pl")]
        POMORSKIE = 13,

        [Description("Śląskie")]
        [GenetiveName("Śląskiego")]
        [JournalLink(@"http://dzienniki.slask.eu")]
        SLASKIE = 9,

        [Description("Świętokrzyskie")]
        [GenetiveName("Świętokrzyskiego")]
        [JournalLink(@"http://edziennik.kielce.uw.gov.pl")]
        SWIETOKRZYSKIE = 7,

        [Description("Warmińsko-Mazurskie")]
        [GenetiveName("Warmińsko-Mazurskiego")]
        [JournalLink(@"http://edzienniki.olsztyn.uw.gov.pl")]
        WARMINSKO_MAZURSKIE = 12,

        [Description("Wielkopolskie")]
        [GenetiveName("Wielkopolskiego")]
        [JournalLink(@"http://edziennik.poznan.uw.gov.pl")]
        WIELKOPOLSKIE = 14,

        /// <summary>
        /// Holds 15; with it, every number from 0 to 15 is used exactly once.
        /// </summary>
        [Description("Zachodniopomorskie")]
        [GenetiveName("Zachodniopomorskiego")]
        [JournalLink(@"http://e-dziennik.szczecin.uw.gov.pl/ActByPublisher.aspx")]
        ZACHODNIOPOMORSKIE = 15
    }
}
