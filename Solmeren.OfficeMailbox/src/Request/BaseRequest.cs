/*
 * Builds a request document from request data and chosen legal acts, writes it as XML with its
 * attachment files copied beside it, and reads a saved one back. Create fills the three sections
 * (description, data, content) from a RequestInfo, and subclasses supply the symbol, title texts
 * and attachments through the abstract and virtual members. GetXml and SetXml map those sections
 * to and from a single root element, and Save and Load wrap them with file I/O. FilePath and the
 * kept Signature elements are shared state: Create clears both, Load and Save set FilePath, and
 * VerifySignature works on the file at FilePath.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using Solmeren.OfficeMailbox.Providers.LegalActs;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using Solmeren.OfficeMailbox.Request.Content;
    using Solmeren.OfficeMailbox.Request.Data;
    using Solmeren.OfficeMailbox.Request.Meta;
    using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
    using Solmeren.Security.SBXML.Verification;

    /// <summary>
    /// A request document (wnio:Dokument): its description (identifiers, date, kind, title), its data
    /// (header, recipient, sender) and its content (texts, signature block, attachments). The kinds
    /// differ in symbol, texts and attachments. The symbol identifier tells the kind when a saved
    /// request is read back.
    /// </summary>
    public abstract class BaseRequest : IBaseRequest
    {
        protected const string XML_REQUEST_SYMBOL = "AN_F.W.MSWIA";
        protected const string NONXML_REQUEST_SYMBOL = "AN_F.W.O.O.A.B";
        protected const string ESP_GENERAL_REQUEST_SYMBOL = "FO.01";
        protected const string WITHDRAWAL_REQUEST_SYMBOL = "AN_F.W.A.N";
        protected const string GENERAL_REQUEST_SYMBOL = "AN_F.W.O";

        public const string ID_IDENTIFIER = "Id";
        public const string SYMBOL_IDENTIFIER = "Symbol";
        public const string NUMBER_IDENTIFIER = "Numer";

        private List<XElement> signatures = new List<XElement>();

        public int Id { get; private set; }

        public string CustomNumber { get; private set; }

        /// <summary>
        /// Maps the subclass symbol to a request type, so only three of the five symbol constants
        /// have a type. For example, a request whose Symbol is GENERAL_REQUEST_SYMBOL or
        /// ESP_GENERAL_REQUEST_SYMBOL gets null here.
        /// </summary>
        public RequestTypes? Type
        {
            get
            {
                switch (this.Symbol)
                {
                    case XML_REQUEST_SYMBOL:
                        return RequestTypes.Lapx;
                    case NONXML_REQUEST_SYMBOL:
                        return RequestTypes.NonLapx;
                    case WITHDRAWAL_REQUEST_SYMBOL:
                        return RequestTypes.Withdraw;
                }
                return null;
            }
        }

        public XDocumentContent Content { get; set; }

        public XDocumentData DocumentData { get; set; }

        public XDocumentDescription DocumentDescription { get; set; }

        public string FilePath { get; private set; }

        public string Generator { get; set; }

        /// <summary>
        /// True when the request read from a file carries a Signature element under its root.
        /// </summary>
        public bool IsSigned
        {
            get { return this.signatures.Count > 0; }
        }

        public abstract string Symbol { get; }

        /// <summary>
        /// The title of the request: its header name and its description text.
        /// </summary>
        protected abstract string DocumentDescriptionDescription { get; }

        protected virtual string DocumentCategoryKind
        {
            get { return Package.ArchivePackageHelper.REQUEST_DOCUMENT_NAME; }
        }

        protected virtual string DocumentContentInformation
        {
            get { return this.DocumentDescriptionDescription; }
        }

        protected virtual string DocumentContentStatement
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// A general request carries no attachments.
        /// </summary>
        protected virtual void GenerateAttachments(ILegalActInfo[] legalActs)
        {
        }

        /// <summary>
        /// Adds the file of the act as an attachment referred to by its path, named as the act
        /// names it and described by the act's mark.
        /// </summary>
        protected void AddAttachmentToContent(ILegalActInfo legalAct, XAttachmentFormat format, ILegalActFileInfo file)
        {
            this.Content.Attachments.Add(new XAttachment
            {
                Kind = legalAct.Type,
                Format = format,
                Encoding = XAttachmentEncoding.URI,
                FileName = legalAct.GetFileName(file),
                FileData = file.FilePath,
                Description = new XAttachmentDesctiption
                {
                    Date = legalAct.Date.ToShortDateStringPL(),
                    LegislativeBodyGenetive = legalAct.LegislativeBodyGenetive,
                    LegislativeBodyNominative = legalAct.LegislativeBodyNominative,
                    Number = legalAct.Number,
                    Title = legalAct.Title,
                    Id = legalAct.Id
                }
            });
        }

        public void Create(RequestInfo requestInfo, bool isSignRequired, ILegalActInfo[] legalActs)
        {
            if (requestInfo == null)
            {
                throw new Exception("Nie podano danych wniosku!");
            }

            // Every field a previous Create or Load may have set is reset first, so one instance
            // can be reused. FilePath becomes null because the new content exists only in memory
            // until Save, and earlier signatures are dropped because they would not cover the new
            // content.
            this.Id = requestInfo.Id;
            this.CustomNumber = requestInfo.Number;
            this.FilePath = null;
            this.signatures = new List<XElement>();

            this.DocumentDescription = new XDocumentDescription();
            // Identifiers are written in the fixed order Id, Symbol, then Number. The Number entry
            // appears only when the custom number is non-empty, and SetXml looks identifiers up by
            // type, not by position.
            this.DocumentDescription.Identifier.Add(new XIdentifier { Type = ID_IDENTIFIER, Value = this.Id.ToString() });
            this.DocumentDescription.Identifier.Add(new XIdentifier { Type = SYMBOL_IDENTIFIER, Value = this.Symbol });
            if (!string.IsNullOrEmpty(this.CustomNumber))
            {
                this.DocumentDescription.Identifier.Add(new XIdentifier { Type = NUMBER_IDENTIFIER, Value = this.CustomNumber });
            }
            // The creation date is written as a four-digit year, two-digit month and two-digit day
            // with no time part. The same format is repeated for the data section below, so both
            // dates always agree.
            this.DocumentDescription.Date.Add(new XDate { Type = XDateType.stworzony, Value = new XDateTime { Value = requestInfo.Date.ToString("yyyy-MM-dd") } });
            this.DocumentDescription.DocumentKind.Add(new XDocumentKind { Category = XDocumentKindCategory.tekst, CategoryKind = this.DocumentCategoryKind });
            this.DocumentDescription.DocumentDescription.Add(this.DocumentDescriptionDescription);

            this.DocumentData = new XDocumentData
            {
                Header = new XDocumentHeader { Name = this.DocumentDescriptionDescription },
                Date = new XDate { Type = XDateType.stworzony, Value = new XDateTime { Value = requestInfo.Date.ToString("yyyy-MM-dd") } },
                Recipients = new XRecipients().Add(new XEntity { Value = CreateInstitution(requestInfo.Recipient, null) }),
                Sender = new XSender().Add(new XEntity { Value = CreateInstitution(requestInfo.Sender, requestInfo.Employee) })
            };

            // The sender's city comes from its first address only. When Addresses is null or
            // empty, City stays null.
            Address senderAddress = requestInfo.Sender.Addresses != null ? requestInfo.Sender.Addresses.FirstOrDefault() : null;
            this.Content = new XDocumentContent
            {
                Kind = XDocumentContentKind.wniosek,
                Format = "text/xml",
                Encoding = XDocumentContentEncoding.XML,
                City = senderAddress != null ? senderAddress.City : null,
                Attachments = new XAttachments()
            };
            // The information and statement sections are added only when their text is non-empty.
            // With the default overrides, information carries the title and no statement is
            // written unless a subclass returns one.
            if (!string.IsNullOrEmpty(this.DocumentContentInformation))
            {
                this.Content.Information = new XInformation().Add(this.DocumentContentInformation);
            }
            if (!string.IsNullOrEmpty(this.DocumentContentStatement))
            {
                this.Content.Statement = new XStatements().Add(this.DocumentContentStatement);
            }
            if (isSignRequired)
            {
                // The signature block is built from the request employee only when signing is
                // required; otherwise Content.Signature keeps whatever the XDocumentContent
                // initializer left.
                this.Content.Signature = XContentSignature.Create(requestInfo.Employee);
            }

            // A null acts array is replaced with an empty one, so GenerateAttachments overrides
            // can iterate without a null check.
            this.GenerateAttachments(legalActs ?? new ILegalActInfo[0]);
        }

        /// <summary>
        /// The institution with its UPE id, tax number, name, first address and first contact; the
        /// employee, when given, with the first name, surname and the first role as function.
        /// </summary>
        private static XInstitution CreateInstitution(Institution institution, User employee)
        {
            var result = new XInstitution
            {
                Id = XInstitutionId.Create(institution.Id, institution.NIP),
                Name = institution.Name,
                Address = XAddress.Create(institution.Addresses != null ? institution.Addresses.FirstOrDefault() : null),
                Contact = XContact.Create(institution.Contacts != null ? institution.Contacts.FirstOrDefault() : null)
            };
            if (employee != null)
            {
                result.Employee = new XEmployee
                {
                    FirstName = employee.FirstName,
                    Function = employee.Roles != null && employee.Roles.Length > 0 ? employee.Roles[0].RoleName : null
                }.AddSurName(employee.LastName);
            }
            return result;
        }

        protected virtual XElement GetXml()
        {
            // The prefix declarations are placed on the root so that every element added below
            // serializes with the wnio, str, meta, adr, inst and oso prefixes instead of
            // redeclaring namespaces.
            XElement root = new XElement(BaseElement.W("Dokument"),
                new XAttribute(XNamespace.Xmlns + "wnio", BaseElement.W_NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "str", BaseElement.S_NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "meta", BaseElement.M_NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "adr", BaseElement.A_NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "inst", BaseElement.I_NAMESPACE),
                new XAttribute(XNamespace.Xmlns + "oso", BaseElement.O_NAMESPACE));
            if (!string.IsNullOrEmpty(this.Generator))
            {
                root.Add(new XAttribute("generator", this.Generator));
            }
            // Sections are appended in the order description, data, content, and each is left out
            // when it is null, as SetXml produces for a file that lacks it.
            if (this.DocumentDescription != null)
            {
                root.Add(this.DocumentDescription.GetXml());
            }
            if (this.DocumentData != null)
            {
                root.Add(this.DocumentData.GetXml());
            }
            if (this.Content != null)
            {
                root.Add(this.Content.GetXml());
            }
            // Signatures kept from a loaded file are appended last, after the content, so a load
            // followed by a save writes them back at the end of the root.
            root.Add(this.signatures);
            return root;
        }

        protected virtual void SetXml(XElement e)
        {
            this.Generator = e.Attribute("generator").Value();
            XElement element = e.Element(BaseElement.W("OpisDokumentu"));
            // A section missing from the file becomes null instead of an empty object; GetXml and
            // GetAttachments check for that.
            this.DocumentDescription = element != null ? new XDocumentDescription().SetXml(element) as XDocumentDescription : null;
            element = e.Element(BaseElement.W("DaneDokumentu"));
            this.DocumentData = element != null ? new XDocumentData().SetXml(element) as XDocumentData : null;
            element = e.Element(BaseElement.W("TrescDokumentu"));
            this.Content = element != null ? new XDocumentContent().SetXml(element) as XDocumentContent : null;
            // Signature elements are matched by local name in any namespace and are copied with
            // new XElement, so the kept list is detached from the loaded tree.
            this.signatures = e.Elements().Where(x => x.Name.LocalName == "Signature").Select(x => new XElement(x)).ToList();

            // Id and CustomNumber are recomputed only from the identifiers in the file. An Id
            // value that does not parse as an int leaves Id at 0, and when an identifier type
            // repeats, the last matching entry wins. Symbol is not read here: it always comes from
            // the subclass.
            this.Id = 0;
            this.CustomNumber = null;
            if (this.DocumentDescription != null)
            {
                foreach (XIdentifier identifier in this.DocumentDescription.Identifier)
                {
                    int id;
                    if (identifier.Type == ID_IDENTIFIER && int.TryParse(identifier.Value, out id))
                    {
                        this.Id = id;
                    }
                    else if (identifier.Type == NUMBER_IDENTIFIER)
                    {
                        this.CustomNumber = identifier.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the request to path, unindented (the symbol is read back as the first node of its
        /// identifier), and copies the files its attachments refer to beside it, under the
        /// attachments' file names, as the archive package expects them.
        /// </summary>
        public void Save(string path)
        {
            this.GetXml().Save(path, SaveOptions.DisableFormatting);
            // FilePath is set only after the write succeeds, so a failed save keeps the previous
            // path.
            this.FilePath = path;

            // The target directory is taken from the full path, so a bare file name saves its
            // attachments into the current directory.
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            foreach (XAttachment attachment in this.GetAttachments())
            {
                // Only URI attachments whose source file exists are copied; the others are skipped
                // without error. Existing files with the same name are overwritten.
                if (attachment.Encoding == XAttachmentEncoding.URI && !string.IsNullOrEmpty(attachment.FileData) && File.Exists(attachment.FileData))
                {
                    string target = Path.Combine(directory, attachment.FileName);
                    // When the source already is the target, for example when a request is saved
                    // again into its own directory, the copy is skipped, because copying a file
                    // onto itself fails.
                    if (Path.GetFullPath(attachment.FileData) != Path.GetFullPath(target))
                    {
                        File.Copy(attachment.FileData, target, true);
                    }
                }
            }
        }

        public IBaseRequest Load(string path)
        {
            // FilePath is set only after parsing succeeds. The same instance is returned so that
            // the call can be chained after construction.
            this.SetXml(XElement.Load(path));
            this.FilePath = path;
            return this;
        }

        public XAttachments GetAttachments()
        {
            // With no content or attachments, a new empty collection is returned, so adding to it
            // never changes the request.
            return this.Content != null && this.Content.Attachments != null ? this.Content.Attachments : new XAttachments();
        }

        /// <summary>
        /// One entry per act (attachments sharing the act id), titled with the act title, listing its
        /// files in order.
        /// </summary>
        public LegalActInfoPreview[] GetPreview()
        {
            var result = new List<LegalActInfoPreview>();
            var byId = new Dictionary<string, LegalActInfoPreview>();
            foreach (XAttachment attachment in this.GetAttachments())
            {
                // Attachments are grouped by their description id, and those without a description
                // or id all share the empty key. For example, ids A, B, A give two entries in
                // first-seen order: A with the first and third files, and B with the second.
                string id = attachment.Description != null ? attachment.Description.Id ?? string.Empty : string.Empty;
                LegalActInfoPreview preview;
                if (!byId.TryGetValue(id, out preview))
                {
                    // The entry is titled by the first attachment of its group: the act title, or
                    // the file name when that attachment has no description.
                    preview = new LegalActInfoPreview(attachment.Description != null ? attachment.Description.Title : attachment.FileName);
                    byId.Add(id, preview);
                    result.Add(preview);
                }
                preview.AddFile(new LegalActFileInfoPreview(attachment));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Verifies the signatures of the file the request was read from or last saved to.
        /// </summary>
        public SignaturesVerifyInfo VerifySignature()
        {
            // Verification reads the file at FilePath, not the in-memory document, so changes made
            // after the last Save or Load are not covered. After Create and before Save, FilePath
            // is null.
            return VerificationController.Verify(this.FilePath);
        }
    }
}
