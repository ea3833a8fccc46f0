namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml opisujący jaki to typ pliku na podstawie content-type.
    /// Stosowany w związku z inline binary data - elementy LegalActFileElement i LegalActImageElement.
    /// </summary>
    public static class MimeTypeAttribute {
        /// <summary>
        /// Values are content types, like the ContentType strings on FileFormats members.
        /// </summary>
        public const string Name = "mime";
    }
}
