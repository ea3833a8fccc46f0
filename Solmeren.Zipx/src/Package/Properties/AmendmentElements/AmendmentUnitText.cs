namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Holds both the full unit text and its simple part. PreviousText is derived from the two and
    /// is not serialized.
    /// </summary>
    public class AmendmentUnitText : ZipxXmlBase
    {
        public Boolean IsMulti { get; private set; }

        public String Text { get; set; }

        public String SimpleText { get; private set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public String PreviousText
        {
            get
            {
                // This returns the text before the first occurrence of SimpleText. For example,
                // Text "Art. 1 solmeren" and SimpleText "solmeren" give "Art. 1 ". It returns
                // empty when the two are equal or SimpleText is not found.
                if (this.Text != this.SimpleText)
                {
                    var index = this.Text.IndexOf(this.SimpleText);
                    if (index != -1)
                    {
                        return this.Text.Substring(0, index);
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// The unit and number the text was built for; not serialized.
        /// </summary>
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit Unit { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public String UnitNumber { get; set; }

        public AmendmentUnitText()
        {
            this.IsMulti = false;
            this.Text = String.Empty;
            this.SimpleText = String.Empty;
        }

        public AmendmentUnitText(Boolean isMulti, String text, String simpleText) : this()
        {
            this.IsMulti = isMulti;
            this.Text = text;
            this.SimpleText = simpleText;
        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "amendments");
        }
    }
}
