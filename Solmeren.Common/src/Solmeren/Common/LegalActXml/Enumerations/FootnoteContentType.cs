using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości atrybutu "typ" przypisu: rodzaj treści przypisu.
    /// </summary>
    public enum FootnoteContentType {
        [Description("objasnienia")]
        Explanations,
        [Description("wyliczenie")]
        Enum,
        [Description("tekst")]
        Text,
        [Description("mieszane")]
        Mixed,
        [Description("nowelizacyjne")]
        NowelizacyjneTrescPrzypisow,
        [Description("ogolne")]
        Generic,
        [Description("normalny")]
        Normal,
        [Description("normalny")]
        Normalny,
        [Description("zwykle")]
        Zwykle,
        [Description("redakcyjny")]
        Redactional,
        [Description("tekst-oryginalny")]
        OriginalText
    }

    public static class FootnoteContentTypeExtensions {
        /// <summary>
        /// The value of the "typ" attribute for the content type.
        /// </summary>
        public static string GetValue(this FootnoteContentType value) {
            return System.EnumExtensions.GetDescription(value);
        }
    }
}
