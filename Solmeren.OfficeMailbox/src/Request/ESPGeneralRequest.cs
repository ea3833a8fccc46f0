/*
 * Specialises the base request into a general form that also carries a Regard text. The text is
 * written as Dotyczy/Wartosc inside the OpisDokumentu element that the base request produces.
 * GetXml lets the base build the document first and then adds that element. SetXml lets the base
 * read the document first and then looks for the same path to restore Regard. Attachments are
 * built from the legal acts passed in, and each main file and each attachment file is added to the
 * content.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using Solmeren.OfficeMailbox.Request.Content;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public sealed class ESPGeneralRequest : BaseRequest
    {
        public string Regard { get; set; }

        protected override string DocumentDescriptionDescription
        {
            get
            {
                return "Formularz ogólny";
            }
        }

        public override string Symbol
        {
            get
            {
                return ESP_GENERAL_REQUEST_SYMBOL;
            }
        }

        /// <summary>
        /// legalActs must not be null, because Length is read straight away. An empty array leaves
        /// Content.Attachments as it was.
        /// </summary>
        protected override void GenerateAttachments(ILegalActInfo[] legalActs )
        {
            if (legalActs.Length > 0)
            {
                // The collection is replaced before any files are added, so attachments set
                // earlier are discarded.
                this.Content.Attachments = new XAttachments();
                foreach (ILegalActInfo info in legalActs.ToList<ILegalActInfo>())
                {
                    if (info.MainFile != null)
                    {
                        // The main file is added as NonXmlMain whenever it is set, with no check
                        // that the file exists.
                        this.AddAttachmentToContent(info, XAttachmentFormat.NonXmlMain, info.MainFile);
                    }
                    foreach (ILegalActFileInfo fileInfo in info.Attachments)
                    {
                        // Attachment files whose path does not exist on disk are skipped without
                        // an error.
                        if (File.Exists(fileInfo.FilePath))
                        {
                            this.AddAttachmentToContent(info, XAttachmentFormat.NonXmlAttachment, fileInfo);
                        }
                    }
                }
            }
        }

       protected override XElement GetXml()
        {
            XElement xml = base.GetXml();
            if (xml != null)
            {
                // If the base XML is null or has no OpisDokumentu, the returned XML carries no
                // Dotyczy element.
                XElement anyElement = xml.GetAnyElement(new string[] { "OpisDokumentu" });
                if (anyElement != null)
                {
                    // Appended after the base content of OpisDokumentu. A null Regard produces an
                    // empty Wartosc element.
                    anyElement.Add(new XElement(BaseElement.M("Dotyczy"), new XElement(BaseElement.M("Wartosc"), this.Regard)));
                }
            }
            return xml;
        }

        /// <summary>
        /// The base reads the document first, and then the Dotyczy/Wartosc path is followed. Regard
        /// is left unchanged if any step of that path is missing.
        /// </summary>
        protected override void SetXml(XElement e)
        {
            base.SetXml(e);
            XElement anyElement = e.GetAnyElement(new string[] { "OpisDokumentu" });
            if (anyElement != null)
            {
                XElement regardElement = anyElement.GetAnyElement(new string[] { "Dotyczy" });
                if (regardElement != null)
                {
                    XElement valueElement = regardElement.GetAnyElement(new string[] { "Wartosc" });
                    if (valueElement != null)
                    {
                        this.Regard = valueElement.Value;
                    }
                }
            }
        }
    }
}
