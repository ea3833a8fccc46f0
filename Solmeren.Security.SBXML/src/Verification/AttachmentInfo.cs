/*
 * Describes one signed attachment (id, URI, digest algorithm and value, and its data-object
 * formats), with display names meant for grid-style views.
 */
namespace Solmeren.Security.SBXML.Verification {
    using System.Collections.Generic;

    public sealed class AttachmentInfo {

        [System.ComponentModel.DisplayName("Id")]
        public string ID { get; private set; }
        [System.ComponentModel.DisplayName("Nazwa pliku")]
        public string URI { get; private set; }
        [System.ComponentModel.DisplayName("Algorytm")]
        public string Algorithm { get; private set; }
        [System.ComponentModel.DisplayName("Skrót")]
        public string DigestValue { get; private set; }
        [System.ComponentModel.DisplayName("Format obiektu danych")]
        public List<DataObjectFormatInfo> DataObjectsFormat { get; private set; }

        /// <summary>
        /// Always reports true, and the setter discards the value.
        /// </summary>
        [System.ComponentModel.DisplayName("Pokaż")]
        public bool ShowAttachment {
            get { return true; }
            set {  }
        }
        /// <summary>
        /// Each call overwrites the four scalar properties but appends the format to the list, so
        /// repeated calls accumulate formats. The list stays null until the first non-null format
        /// arrives. Returns this for chaining.
        /// </summary>
        public AttachmentInfo LoadData(
            string id,
            string uri,
            string algorithm,
            string digestValue,
            DataObjectFormatInfo format) {
            this.ID = id;
            this.URI = uri;
            this.Algorithm = algorithm;
            this.DigestValue = digestValue;
            if (format != null) {
                if (this.DataObjectsFormat == null) {
                    this.DataObjectsFormat = new List<DataObjectFormatInfo>();
                }
                this.DataObjectsFormat.Add(format);
            }
            return this;
        }
    }
}
