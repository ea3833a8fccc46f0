/*
 * XML attribute name for vertical cell merging, and its value writer.
 */
namespace Solmeren.Common.LegalActXml {
    public static class MergeVerticalAttribute {
        public const string Name = "scal-pionowo";

        /// <summary>
        /// Maps true and false to the BooleanValues.True and False descriptions.
        /// </summary>
        public static string GetValue(bool value) {
            return System.EnumExtensions.GetDescription(value ? Enumerations.BooleanValues.True : Enumerations.BooleanValues.False);
        }
    }
}
