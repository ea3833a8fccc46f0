namespace Solmeren.Common.LegalActXml.Enumerations {
    public static class BooleanValuesExtensions {
        /// <summary>
        /// The attribute text of a yes/no value ("tak", "nie").
        /// </summary>
        public static string GetValue(this bool value) {
            return System.EnumExtensions.GetDescription(value ? BooleanValues.True : BooleanValues.False);
        }
    }
}
