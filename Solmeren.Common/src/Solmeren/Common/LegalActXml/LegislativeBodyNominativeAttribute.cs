namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut określa czy organ wydający znajduje się w mianowniku.
    /// </summary>
    public static class LegislativeBodyNominativeAttribute {
        /// <summary>
        /// There are two names for one flag, and which one applies depends on the enclosing
        /// element.
        /// </summary>
        public const string NameInsideLegislativeBody = "w-mianowniku";
        public const string NameInsideMark = "organ-wydajacy-m";
    }
}
