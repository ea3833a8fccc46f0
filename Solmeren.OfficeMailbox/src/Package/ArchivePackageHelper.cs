/*
 * Builds an archive package from a saved request, packing the request file and its attachment
 * files, each paired with an XML metadata file written beside it. Create drives the flow and keeps
 * two lists in step, one of content files and one of metadata files. Two GetMetadata families
 * build the Metadata object, one from the request's document description and one from a single
 * attachment's description and its siblings, then save it to disk and return the path. Both
 * families derive the metadata file name with the same suffix rule, and Create also writes a
 * separate case-level metadata file.
 */
#region Using directives

using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.ProjectsCommon.ArchivePackages;
using Solmeren.ProjectsCommon.ArchivePackages.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

#endregion

namespace Solmeren.OfficeMailbox.Package
{
    public static class ArchivePackageHelper
    {
        /// <summary>
        /// Name given to the single ArchivePackageDocument that Create adds to the package.
        /// </summary>
        public const string REQUEST_DOCUMENT_NAME = "Wniosek";
        public const string REQUEST_DOCUMENT_FILENAME = "Wniosek.xml";
        public const string ARCHIVE_PACKAGE_FILENAME = "Wniosek.zip";

        /// <summary>
        /// The request must already be saved, because its FilePath is packed as content and its
        /// directory is where attachment files are looked up and the case metadata is written.
        /// </summary>
        public static ArchivePackage Create(IBaseRequest request, string destinationPath)
        {
            // Both argument checks throw a plain Exception before any package object exists.
            if (request == null)
            {
                throw new Exception("Nie przekazano wniosku!");
            }
            else if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie wskazano ścieżki zapisu archiwum!");
            }

            // The package is opened over destinationPath and disposed when the block exits,
            // including when one of the exceptions below is thrown.
            using (ArchivePackage package = new ArchivePackage(destinationPath))
            {
                // The two lists are filled together, the request first and then each found
                // attachment, so index i of the metadata list describes index i of the path list.
                List<string> listOfPath = new List<string>();
                List<string> listOfMetadata = new List<string>();

                //dodanie plików wniosku
                if (!string.IsNullOrEmpty(request.FilePath))
                {
                    listOfPath.Add(request.FilePath);
                }
                else
                {
                    // An unsaved request has no path to pack and no directory to resolve
                    // attachments from, so packaging stops here.
                    throw new Exception("Nie można dodać do paczki archiwalnej wniosku który nie został zapisany!");
                }

                //dodaj metadane
                string metadataPath = GetMetadata(request, true);
                listOfMetadata.Add(metadataPath);

                // Case-level metadata is written to a file named "Sprawa" in the request's
                // directory; that name has no extension, so GetMetadata appends the Xml suffix,
                // and no grouping is added. It goes to the package as its own argument, not in the
                // metadata list.
                string metadataFromPath = GetMetadata(request, Path.Combine(Path.GetDirectoryName(request.FilePath), "Sprawa"), false);

				//dodanie załączników
				XAttachments attachments = request.GetAttachments();
				foreach (var attachment in attachments)
				{
					// Each attachment is looked up by its FileName in the request's directory. A
					// file that does not exist there is skipped without error and gets no
					// metadata.
					string attachmentFilePath = Path.Combine(Path.GetDirectoryName(request.FilePath), attachment.FileName);
					if (!String.IsNullOrEmpty(attachmentFilePath) && File.Exists(attachmentFilePath))
					{
						listOfPath.Add(attachmentFilePath);
						// The attachment's metadata file is written beside the attachment itself,
						// using the same suffix rule as the request.
						string modelMetadataPath = GetMetadata(attachment, attachments, attachmentFilePath);
						listOfMetadata.Add(modelMetadataPath);
					}
				}

                ArchivePackageDocument documentModel = new ArchivePackageDocument(REQUEST_DOCUMENT_NAME, listOfMetadata, metadataFromPath, listOfPath);
                package.AddDocument(documentModel);

                //stwórz paczkę
                package.CreatePackage();
                return package;
            }
        }

        /// <summary>
        /// Writes the request's metadata beside the request file itself.
        /// </summary>
        private static string GetMetadata(IBaseRequest request, bool addGrouping)
        {
            return GetMetadata(request, request.FilePath, addGrouping);
        }

        /// <summary>
        /// Fills a Metadata object from the request's sender, dates, identifiers, non-XML
        /// attachments and first description line, saves it as XML and returns the final path. When
        /// addGrouping is true, the first identifier is also added as a grouping.
        /// </summary>
        private static string GetMetadata(IBaseRequest request, string destinationPath, bool addGrouping)
        {
            if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie przekazano nazwy pliku dla którego tworzone są metadane.");
            }
            else if (!Path.GetExtension(destinationPath).ToLower().Contains("xml"))
            {
                destinationPath += FileFormats.Xml.GetDescription();
            }
            else if (!destinationPath.Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()))
            {
                destinationPath = destinationPath + FileFormats.Xml.GetDescription();
            }

            //dodaj metadane
            Metadata metadata = new Metadata();

            #region Creator

            // Only sender entities whose value is an XInstitution become creators; any other kind
            // of entity is skipped.
            foreach (var creator in request.DocumentData.Sender.Entity)
            {
                if (creator.Value is XInstitution)
                {
                    var creatorInstitution = creator.Value as 
                        XInstitution;
                    //dodaj twórcę - sender z request
                    metadata.AddCreator(new CreatorElement()
                    {
                        Function = new FunctionElement() { Function = FunctionElement.Functions.Created },
                        Entity = new EntityElement()
                        {
                            Institution = new InstitutionElement()
                            {
                                NameElement = new NameElement(creatorInstitution.Name)
                            }
                        }
                    });
                }
            }

            #endregion

            #region Date

            foreach (var date in request.DocumentDescription.Date)
            {
                // The date type is matched by comparing the request's type text with the
                // Description attributes on TypeOfDateElement.Types.
                DateElement dateCreated = new DateElement()
                {
                    Type = new TypeOfDateElement() { Type = (TypeOfDateElement.Types)typeof(TypeOfDateElement.Types).GetEnumByDescriptionAttributeString(date.Type.ToString()) }
                };
                //jeśli jest data pojedyncza
                if (date.Value is XDateTime)
                {
                    dateCreated.Time = new TimeElement() { Value = (date.Value as XDateTime).Value };
                }

                else
                {
                    // Any value that is not a single XDateTime is read as an XDateTimeRange, and
                    // its From and To become the two ends of the range.
                    dateCreated.TimeRangeFrom = new TimeRangeFromElement() { Time = new TimeElement() { Value = (date.Value as XDateTimeRange).From } };
                    dateCreated.TimeRangeTo = new TimeRangeToElement() { Time = new TimeElement() { Value = (date.Value as XDateTimeRange).To } };
                }

                metadata.AddDate(dateCreated);
            }
            #endregion

            #region Identifier

            foreach (var identifier in request.DocumentDescription.Identifier)
            {
                metadata.AddIdentity(new IdentityElement()
                {
                    Type = new TypeSubElement() { Value = identifier.Type },
                    ValueElement = new ValueElement() { Value = identifier.Value }
                });
            }
            #endregion

            #region Relationship
            // Any exception while reading the request's attachments is swallowed, so the metadata
            // is still saved with whatever relationships were added before the failure.
            try
            {
                foreach (var attachment in request.Content.Attachments)
                {
                    // Only non-XML attachments are listed as parts, each identified by its file
                    // name.
                    if (attachment.Format == XAttachmentFormat.NonXmlAttachment)
                    {
                        metadata.AddRelationship(new RelationshipElement()
                        {
                            Type = new TypeOfRelationshipElement() { Type = TypeOfRelationshipElement.Types.HasPart },
                            Identity = new IdentityElement()
                            {
                                Type = new TypeSubElement() { Value = "Nazwa pliku" },
                                ValueElement = new ValueElement() { Value = attachment.FileName }
                            }
                        });
                    }
                }
            }
            catch { }
            #endregion

            #region Grouping
            // Only the first identifier becomes a grouping because of the break below; a request
            // with no identifiers gets no grouping.
            if (addGrouping)
            {
                foreach (var identifier in request.DocumentDescription.Identifier)
                {
                    metadata.AddGrouping(new GroupingElement()
                    {
                        Type = new TypeSubElement() { Value = identifier.Type },
                        Code = new CodeElement() { Value = identifier.Value },
                        Description = new DescriptionElement()
                        {
                            Value = "Numer wniosku o ogłoszenie"
                        }
                    });
                    break;
                }
            } 
            #endregion

            // First() needs at least one description line; an empty sequence throws
            // InvalidOperationException and no metadata file is written.
            metadata.Title = new TitleElement().AddOrginalTitle(new OrginalTitleElement() { Language = new LanguageAttribute() { Value = "pl-PL" }, Value = request.DocumentDescription.DocumentDescription.First() });
            metadata.Type = new TypeElement()
            {
                Category = new CategoryOfTypeElement() { Category = CategoryOfTypeElement.Categories.Text }
            };
            metadata.Access = new AccessElement()
            {
                Accessibility = new AccessibilityElement() { Type = AccessibilityElement.Types.All }
            };
            metadata.Format = new FormatElement()
            {
                Type = new TypeSubElement() { Value = "XML" }
            };

            // Save creates the file or overwrites an existing one at the adjusted path.
            metadata.GetXml().Save(destinationPath);

            return destinationPath;
        }

        /// <summary>
        /// This overload uses the attachment's FileData as the path to write the metadata beside.
        /// </summary>
        private static string GetMetadata(XAttachment attachment, XAttachments xAttachments)
        {
            return GetMetadata(attachment, xAttachments, attachment.FileData);
        }

        /// <summary>
        /// Builds attachment metadata in a fixed sequence of helpers, saves it as XML and returns
        /// the adjusted path, which follows the same suffix rule as the request overload.
        /// </summary>
        private static string GetMetadata(XAttachment attachment, XAttachments xAttachments, string destinationPath)
        {
            if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie przekazano nazwy pliku dla którego tworzone są metadane.");
            }
            else if (!Path.GetExtension(destinationPath).ToLower().Contains("xml"))
            {
                destinationPath += FileFormats.Xml.GetDescription();
            }
            else if (!destinationPath.Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()))
            {
                destinationPath = destinationPath + FileFormats.Xml.GetDescription();
            }

            //dodaj metadane
            Metadata metadata = new Metadata();

            AddCreator(attachment, metadata);

            AddDate(attachment, metadata);

            AddIdentity(attachment, metadata);

            AddRelationships(attachment, xAttachments, metadata);

            AddMetadataProperties(attachment, metadata);

            XElement xDoc = metadata.GetXml();

            xDoc.Save(destinationPath);

            return destinationPath;
        }

        private static void AddMetadataProperties(XAttachment attachment, Metadata metadata)
        {
            metadata.Title = new TitleElement().AddOrginalTitle(new OrginalTitleElement() { Language = new LanguageAttribute() { Value = "pl-PL" }, Value = attachment.Description.Title });
            metadata.Type = new TypeElement() { Category = new CategoryOfTypeElement() { Category = CategoryOfTypeElement.Categories.Text } };
            metadata.Access = new AccessElement() { Accessibility = new AccessibilityElement() { Type = AccessibilityElement.Types.All } };
            // The format is the file's extension, upper-cased and without the dot, so "akt.pdf"
            // gives "PDF"; an attachment with no file name is labelled "XML".
            metadata.Format = new FormatElement()
            {
                Type = new TypeSubElement() { Value = string.IsNullOrEmpty(attachment.FileName) ? "XML" : Path.GetExtension(attachment.FileName).ToUpper().Remove(".") }
            };
        }

        private static void AddRelationships(XAttachment attachment, XAttachments xAttachments, Metadata metadata)
        {
            // Relationships are written only when the set holds more than one attachment, so a
            // lone attachment gets none.
            if (xAttachments.Count() > 1)
            {
                //dodaj metadany relacji
                if (attachment.Format == XAttachmentFormat.NonXmlMain)
                {
                    // The main file lists every non-XML attachment as one of its parts.
                    foreach (var attachmentRelated in xAttachments)
                    {
                        if (attachmentRelated.Format == XAttachmentFormat.NonXmlAttachment)
                        {
                            metadata.AddRelationship(new RelationshipElement()
                            {
                                Type = new TypeOfRelationshipElement() { Type = TypeOfRelationshipElement.Types.HasPart },
                                Identity = new IdentityElement()
                                {
                                    Type = new TypeSubElement() { Value = "Nazwa pliku" },
                                    ValueElement = new ValueElement() { Value = attachmentRelated.FileName }
                                }
                            });
                        }
                    }
                }

                else if (attachment.Format == XAttachmentFormat.NonXmlAttachment)
                {
                    // If no main file is found, the IsPart relationship is still added, with an
                    // empty file name.
                    string mainFileName = string.Empty;

                    foreach (var attachmentRelated in xAttachments)
                    {
                        // Only the first main file found is used, because of the break below.
                        if (attachmentRelated.Format == XAttachmentFormat.NonXmlMain)
                        {
                            mainFileName = attachmentRelated.FileName;
                            break;
                        }
                    }

                    metadata.AddRelationship(new RelationshipElement()
                    {
                        Type = new TypeOfRelationshipElement() { Type = TypeOfRelationshipElement.Types.IsPart },
                        Identity = new IdentityElement()
                        {
                            Type = new TypeSubElement() { Value = "Nazwa pliku" },
                            ValueElement = new ValueElement() { Value = mainFileName }
                        }
                    });
                }
            }
        }

        private static void AddIdentity(XAttachment attachment, Metadata metadata)
        {
            // The act number identity is added only when a number is present.
            string attachmentDescriptionNumber = attachment.Description.Number;
            if (!string.IsNullOrEmpty(attachmentDescriptionNumber))
            {
                metadata.AddIdentity(new IdentityElement()
                {
                    Type = new TypeSubElement() { Value = "Numer aktu" },
                    ValueElement = new ValueElement() { Value = attachment.Description.Number }
                });
            }
            // The file name identity is added for every attachment, even when FileName is empty.
            metadata.AddIdentity(new IdentityElement()
            {
                Type = new TypeSubElement() { Value = "Nazwa pliku" },
                ValueElement = new ValueElement() { Value = attachment.FileName }
            });
        }

        private static void AddDate(XAttachment attachment, Metadata metadata)
        {
            // Each attachment gets exactly one date, typed as Sent, taken from its description
            // date.
            DateElement dateFrom = new DateElement()
            {
                Type = new TypeOfDateElement() { Type = TypeOfDateElement.Types.Sent },
                Time = new TimeElement() { Value = attachment.Description.Date }
            };
            metadata.AddDate(dateFrom);
        }

        private static void AddCreator(XAttachment attachment, Metadata metadata)
        {
            // The creator is the legislative body named in the attachment's description, given as
            // an institution.
            metadata.AddCreator(new CreatorElement()
            {
                Function = new FunctionElement() { Function = FunctionElement.Functions.Created },
                Entity = new EntityElement()
                {
                    Institution = new InstitutionElement()
                    {
                        NameElement = new NameElement(attachment.Description.LegislativeBodyNominative)
                    }
                }
            });
        }
    }
}
