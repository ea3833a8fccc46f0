/*
 * Declares a configuration service contract and the enumerations for layout choices. The contract
 * pairs an XML round trip through GetXml and Load with three boolean switches. Every enum member
 * except those of PaperSizeOptions carries a Description attribute with Polish text.
 * EmptySpaceType members also carry a Category attribute holding one character each: a dot or a
 * no-break space.
 */
using System;
using System.ComponentModel;

namespace VELVENEX.Configuration.Export
{
    public interface IMargeConfigurationService
    {
        System.Xml.Linq.XElement GetXml();
        void Load(System.Xml.Linq.XElement xml);

        bool MagreDivisionNumberOptionVisualType { get; set; }

        bool MargeSignature { get; set; }

        bool MagreChapterNumberOptionVisualType { get; set; }
    }

    /// <summary>
    /// Dotted is 0 and Spaces is 1 by position alone, so reordering the members would change their
    /// numeric values.
    /// </summary>
    public enum EmptySpaceType
    {
        [Description("Wykropkowanie")]
        [Category(".")]
        Dotted,
        [Description("Twarde spacje")]
        [Category("\u00A0")]
        Spaces
    }

    /// <summary>
    /// Pozycja nr: Pomiędzy typem aktu a datą aktu lub Nad metryką
    /// </summary>
    public enum LegaActNumberPosition
    {
        /// <summary>
        /// Stara wartość jako wartość domyślna
        /// </summary>
        [Description("Pomiędzy typem aktu a datą aktu")]
        Default = 0,
        /// <summary>
        /// Nad metryką po lewej stronie
        /// </summary>
        [Description("Nad metryką po lewej stronie")]
        Topleft,
        /// <summary>
        /// Pomiędzy datą aktu a tytułem aktu
        /// </summary>
        [Description("Pomiędzy datą aktu a tytułem aktu")]
        Bottom
    }

    public enum LegalActHeaderType
    {
        [Description("Standardowy")]
        Standard = 0,
        [Description("Jak dla Decyzji")]
        AsDecision = 1,
        [Description("Jak dla Wyroków")]
        AsJudgment = 2,
        [Description("Jak dla Ustaw Sejmu RP")]
        AsLaw = 3
    }

    /// <summary>
    /// Normal is 0, so it is the value an unset field of this type holds.
    /// </summary>
    public enum LetterSpacingType
    {
        [Description("Zagęszczone")]
        Condensed = -1,
        [Description("Normalne")]
        Normal = 0,
        [Description("Rozstrzelone")]
        Expanded = 1
    }

    /// <summary>
    /// Single is 0, so an unset field of this type means single spacing.
    /// </summary>
    public enum LineSpacingValue
    {
        [Description("Pojedyńcze")]
        Single = 0,
        [Description("1,5 wiersza")]
        OneAndHalf = 1,
        [Description("Podwójne")]
        Double=2,
        [Description("Potrójne")]
        Triple = 3
    }

    /// <summary>
    /// Numbering starts at 1, so 0, the value of an unset field, names no member.
    /// </summary>
    public enum NumberPosition
    {
        [Description("Z lewej")]
        Left = 1,
        [Description("Nad tekstem")]
        Top = 2
    }

    public enum NumberVisualType
    {
        [Description("Cyfry arabskie")]
        Arabic = 0,
        [Description("Cyfry rzymskie")]
        Roman = 1
    }

    public enum PageOrientationOptions
    {
        [Description("Pionowa")]
        Portrait = 0,
        [Description("Pozioma")]
        Landscape = 1
    }

    /// <summary>
    /// A4 is 0 and so is the value an unset field of this type holds.
    /// </summary>
    public enum PaperSizeOptions
    {
        A4 = 0,
        A3 = 1
    }

    public enum SignatureVisualType
    {
        [Description("Pieczątka")]
        Stamp = 0,
        [Description("Parafka")]
        Initials = 1,
        [Description("Uproszczony")]
        Simple = 2
    }

    /// <summary>
    /// Default is 0, so an unset alignment is Default rather than Left.
    /// </summary>
    public enum TextAlignment
    {
        [Description("domyślnie")]
        Default = 0,
        [Description("do lewej")]
        Left = 1,
        [Description("wyśrodkowany")]
        Center = 2,
        [Description("do prawej")]
        Right = 3,
        [Description("wyjustowany")]
        Justify = 4
    }
}
