/*
 * Holds the layout values used to place a journal header on a portrait page of 596 by 842 points:
 * fixed vertical positions computed from the page height, plus the office name font size and
 * margins, which are written to and read back from an XML element. GetOfficeFontSize picks the
 * office name font size from an explicit setting, otherwise from the length of the publisher
 * office name, and then overrides it for particular journals. Members that read the redaction
 * settings need the constructor that receives them, because the parameterless constructor leaves
 * them null.
 */
namespace VELVENEX.Export.Redaction
{
    using System;
    using System.Drawing;
    using System.Xml.Linq;
    using Solmeren.Common.Enumerations;
    using Solmeren.Common;
    using Solmeren.CommonClasses.Extensions;

    public class HeaderPieceSettings : IHeaderPieceSettings
    {
        private float journalOfficeNameFontSize;
        private SizeF page = new SizeF(596F, 842F); //page size in points
        private RedactionSettings redactionSettings;
        private float tomMarging;
        private float journalNameY;
        private float cityY;
        private float publisherNameY;
        private float positionNumberY;
        private float lineY;

        /// <summary>
        /// Defaults are set first, then the settings are stored for GetOfficeFontSize,
        /// DrawPublisherNameInToLine and GetPublisherOfficeNameSplited, which read them on every
        /// call.
        /// </summary>
        public HeaderPieceSettings(RedactionSettings redactionSettings)
       {
            SetDefaultValues();

            this.redactionSettings = redactionSettings;
        }

        public HeaderPieceSettings()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Each position is the page height minus a fixed amount. With a height of 842,
        /// JournalNameY is 808, PublisherNameY 754, LineY 716, CityY 702 and PositionNumberY 682.
        /// Changing the page size moves all of them together.
        /// </summary>
        private void SetDefaultValues()
        {
            tomMarging = page.Height - UnitConverter.ConvertCentimetersToPoint(72, (float)1.8);

            cityY = page.Height - 140;
            publisherNameY = page.Height - 88;
            journalNameY = page.Height - 34;
            positionNumberY = page.Height - 160;
            lineY = page.Height - 126;
        }

        public float JournalNameY
        {
            get
            {
                return this.journalNameY;
            }
        }

        public float PublisherNameY
        {
            get
            {
                return publisherNameY;
            }
        }

        public float CityY
        {
            get
            {
                return this.cityY;
            }
        }

        public float PositionNumberY
        {
            get
            {
                return this.positionNumberY;
            }
        }

        public float LineY
        {
            get
            {
                return this.lineY;
            }
        }

        /// <summary>
        /// Zero by default. Any positive value makes GetOfficeFontSize return it without looking at
        /// name length or journal.
        /// </summary>
        public float JournalOfficeNameFontSize
        {
            get
            {
                return this.journalOfficeNameFontSize;
            }

            set
            {
                journalOfficeNameFontSize = value;
            }
        }

        public int JournalOfficeNameTopMargin { get; set; }
        public int JournalOfficeNameLeftMargin { get; set; }
        public string JournalOfficeName { get; set; }

        /// <summary>
        /// Writes only the font size and the two margins. The font size is formatted with
        /// float.ToString in the current culture, the same culture that Load later parses it with.
        /// </summary>
        public XElement GetXml()
        {
            XElement xml = new XElement("HeaderPieceSettings");

            xml.Add(new XElement("JournalOfficeNameFontSize", journalOfficeNameFontSize.ToString()));
            xml.Add(new XElement("JournalOfficeNameTopMargin", JournalOfficeNameTopMargin));
            xml.Add(new XElement("JournalOfficeNameLeftMargin", JournalOfficeNameLeftMargin));

            return xml;
        }

        /// <summary>
        /// Reads the values in this order: font size, left margin, top margin. A missing element or
        /// unparsable text throws, the exception is caught, and its message is written to the
        /// console. Values read before the failure keep their new value and later ones keep their
        /// old one. For example, if JournalOfficeNameLeftMargin is absent, the font size is updated
        /// but both margins stay as they were.
        /// </summary>
        public void Load(XElement xml)
        {
            try
            {
                string value = xml.Element("JournalOfficeNameFontSize").Value;
                // The text is parsed as a double and then narrowed to a float.
                double valueDouble = Convert.ToDouble(value);
                journalOfficeNameFontSize = Convert.ToSingle(valueDouble);

                JournalOfficeNameLeftMargin = int.Parse(xml.Element("JournalOfficeNameLeftMargin").Value);
                JournalOfficeNameTopMargin = int.Parse(xml.Element("JournalOfficeNameTopMargin").Value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// PublisherOfficeName.Length is read before anything else, so the redaction settings and
        /// the name must both be set even when an explicit size is returned.
        /// </summary>
        public float GetOfficeFontSize()
        {
            float fontSize = 19;
            int length = this.redactionSettings.PublisherOfficeName.Length;

            if (this.journalOfficeNameFontSize > 0)
            {
                fontSize = this.journalOfficeNameFontSize;
                return fontSize;
            }

            // Name lengths from 20 to 42 map to the sizes in this table. For example, a
            // 26-character name gets 20.5 and a 40-character name gets 15.4.
            switch (length)
            {
                case 20:
                case 21:
                    fontSize = 23.0F;
                    break;
                case 22:
                case 23:
                    fontSize = 21.0F;
                    break;
                case 24:
                case 25:
                    fontSize = 21.0F;
                    break;
                case 26:
                case 27:
                    fontSize = 20.5F;
                    break;
                case 28:
                case 29:
                    fontSize = 20.0F;
                    break;
                case 30:
                case 31:
                    fontSize = 19.0F;
                    break;
                case 32:
                    fontSize = 18.7F;
                    break;
                case 33:
                    fontSize = 19.3F;
                    break;
                case 34:
                case 35:
                    fontSize = 18.5F;
                    break;
                case 36:
                case 37:
                    fontSize = 18.0F;
                    break;
                case 38:
                    fontSize = 17.7F;
                    break;
                case 39:
                    fontSize = 17.0F;
                    break;
                case 40:
                    fontSize = 15.4F;
                    break;
                case 41:
                    fontSize = 15.0F;
                    break;
                case 42:
                    fontSize = 14.7F;
                    break;
                default:
                    break;
            }

            // Lengths outside the table are handled here: under 20 gets 23, 43 to 50 gets 14.0,
            // and over 50 gets 12.6. For a 45-character name the switch leaves the starting 19,
            // and this branch sets 14.0.
            if (length < 20)
            {
                fontSize = 23.0F;
            }
            else if (length > 50)
            {
                fontSize = 12.6f;
            }
            else if (length > 42)
            {
                fontSize = 14.0f;
            }

            // Journal-specific sizes are checked last, so for these journals they replace any
            // length-based size. An explicit positive JournalOfficeNameFontSize still wins,
            // because it returned earlier.
            if (redactionSettings.PrimaryIdentifier == OfficialJournal.PulsMedycynyDlaLekarzy)
            {
                fontSize = 23.7F;
            }

            if (redactionSettings.PrimaryIdentifier == OfficialJournal.PulsFarmacjiDlaFarmaceutow)
            {
                fontSize = 20.9F;
            }

            if (redactionSettings.PrimaryIdentifier == OfficialJournal.DziennikUrzedowSamorzaduTerytorialnego)
            {
                fontSize = 16F;
            }

            if (redactionSettings.PrimaryIdentifier == OfficialJournal.DziennikUrzedowWojewodz)
            {
                fontSize = 15F;
            }
            return fontSize;
        }

        public IRedactionSettings RedactionSettings
        {
            get
            {
                return redactionSettings;
            }
        }

        /// <summary>
        /// Always returns 37.4, whatever the settings hold.
        /// </summary>
        public float GetJournalNameFontSize()
        {
            float fontSize = 37.4F;
            return fontSize;
        }

        /// <summary>
        /// True only for the single journal identifier checked below.
        /// </summary>
        public bool DrawPublisherNameInToLine
        {
            get
            {
                bool result = false;
                if (redactionSettings.PrimaryIdentifier == OfficialJournal.PulsRzeczyPospolitejPolitykaInformacyjnaNBP)
                {
                    return true;
                }
                return result;
            }
        }

        /// <summary>
        /// Both outputs are empty strings except for that same journal, which gets two fixed lines
        /// upper-cased with the current culture.
        /// </summary>
        public void GetPublisherOfficeNameSplited(out string firstLine, out string secondLine)
        {
            firstLine = string.Empty;
            secondLine = string.Empty;

            if (redactionSettings.PrimaryIdentifier == OfficialJournal.PulsRzeczyPospolitejPolitykaInformacyjnaNBP)
            {
                firstLine = "Biura Przykładowej Instytucji Krajowej, ";
                secondLine = "Działu Spraw Ogólnych I Ewidencji";

                firstLine = firstLine.ToUpper();
                secondLine = secondLine.ToUpper();
            }
        }
    }
}
