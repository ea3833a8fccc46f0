namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// A user who made tracked changes in a document, in one colour: the key is the tracking-changes user name
    /// (without initials) the changes are signed with, the colour the one the user's changes are marked in. A user
    /// who worked in two colours has two entries; ChangeNumber counts them from 0.
    /// </summary>
    [Serializable]
    public class UserTrackingChange
    {
        public string Key { get; set; }

        /// <summary>
        /// The user name with the initials.
        /// </summary>
        public string UserName { get; set; }

        public string AuthorName { get; set; }

        public string AuthorFunction { get; set; }

        public string AuthorOrganizationalUnit { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public int ChangesCount { get; set; }

        public int ChangeNumber { get; set; }

        /// <summary>
        /// The colour as the tracked changes' TextColor names it (#RRGGBB or a colour name).
        /// </summary>
        public string ChangeColorName { get; set; }

        /// <summary>
        /// All colours of the user's entries.
        /// </summary>
        public string ColorsRange { get; set; }

        [XmlIgnore]
        public Color ChangeColor
        {
            get { return ParseColor(ChangeColorName); }
            set { ChangeColorName = value.ToHex(); }
        }

        public override string ToString()
        {
            return !string.IsNullOrEmpty(AuthorName) ? AuthorName : !string.IsNullOrEmpty(UserName) ? UserName : Key;
        }

        /// <summary>
        /// Reads a colour as the package writes it: #RRGGBB, RRGGBB or AARRGGBB (a Color's Name), or a colour name.
        /// Empty for an empty or unknown name.
        /// </summary>
        public static Color ParseColor(string name)
        {
            if (string.IsNullOrEmpty(name))
                return Color.Empty;

            string hex = name.TrimStart('#');
            int value;
            if ((hex.Length == 6 || hex.Length == 8) && int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                return Color.FromArgb(hex.Length == 6 ? unchecked((int)0xFF000000) | value : value);

            Color color = Color.FromName(name);
            return color.IsKnownColor ? color : Color.Empty;
        }

        /// <summary>
        /// Two colours are the same colour when their ARGB values are.
        /// </summary>
        internal static bool SameColor(Color a, Color b)
        {
            return !a.IsEmpty && !b.IsEmpty && a.ToArgb() == b.ToArgb();
        }
    }
}
