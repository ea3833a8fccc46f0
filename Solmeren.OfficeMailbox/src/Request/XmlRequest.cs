/*
 * Builds the attachment list for an XmlRequest. GenerateAttachments checks each act's main file by
 * extension: ZIPX files go straight through the base AddAttachmentToContent, while ZIP files are
 * unpacked to a temp folder so their akt.xml can supply the attachment's type and description.
 * Files that are missing or have another extension add nothing and raise no error.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using System;
    using System.IO;
    using System.Xml.Linq;

    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using Solmeren.OfficeMailbox.Request.Content;
    using Solmeren.Zipx.Package.RootElements.XmlFiles;

    using Ionic.Zip;

    /// <summary>
    /// Represents element of the request. The element is responsible for saving and loading from XML.
    /// </summary>
    public sealed class XmlRequest : BaseRequest
    {
        /// <summary>
        /// Gets the description of the request
        /// </summary>
        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek o ogłoszenie aktów w dzienniku urzędowym województwa (edytor XML A&BC lub MSWIA)"; }
        }

        public override string Symbol
        {
            get { return XML_REQUEST_SYMBOL; }
        }

        /// <summary>
        /// Generates attachments for the request.
        /// </summary>
        /// <param name="legalActs">Specifies the legal acts details.</param>
        /// <exception cref="Exception">Thrown when the xml attachment is null.</exception>
        protected override void GenerateAttachments(ILegalActInfo[] legalActs)
        {
            // With no acts the existing Content.Attachments is kept; otherwise it is replaced by a
            // new XAttachments, so Content must already be set.
            if (legalActs.Length > 0)
            {
                Content.Attachments = new XAttachments();
                string filePath;
                foreach (var legalAct in legalActs)
                {
                    filePath = legalAct.MainFile.FilePath;
                    if (File.Exists(filePath))
                    {
                        // Matching uses the lowercased extension and EndsWith, and ZIPX is tested
                        // before ZIP; a file matching neither is skipped.
                        if (Path.GetExtension(filePath).ToLower().EndsWith(FileFormats.Zipx.GetDescription()))
                        {
                            AddAttachmentToContent(legalAct, XAttachmentFormat.ZIPX, legalAct.MainFile);
                        }
                        else if (Path.GetExtension(filePath).ToLower().EndsWith(FileFormats.Zip.GetDescription()))
                        {
                            AddZipAttachment(legalAct, filePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add the zip attachment to request.
        /// </summary>
        /// <param name="legalAct">Spectifies the legalAct details.</param>
        /// <param name="path">Specifies the path to zip file to add as attachement</param>
        /// <exception cref="Exception">Thrown when the xml file does not exist in zip file.</exception>
        private void AddZipAttachment(ILegalActInfo legalAct, string path)
        {
            // The archive is extracted into a new folder under the system temp path, named by
            // GenerateId.
            var randomFolder = Path.Combine(Path.GetTempPath(), StringExtensions.GenerateId(string.Empty));
            if (!Directory.Exists(randomFolder))
            {
                Directory.CreateDirectory(randomFolder);
            }

            ArchiveHelper.ExtractArchive(path, randomFolder);
            // Only akt.xml at the archive's root is looked for.
            var filePath = Path.Combine(randomFolder, "akt.xml");

            if (File.Exists(filePath))
            {
                // If CreateLegalAct returns null, no attachment is added, but the temp folder is
                // still deleted.
                var legalActXmlFile = LegalActController.CreateLegalAct(XElement.Load(filePath));
                if (legalActXmlFile != null)
                {
                    // The id falls back in order: the act's own Id, then the Id read from akt.xml,
                    // then a generated one; for example "" and "" give a generated id. A null Id
                    // is not equal to string.Empty and is kept.
                    var id = legalAct.Id;
                    if (id == string.Empty)
                    {
                        id = legalActXmlFile.Id;
                    }

                    if (id == string.Empty)
                    {
                        id = StringExtensions.GenerateId(string.Empty);
                    }

                    // The file name comes from the act's GetFileName, while every Description
                    // field comes from akt.xml's Mark, with the date in ToShortDateStringPL form
                    // and the title trimmed.
                    var filename = legalAct.GetFileName(legalAct.MainFile);
                    // URI encoding with FileData set to the zip's path means the attachment
                    // carries the path, not the archive's bytes.
                    Content.Attachments.Add(new XAttachment
                                                {
                                                    Kind = legalActXmlFile.Mark.Type,
                                                    Format = XAttachmentFormat.ZIP,
                                                    Encoding = XAttachmentEncoding.URI,
                                                    FileName = filename,
                                                    FileData = path,
                                                    Description = new XAttachmentDesctiption
                                                                      {
                                                                          Date = legalActXmlFile.Mark.Date.ToShortDateStringPL(),
                                                                          LegislativeBodyGenetive =
                                                                              legalActXmlFile.Mark.LegislativeBodyGenetive,
                                                                          LegislativeBodyNominative =
                                                                              legalActXmlFile.Mark.LegislativeBodyNominative,
                                                                          Number = legalActXmlFile.Mark.Number,
                                                                          Title = legalActXmlFile.Mark.Title.Trim(),
                                                                          Id = id
                                                                      }
                                                });
                }

                // A failed delete is swallowed, so it never removes or aborts the attachment added
                // above.
                try
                {
                    Directory.Delete(randomFolder, true);
                }
                catch
                {
                }
            }
            else
            {
                // The exception leaves GenerateAttachments, so later acts in the loop get no
                // attachment while earlier ones stay added.
                throw new Exception(string.Format("W archiwum {0} nie znaleziono pliku akt.xml", path));
            }
        }
    }
}
