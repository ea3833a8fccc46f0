/*
 * Turns an imported legal-act XML into the working files of a Zipx package and creates such
 * packages from a loose XML file or a ZIP archive. CreateInternalFiles reads the package's XML,
 * splits it into one info per part, links footnotes and exports XHTML for the main text,
 * attachments and justification. It then records each part as an internal relation in the package
 * configuration and writes that configuration back. The import methods create the package from the
 * act's mark, store the XML and any binary attachments, register the issuing body in the shared
 * config file and save everything.
 */
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using CommonShared;
using CommonShared.Enumerations;
using VELVENEX.Export;
using Ionic.Zip;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Xml
{
    /// <summary>
    /// Implements IInternalFilesController so the package code can call back into it, and
    /// IDisposable only so it can sit in a using block.
    /// </summary>
    public class InternalFileCreator : IInternalFilesController, IDisposable
    {
        /// <summary>
        /// Loads and supplies the per-package configuration (relations, footnotes, formatting,
        /// mark) read and written by CreateInternalFiles.
        /// </summary>
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }
        /// <summary>
        /// Global config file holding default formatting and the list of legislative bodies; it is
        /// shared with the Zipx configuration controller rather than owned here.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }


        public InternalFileCreator(IZipxConfigurationControllerSingleton zipxConfigurationController)
        {
            this.ZipxConfigurationController = zipxConfigurationController;
            // Taken from the Zipx controller, so both work on one config file instance and changes
            // saved here are seen there.
            this.ConfigFileController = zipxConfigurationController.ConfigFileController;
        }
        /// <summary>
        /// Works on the XML in memory and only persists configuration changes at the end through
        /// AddToZipx. Content files are saved one by one as they are exported. With
        /// removeAllFootnotes set, all footnote markers and contents are stripped before parts are
        /// built, so no footnotes get registered.
        /// </summary>
        public void CreateInternalFiles(IZipxFileController zipx, bool removeAllFootnotes = false)
        {
            // A package without its main XML has nothing to convert; nothing is changed.
            if (zipx.FileExists(ZipxFiles.XML) == false)
            {
                return;
            }
            XElement xml = zipx.GetXml();
            // A root named temp in any letter case means the real act is kept in _akt.xml, so that
            // file is processed instead.
            if (xml.Name.LocalName.ToLower() == "temp")
            {
                xml = zipx.GetFileXml(new ZipxFileInfo("_akt.xml"));
            }
            // Sprawdzamy czy plik ma komentarz Legislator 2.
            if (IsValidLegislatorFile(zipx, xml))
            {
                // Already converted: the file carries the marker comment and its main edit file
                // exists, so the whole conversion is skipped.
                return;
            }
            if (xml.IsNotNull())
            {
                // przenoszenie załączników binarnych na poziom xml akt.xml
                if (!zipx.IsSigned)
                {
                    // Signed packages are left as they are, since moving elements would change the
                    // signed XML.
                    MoveBinaryAttachmentInRoot(xml);
                }
                // wczytanie konfiguracji 
                IZipxConfiguration zipxConfiguration = ZipxConfigurationController.LoadZipxConf(zipx);
                // A configuration with no document options, or options without Akapit, falls back
                // to the default formatting from the global config file.
                if ((zipxConfiguration.DocumentOptions.IsNull() || zipxConfiguration.DocumentOptions.Akapit.IsNull()))
                {
                    zipxConfiguration.DocumentOptions = this.ConfigFileController.ConfigFile.Formatting;
                }

                if (removeAllFootnotes == true)
                {
                    // The matched elements are detached from the tree in one pass before the parts
                    // are built.
                    xml.Descendants().Where(x => x.Name.LocalName == "przypis" || x.Name.LocalName == "przypis-nowelizacyjny" || x.Name.LocalName == "przypis-organu-wydajacego" || x.Name.LocalName == "tresc-przypisow" || x.Name.LocalName == "tresc-przypisow-nowelizacyjnych").Remove();
                }

                List<IXmlInfo> xmlInfoList = null;
                using (GetXmlInfoListBasedXmlFileController ctrl = new GetXmlInfoListBasedXmlFileController())
                {
                    // Each info covers one part of the act (main text, attachment, justification
                    // or binary attachment) with its own XML, number, title and parent.
                    xmlInfoList = ctrl.GetXmlInfoListBasedXmlFile(xml);
                }
                foreach (IXmlInfo info in xmlInfoList)
                {
                    string infoFileName = info.GetFullNumberFileName();
                    // Runs for every part before export, so the id and ref attributes it sets are
                    // present in the XML the exports below read.
                    AppendFootnotes(zipxConfiguration, info);
                    // The main text is exported only once: if the main edit file already exists, a
                    // Main info matches none of the branches and is left alone.
                    if (info.RelationType == InternalRelationType.Main && zipx.FileExists(ZipxFiles.MAIN_EDIT) == false)
                    {
                        // eksport treści głównej
                        bool printLegislativeVacatio = true;
                        try
                        {
                            // Any failure reading the mark's title visibility, such as a missing
                            // title, keeps the default of true.
                            printLegislativeVacatio = zipxConfiguration.Mark.FullTitle.Visible;
                        }
                        catch
                        {
                        }
                        // Works on a clone, so removing the attachment containers for the
                        // main-text export leaves info.Xml and the attachments in it untouched.
                        XElement layoutXml = info.Xml.Clone().RemoveElements(false, "zalaczniki", "zalacznik_bin");
                        using (ControllerLegislator ctrlLeg = new ControllerLegislator(true /* removeLinks */))
                        {
                            // The export writes to the package's working-folder path, which the
                            // next line then stores in the package.
                            ctrlLeg.ExportToWordML(ExportSaveFormat.XHTML, layoutXml,
                                zipx.Directory, zipxConfiguration, zipx.GetFilePath(ZipxFiles.MAIN_EDIT), printLegislativeVacatio);
                        }
                        // the file written in the working folder goes into the package
                        zipx.Save(ZipxFiles.MAIN_EDIT, zipx.GetFilePath(ZipxFiles.MAIN_EDIT));
                    }
                    // an attachment holding an island here; a text attachment gets its content and relation below
                    else if (info.RelationType == InternalRelationType.Attachment && info.Xml.Elements().Any(x => x.Name.LocalName == "wyspa"))
                    {
                        // Only the first direct island child is used. Nested islands or further
                        // ones are ignored.
                        IEnumerable<XElement> ele = info.Xml.Elements().Where(x => x.Name.LocalName == "wyspa");
                        XElement island = ele.FirstOrDefault();
                        if (island.IsNotNull())
                        {

                            // aktualizacja nazwy pliku na podstawie atrybutu island
                            if (island.Attribute("nazwa").Value().IsNotNullOrEmpty())
                            {
                                // The island's own name replaces the numbered default, so the
                                // content file and the relation lookup below both use it.
                                infoFileName = island.Attribute("nazwa").Value();
                            }

                            // generowanie pliku
                            if (!zipx.FileExists(ZipxFiles.GetContentFilePath(infoFileName)))
                            {
                                // sprawdzamy czy we wyspie jest plik zakodowany base64
                                if ((island.Attribute("typ").Value() == "docx") && (island.Value().Trim().IsNotNullOrEmpty()))
                                {
                                    // A docx island holds the document itself as base64 text; it
                                    // is decoded and stored as is, without any export.
                                    zipx.Save(ZipxFiles.GetContentFilePath(infoFileName), island.Value().Trim().Base64ToByteArray(), false);
                                }
                                else if (island.Attribute("typ").Value() == "xhtml")
                                {
                                    // An XHTML island is reclassified before the export and before
                                    // its relation is recorded, so the relation is stored as
                                    // descriptive.
                                    info.RelationType = InternalRelationType.AttachmentDescriptive;
                                    string path = zipx.GetFilePath(ZipxFiles.GetContentFilePath(infoFileName));
                                    using (ControllerLegislator ctrlLeg = new ControllerLegislator(false /* removeLinks */))
                                    {
                                        // Unlike the other exports, links are kept, and the whole
                                        // act root is passed as context rather than the main
                                        // part's XML.
                                        ctrlLeg.ExportAttachment(ExportSaveFormat.XHTML, info.Xml, zipx.Directory,
                                        zipxConfiguration, path, true, true, SuteViewType.Legislator, xml);
                                    }
                                    zipx.Save(ZipxFiles.GetContentFilePath(infoFileName), path);

                                }
                            }

                            // uaktualnienie numeru załącznika
                            InternalRelation relation = zipxConfiguration.InternalRelations.Where(xe => xe.FileName == infoFileName).FirstOrDefault();
                            // New names get a full relation marked Master, with the parent's id
                            // when the part has one. An existing relation only has its number
                            // refreshed, so any title or type edits in it are kept.
                            if (relation.IsNull())
                            {
                                zipxConfiguration.InternalRelations.Add(new InternalRelation()
                                {
                                    FileName = infoFileName,
                                    Id = info.Id,
                                    Number = info.Number,
                                    RelationType = info.RelationType,
                                    Title = info.Title,
                                    Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                                    Parent = info.Parent.IsNotNull() ? info.Parent.Id : null
                                });
                            }
                            else
                            {
                                relation.Number = info.Number;
                            }
                        }
                    }
                    else if (info.RelationType == InternalRelationType.AttachmentDescriptive || info.RelationType == InternalRelationType.Attachment)
                    {
                        // The content file is exported, and the relation added or renumbered, only
                        // when the file is not in the package yet; existing attachment files and
                        // their relations are left untouched.
                        if (!zipx.FileExists(ZipxFiles.GetContentFilePath(infoFileName)))
                        {
                            // dodajemy do relacji i generujemy podgląd załącznika
                            using (ControllerLegislator ctrlLeg = new ControllerLegislator(true /* removeLinks */))
                            {
                                string path = zipx.GetFilePath(ZipxFiles.GetContentFilePath(infoFileName));
                                ctrlLeg.ExportAttachment(ExportSaveFormat.XHTML, info.Xml, zipx.Directory, zipxConfiguration,
                                    path, true, false, SuteViewType.Legislator, xmlInfoList.OfType<XmlInfo>().GetMainInfo().Xml);
                                zipx.Save(ZipxFiles.GetContentFilePath(infoFileName), path);

                                // Relations are matched by file name only, so two parts producing
                                // the same name share one relation.
                                InternalRelation relation = zipxConfiguration.InternalRelations.Where(xe => xe.FileName == infoFileName).FirstOrDefault();
                                if (relation.IsNull())
                                {
                                    zipxConfiguration.InternalRelations.Add(new InternalRelation()
                                    {
                                        FileName = infoFileName,
                                        Id = info.Id,
                                        Number = info.Number,
                                        RelationType = info.RelationType,
                                        Title = info.Title,
                                        Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                                        Parent = info.Parent.IsNotNull() ? info.Parent.Id : null
                                    });
                                }
                                else
                                {
                                    relation.Number = info.Number;
                                }
                            }
                        }
                    }
                    else if (info.RelationType == InternalRelationType.Justification)
                    {
                        // Same flow as descriptive attachments, but for the justification; its
                        // footnotes were registered under their own tab name in AppendFootnotes.
                        if (!zipx.FileExists(ZipxFiles.GetContentFilePath(infoFileName)))
                        {
                            // dodajemy do relacji i generujemy podgląd uzasadnienia
                            using (ControllerLegislator ctrlLeg = new ControllerLegislator(true /* removeLinks */))
                            {
                                string path = zipx.GetFilePath(ZipxFiles.GetContentFilePath(infoFileName));
                                ctrlLeg.ExportAttachment(ExportSaveFormat.XHTML, info.Xml, zipx.Directory, zipxConfiguration,
                                    path, true, false, SuteViewType.Legislator, xmlInfoList.OfType<XmlInfo>().GetMainInfo().Xml);
                                zipx.Save(ZipxFiles.GetContentFilePath(infoFileName), path);

                                InternalRelation relation = zipxConfiguration.InternalRelations.Where(xe => xe.FileName == infoFileName).FirstOrDefault();
                                if (relation.IsNull())
                                {
                                    zipxConfiguration.InternalRelations.Add(new InternalRelation()
                                    {
                                        FileName = infoFileName,
                                        Id = info.Id,
                                        Number = info.Number,
                                        RelationType = info.RelationType,
                                        Title = info.Title,
                                        Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                                        Parent = info.Parent.IsNotNull() ? info.Parent.Id : null
                                    });
                                }
                                else
                                {
                                    relation.Number = info.Number;
                                }
                            }
                        }
                    }
                    else if (info.RelationType == InternalRelationType.AttachmentBinary)
                    {
                        // Binary attachments get no export here; their file is stored by the
                        // import methods, and only the relation, keyed by the nazwa attribute, is
                        // kept up to date.
                        string fileName = info.Xml.Attribute("nazwa").Value();
                        // uaktualnienie numeru załącznika
                        InternalRelation relation = zipxConfiguration.InternalRelations.Where(xe => xe.FileName == fileName).FirstOrDefault();
                        if (relation.IsNull())
                        {
                            zipxConfiguration.InternalRelations.Add(new InternalRelation()
                            {
                                FileName = fileName,
                                Id = info.Id,
                                Number = info.Number,
                                RelationType = info.RelationType,
                                Title = info.Title,
                                Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                                Parent = info.Parent.IsNotNull() ? info.Parent.Id : null
                            });
                        }
                        else
                        {
                            relation.Number = info.Number;
                        }
                    }
                }
                // Writes the updated relations, footnotes and formatting back into the package;
                // without this call every configuration change made above is lost.
                zipxConfiguration.AddToZipx(zipx, false);
            }
        }

        /// <summary>
        /// True only when a top-level comment of the root contains the marker text and the main
        /// edit file exists too. A marked file without that file is still converted.
        /// </summary>
        private bool IsValidLegislatorFile(IZipxFileController zipx, XElement xml)
        {
            if (xml.IsNotNull())
            {
                if (xml.Nodes().Where(x => (x is XComment) == true && (x as XComment).Value.Contains("Legislator 2.")).Count() > 0)
                {
                    return zipx.FileExists(ZipxFiles.MAIN_EDIT);
                }
            }
            return false;
        }

        /// <summary>
        /// Gathers root-level zalacznik_bin elements that have no nr attribute and moves them into
        /// the zalaczniki container. Elements that already carry nr stay where they are.
        /// </summary>
        private void MoveBinaryAttachmentInRoot(XElement xml)
        {
            XElement container = null;
            List<XElement> binaryAttachments = new List<XElement>();
            xml.Elements().Where(x => x.Name.LocalName == "zalacznik_bin").Each(y =>
            {
                if (y.Attribute("nr").IsNull())
                {
                    // Zero means no number could be derived, and then no nr attribute is added.
                    int nr = 0;
                    string name = y.Attribute("nazwa").Value();
                    if (name.IsNotNullOrEmpty())
                    {
                        // próbujemy ustawić numer załącznika na podstawie nazwy
                        string shortName = name.FileGetShortName();
                        // The listed words and separators are stripped, so a short name like
                        // zalacznik_3 leaves 3, which becomes the number.
                        string cleanString = shortName.Remove(new string[] { "załącznik", "zalacznik", ".", "_", "-", "," });
                        if (cleanString.ToInt() > 0)
                        {
                            nr = cleanString.ToInt();
                        }
                        else if (shortName.Contains("_"))
                        {
                            // Fallback for names with other text: only the part after the last
                            // underscore is tried. For abc_7, stripping gives abc7, which is not a
                            // number, while the tail _7 gives 7.
                            cleanString = shortName.Substring(shortName.LastIndexOf("_")).Remove(new string[] { "_" });
                            if (cleanString.ToInt() > 0)
                            {
                                nr = cleanString.ToInt();
                            }
                        }
                    }
                    if (nr != 0)
                    {
                        y.Add(new XAttribute("nr", nr));
                    }
                    // przygotowanie kontenera załączników
                    if (container.IsNull())
                    {
                        container = xml.GetChildElement("zalaczniki");
                        if (container.IsNull())
                        {
                            // Uses the root's namespace so the new container matches the root's
                            // other elements, with a freshly generated id.
                            container = new XElement(XName.Get("zalaczniki", xml.Name.NamespaceName), new XAttribute("id", String.Empty.GenerateId()));
                            xml.Add(container);
                        }
                    }
                    binaryAttachments.Add(y);
                }
            });
            // Sorts by the text of nr, so attachments are placed in that order.
            XElement[] binaryAttachmentsTab = binaryAttachments.OrderBy(x => x.Attribute("nr").Value()).ToArray();
            for (int i = 0, l = binaryAttachmentsTab.Length; i < l; i++)
            {
                if (container.IsNotNull())
                {
                    XElement attachment = binaryAttachmentsTab[i];
                    // Detaching first matters: in LINQ to XML, adding an element that still has a
                    // parent adds a copy, which would leave the original in the root.
                    attachment.Remove();
                    if (container.HasElements)
                    {
                        int nr = attachment.Attribute("nr").Value().ToInt();
                        // Number 1 always goes to the front. Other numbers go right after the
                        // sibling numbered one less, or at the end when there is no such sibling.
                        // For example, nr 3 lands after an existing nr 2.
                        if (nr == 1)
                        {
                            container.AddFirst(attachment);
                        }
                        else
                        {
                            XElement prevElement = container.Elements().Where(x => x.Attribute("nr").Value().ToInt() == nr - 1).FirstOrDefault();
                            if (prevElement.IsNotNull())
                            {
                                prevElement.AddAfterSelf(attachment);
                            }
                            else
                            {
                                container.Add(attachment);
                            }
                        }
                    }
                    else
                    {
                        container.Add(attachment);
                    }
                }
            }
        }

        // The conversion in Solmeren.Zipx hands over the package as IZipxFile; it is the same object
        // as its IZipxFileController.
        void IInternalFilesController.CreateInternalFiles(IZipxFile zipx)
        {
            // The cast relies on the object passed in implementing IZipxFileController as well;
            // any other IZipxFile would throw InvalidCastException.
            CreateInternalFiles((IZipxFileController)zipx);
        }

        public XElement GetDefaultFormatting()
        {
            // Returns the global default formatting serialized to an XML node, the same settings
            // used as the fallback in CreateInternalFiles.
            return this.ConfigFileController.ConfigFile.Formatting.SaveAsNode();
        }

        /// <summary>
        /// Returns null when no legal act can be built from the XML or no package can be created.
        /// The order matters: the XML is saved first, because metadata creation and the
        /// binary-attachment lookup both read it from the package.
        /// </summary>
        public IZipxFileController ImportXml(string xmlPath, string destPath)
        {
            XElement xml = XElement.Load(xmlPath);
            // create legal act
            ILegalActXmlFile legalAct = LegalActController.CreateLegalAct(xml);
            if (legalAct.IsNotNull())
            {
                IZipxFileController zipx = ZipxFileController.Create(legalAct.Mark, destPath, null);
                if (zipx != null)
                {
                    zipx.Save(ZipxFiles.XML, xml, false);
                    // Passes this instance as the internal-files controller for the package's
                    // metadata step.
                    zipx.CreateMetadatas(this, false);
                    // Binary attachments are looked up next to the source XML file, by the names
                    // given in the XML.
                    AddBinaryAttachments(xmlPath, zipx);

                    AddLegislativeBody(zipx);

                    // Persists everything staged in the package. Until then the saves above were
                    // made with the flag set to false.
                    zipx.SaveAll();

                    return zipx;
                }
            }
            return null;
        }
        /// <summary>
        /// Import from a ZIP package containing akt.xml
        /// </summary>
        /// <param name="path">Path of the ZIP package</param>
        /// <param name="destPath">Destination path</param>
        /// <returns>Created package controller or null</returns>
        public IZipxFileController ImportNordariaZip(string path, string destPath)
        {
            // Only the entry named like the package's main XML file is read from the archive; a
            // missing entry ends the import with an exception.
            byte[] xmlFile = ArchiveHelper.GetFileData(path, ZipxFiles.XML.FileName);
            if (xmlFile.IsNull())
            {
                throw new Exception("Plik ZIP nie zawiera pliku akt.xml!");
            }
            // Bytes that do not parse to an element end the import with an exception instead of
            // returning null.
            XElement xml = xmlFile.ToXElement();
            if (xml.IsNull())
            {
                throw new Exception("Plik ZIP nie zawiera pliku prawidłowego pliku akt.xml!");
            }
            // create legal act
            ILegalActXmlFile legalAct = LegalActController.CreateLegalAct(xml);
            if (legalAct.IsNotNull())
            {
                IZipxFileController zipx = ZipxFileController.Create(legalAct.Mark, destPath, null);
                if (zipx.IsNotNull())
                {
                    // Stores the original bytes from the archive, not a reserialized copy of the
                    // parsed XML.
                    zipx.Save(ZipxFiles.XML, xmlFile, false);
                    // An akt.pdf entry is optional; when present it is stored as the package PDF.
                    byte[] attachments = ArchiveHelper.GetFileData(path, "akt.pdf");
                    if (attachments != null)
                    {
                        zipx.Save(ZipxFiles.PDF, attachments, false);
                    }
                    zipx.CreateMetadatas(this, false);
                    // Runs after metadata creation, so it sorts whatever relations that step
                    // produced, before binary attachments and the issuing body are added.
                    SetAttachmentsOrder(zipx);
                    AddBinaryAttachments(path, zipx);
                    AddLegislativeBody(zipx);
                    zipx.SaveAll();

                    return zipx;
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites the internal relations list sorted by number, keeping the list's id. An empty
        /// list is left unsaved.
        /// </summary>
        private void SetAttachmentsOrder(IZipxFileController zipx)
        {
            // odczyt wszystkich relacji
            InternalRelations irs = zipx.GetConfigFile<InternalRelations>();
            if (irs.Count > 0)
            {
                // uaktualnienie kolejności załączników
                InternalRelations irsNew = new InternalRelations { Id = irs.Id };
                // Leading digits are zero-padded to six places so the ordinal sort is numeric. For
                // example, 2 becomes 000002, 10 becomes 000010 and 10a becomes 000010a, giving the
                // order 2, 10, 10a. An empty number becomes 000000 and sorts first.
                irsNew.AddRange(irs.OrderBy(x => x.Number.PadLeft(x.Number.Length + 6 - x.Number.TakeWhile(char.IsDigit).Count(), '0'), StringComparer.Ordinal));
                zipx.SaveConfig(irsNew, false);
            }
        }

        /// <summary>
        /// Registers the first issuing body from the package's mark in the global config file if it
        /// is not already known there. Any failure, such as a mark without bodies, is swallowed and
        /// the import goes on.
        /// </summary>
        private void AddLegislativeBody(IZipxFileController zipx)
        {
            try
            {
                Mark mark = zipx.GetConfigFile<Mark>();
                MarkLegislativeBody markLegislativeBody = mark.FullTitle.LegislativeBodies.First;
                // dodanie organu wydającego do konfiguracji
                var dbBody = ConfigFileController.ConfigFile.LegislativeBodies.GetByMark(markLegislativeBody);

                if (dbBody.IsNull())
                {
                    // The new entry has no id of its own, is marked as belonging to us and not as
                    // the default, and the config file is saved right away.
                    ConfigFileController.ConfigFile.LegislativeBodies.Add(new LegislativeBodyData(null)
                    {
                        NameNominative = markLegislativeBody.Nominative,
                        NameGenitive = markLegislativeBody.Genetive,
                        IsBelongToUs = true,
                        IsDefault = false
                    });
                    ConfigFileController.Save();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the files named by binary-attachment elements, with either spelling of the
        /// element name, into the package. The source is a sibling file for an .xml path or an
        /// archive entry for a .zip path; other extensions, missing files and empty names are
        /// skipped.
        /// </summary>
        private void AddBinaryAttachments(string sourceFilePath, IZipxFileController zipx)
        {
            XElement xml = zipx.GetXml();
            if (xml != null)
            {
                IEnumerable<XElement> ex = xml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" || x.Name.LocalName == "zalacznik-bin");
                if (ex.Count() > 0)
                {
                    foreach (XElement e in ex)
                    {
                        string name = e.Attribute("nazwa").Value();
                        if (!string.IsNullOrEmpty(name))
                        {
                            if (sourceFilePath.ToLower().EndsWith(".xml"))
                            {
                                string sourceFolder = Path.GetDirectoryName(sourceFilePath);
                                string sourceFile = Path.Combine(sourceFolder, name);
                                // The name comes from the XML, so the resolved path must stay
                                // inside the source folder before the file is read.
                                if (IsInsideFolder(sourceFolder, sourceFile) && File.Exists(sourceFile))
                                {
                                    zipx.Save(new ZipxFileInfo(name), sourceFile, false);
                                }
                            }
                            else if (sourceFilePath.ToLower().EndsWith(".zip"))
                            {
                                if (ArchiveHelper.FileExists(sourceFilePath, name))
                                {
                                    byte[] fileData = ArchiveHelper.GetFileData(sourceFilePath, name);
                                    if (fileData != null)
                                    {
                                        zipx.Save(new ZipxFileInfo(name), fileData, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks by prefix, ignoring case. For folder C:\in
        /// and name ..\x.pdf, the full path C:\x.pdf does not start with C:\in\ and is rejected.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            try
            {
                string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                // The trailing separator stops a sibling such as C:\in2\a from matching folder
                // C:\in.
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullFolder += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(filePath);
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that cannot be resolved, such as ones with invalid characters, count as
                // outside.
                return false;
            }
        }

        /// <summary>
        /// Links footnote contents to their markers and registers them in the configuration, per
        /// tab. Only the main text, descriptive attachments and the justification carry footnotes;
        /// other relation types are left unchanged.
        /// </summary>
        public static void AppendFootnotes(IZipxConfiguration conf, IXmlInfo info)
        {
            if (info.RelationType == InternalRelationType.Main || info.RelationType == InternalRelationType.AttachmentDescriptive || info.RelationType == InternalRelationType.Justification)
            {
                string tabTame = "tabEdit";
                if (info.RelationType == InternalRelationType.AttachmentDescriptive)
                {
                    // Each descriptive attachment gets its own tab name derived from its number;
                    // the main text uses tabEdit.
                    tabTame = TabName.GetAttachmentTabName(info.Number);
                }
                else if (info.RelationType == InternalRelationType.Justification)
                {
                    tabTame = "tabUzasadnienie";
                }

                IEnumerable<XElement> footnoteContents = info.Xml.Descendants().Where(x => x.Name.LocalName == "tresc-przypisu");
                if (footnoteContents.IsNotNull() && footnoteContents.Count() > 0)
                {
                    // Iterates over a snapshot, since the loop sets attributes on the elements it
                    // visits.
                    foreach (var footnoteContentElement in footnoteContents.ToArray())
                    {
                        // Contents that already have a ref were linked earlier and are skipped, so
                        // running this again does not relink them.
                        if (footnoteContentElement.Attribute("ref").IsNull())
                        {
                            // Numbers are compared without the closing parenthesis, so 1) and 1
                            // match.
                            string nr = footnoteContentElement.Attribute("nr").Value().Remove(new string[] { ")" }).Trim();

                            string footnoteManagerId = string.Empty;
                            // A footnote already in the configuration with the same tab and text
                            // keeps its id, so repeated conversions reuse one entry.
                            if (conf.Footnotes.Where(x => x.TabName == tabTame && x.Text == footnoteContentElement.Value()).Count() > 0)
                            {
                                footnoteManagerId = conf.Footnotes.Where(x => x.TabName == tabTame && x.Text == footnoteContentElement.Value()).First().Id;
                            }

                            // The first marker with the same normalized number gets the link. A
                            // content with no such marker stays without a ref.
                            XElement footnote = info.Xml.Descendants().Where(x => x.Name.LocalName == "przypis" && x.Attribute("nr").Value().Remove(new string[] { ")" }).Trim() == nr).FirstOrDefault();
                            if (footnote.IsNotNull())
                            {
                                // Id priority: the configuration's entry first, then the marker's
                                // own id, and a newly generated id only when both are empty.
                                if (footnoteManagerId.IsNullOrEmpty())
                                {
                                    footnoteManagerId = footnote.Attribute("id").Value();
                                }
                                if (footnoteManagerId.IsNullOrEmpty())
                                {
                                    footnoteManagerId = String.Empty.GenerateId();
                                }
                                footnote.AddOrUpdateAttribute("id", footnoteManagerId);
                                footnote.AddOrUpdateAttribute("nr", nr);

                                if (!footnoteContentElement.HasAttribute("id"))
                                {
                                    footnoteContentElement.AddOrUpdateAttribute("id", String.Empty.GenerateId());
                                }
                                // The content's ref points at the marker id, and both carry the
                                // normalized number.
                                footnoteContentElement.AddOrUpdateAttribute("ref", footnoteManagerId);
                                footnoteContentElement.AddOrUpdateAttribute("nr", nr);
                            }
                        }
                    }
                }
                // The query runs again over all contents, including those linked earlier, and adds
                // a configuration entry for each ref not yet registered. A content without a ref
                // gets an entry with a generated id.
                foreach (var footnoteContentElement in footnoteContents)
                {
                    bool hasFootnote = conf.Footnotes.Where(ff => ff.Id == footnoteContentElement.Attribute("ref").Value()).Count() > 0;
                    if (!hasFootnote)
                    {
                        conf.Footnotes.Add(new Footnote()
                        {
                            Id = footnoteContentElement.Attribute("ref").Value(String.Empty.GenerateId()),
                            TabName = tabTame,
                            Text = footnoteContentElement.Value(),
                            Type = FootnoteType.Normal
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Nothing held here needs releasing, so Dispose does nothing.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
