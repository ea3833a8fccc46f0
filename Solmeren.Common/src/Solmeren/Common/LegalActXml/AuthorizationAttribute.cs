namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml opisujący z jako jakiego organu działa dany organ wydający.
    /// </summary>
    public static class AuthorizationAttribute {
        /// <summary>
        /// Expected values are the AuthorizationTypeValues descriptions, "zastepstwo" or
        /// "upowaznienie".
        /// </summary>
        public const string Name = "z-upowaznienia";
    }
}
