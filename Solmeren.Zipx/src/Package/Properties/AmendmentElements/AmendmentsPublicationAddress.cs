/*
 * Holds an official journal publication reference, serialized in the amendments namespace, with
 * Year 1900 reserved as the marker for an unset address.
 */
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using System.Xml.Linq;
    using Solmeren.Common;
    using Solmeren.Common.Enumerations;

    public class AmendmentsPublicationAddress : ZipxXmlBase
    {
        public const String PUBLICATION_ADDRESS = "publication-address";

        public OfficialJournalType JournalType { get; set; }

        public OfficialJournal JournalName { get; set; }

        public Int32 Year { get; set; }

        public Int32 Number { get; set; }

        public Int32 Position { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public Boolean IsEmpty
        {
            // Hidden from XML; true only while Year still holds the constructor's 1900
            // placeholder, so any other year counts as filled in.
            get { return this.Year == 1900; }
        }

        public AmendmentsPublicationAddress()
        {
            this.JournalType = OfficialJournalType.NONE;
            this.JournalName = OfficialJournal.NoneSelected;
            this.Year = 1900;
            this.Number = 1;
            this.Position = 1;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }

        public override String ToString()
        {
            // Builds the citation text from the journal category, year, optional number and
            // position; the defaults give "<category> z 1900 r. Nr 1, poz. 1", and Number 0 drops
            // the Nr part.
            String output = String.Empty;

            output += this.JournalName.GetCategory() + " z " + this.Year + " r. ";

            if (this.Number != 0)
            {
                output += "Nr " + this.Number + ", ";
            }

            output += "poz. " + this.Position;

            return output;
        }
    }
}
