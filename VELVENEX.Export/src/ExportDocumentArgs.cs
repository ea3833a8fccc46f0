namespace VELVENEX.Export
{
    using Solmeren.ProjectsCommon.Sute;
    using Solmeren.Zipx.Package.Properties;

    /// <summary>
    /// Plain mutable holder for one export's settings, with no validation or defaults of its own:
    /// unset strings, ZipxConfiguration and RedactionSettings stay null, the bool flags stay false,
    /// and Format and SuteViewType hold their enums' zero value. Any checks that XmlFilePath or
    /// DestFilePath are present, or that settings fit the chosen Format, must happen wherever these
    /// arguments are consumed. Setters stay public, so an instance can still change after it has
    /// been handed on.
    /// </summary>
    public class ExportDocumentArgs
    {
        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        public System.IO.ExportSaveFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the XML file path.
        /// </summary>
        /// <value>The XML file path.</value>
        public string XmlFilePath { get; set; }

        /// <summary>
        /// Gets or sets the zipx configuration.
        /// </summary>
        /// <value>The zipx configuration.</value>
        public IZipxConfiguration ZipxConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the full name of the file.
        /// </summary>
        /// <value>The full name of the file.</value>
        public string DestFilePath { get; set; }

        /// <summary>
        /// Flag on landscape orientation support
        /// </summary>
        public bool LandscapeSupport { get; set; }

        /// <summary>
        /// Flag about excluding binary attachments from resulting file
        /// </summary>
        public bool WithoutBinaryAttachments { get; set; }

        /// <summary>
        /// Gets or sets the type of the sute view.
        /// </summary>
        /// <value>The type of the sute view.</value>
        public SuteViewType SuteViewType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save original image file names].
        /// </summary>
        /// <value><c>true</c> if [save original image file names]; otherwise, <c>false</c>.</value>
        public bool SaveOriginalImageFileNames { get; set; }

        /// <summary>
        /// Gets or sets the redaction settings.
        /// </summary>
        /// <value>The redaction settings.</value>
        public IRedactionSettings RedactionSettings { get; set; }
    }
}
