/*
 * Builds comparative ("C.") and short comparative ("S.") copies of a working-folder file stored in
 * a zipx package and writes each amendment into the copy's XML. Each amendment is written as a
 * footnote reference, footnote text and status markers, and a PDF is then exported from the
 * result. SaveChanges first rebuilds each working folder's items from link elements in the editor
 * XML. SaveComparative then copies the folder file to the temporary directory and opens it. It
 * strips signatures, labels the copy, merges the legal basis and dispatches each item to the
 * Adding, Change or Repeal handlers. It then copies images, islands and binary attachments,
 * repairs the configuration and footnotes, and stores the result back into the package. The source
 * configuration's footnote options are forced on for the run and restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx;
using Solmeren.Common;
using CommonShared;
using CommonShared.Extensions;
using Legislator.DependencyInjection;
using Legislator.Configuration.Controllers;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.RootElements.Common;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using Solmeren.Zipx.Common;
using VELVENEX.Export;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Common.LegalActXml;
using MarkMark = Solmeren.Zipx.Package.Properties.MarkElements.Mark;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    /// <summary>
    /// Its only state is the three singleton controllers and the owning ZalnolioController. Every
    /// document change is made on the XML elements and configuration objects passed into its
    /// methods.
    /// </summary>
    class AmendmentSaveController : IDisposable
    {
        /// <summary>
        /// Resolved from the dependency injection container in the private constructor. It is used
        /// to load a package's configuration, which callers write back later with AddToZipx.
        /// </summary>
        IZipxConfigurationControllerSingleton ZipxConfigurationController;
        ILogFileControllerSingleton LogFileController;
        /// <summary>
        /// Taken from LogFileController rather than resolved directly. It supplies editor settings,
        /// default formatting and the short-footnote switch read when footnote texts are built.
        /// </summary>
        IConfigFileControllerSingleton ConfigFileController;


       
        /// <summary>
        /// SaveComparative calls this with the comparative package and XML as unifiedFile and
        /// unifiedXml, and the source package's own XML as zipxXml. The target's podstawa-prawna is
        /// therefore replaced by the source's. Any footnotes referenced inside it are carried over
        /// into the target configuration and its footnote container.
        /// </summary>
        void unifiedLegalBasis(IZipxFileController zipx, IZipxConfiguration zipxConf, IZipxFileController unifiedFile, XElement unifiedXml, XElement zipxXml)
        {
            // Only the first direct child with this local name is used. If the source has no legal
            // basis, the target is left untouched.
            var zipXMLLegalBasis = zipxXml.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();
            if (zipXMLLegalBasis.IsNotNull())
            {
                // The method only replaces an existing legal basis. A target without one gets
                // nothing inserted, even if the source has one.
                var unifiedLegalBasis = unifiedXml.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();
                if (unifiedLegalBasis.IsNotNull())
                {
                    if (zipXMLLegalBasis.HasElement("przypis"))
                    {
                        // Ids of the przypis references inside the source legal basis. Their
                        // matching entries in the source configuration's footnote list are then
                        // selected by ContainsInTable.
                        var footnotes = zipXMLLegalBasis.GetElements("przypis").Select(x => x.Attribute("id").Value());
                        var footnotesTexts = zipxConf.Footnotes.Where(x => x.Id.ContainsInTable(true, footnotes));

                        // The target configuration is loaded once before the loop and written back
                        // by a single AddToZipx after it. Entries added in the loop are kept only
                        // because of that final save.
                        var zipXConf = ZipxConfigurationController.LoadZipxConf(unifiedFile);
                        foreach (var footnotesText in footnotesTexts)
                        {
                            // An entry whose id already exists in the target configuration is not
                            // added again, so running this twice does not duplicate footnotes.
                            if (!zipXConf.Footnotes.Exists(footnotesText.Id))
                            {
                                zipXConf.Footnotes.Add(footnotesText);
                            }
                            // The container is looked up from the target legal basis. It therefore
                            // sits at attachment or document level, not inside podstawa-prawna,
                            // and survives the ReplaceWith below. The first call may create it;
                            // later calls return the same element.
                            var unifiedFootnotesList = getFootnotesContainer(unifiedLegalBasis, unifiedXml);
                            if (unifiedFootnotesList.IsNotNull())
                            {
                                // The ref/id match is case-insensitive. A text that already points
                                // at this footnote id is kept and no second one is created.
                                var exist = unifiedFootnotesList.Elements().Where(x => x.Attribute("ref").Value().ToLower() == footnotesText.Id.ToLower()).Count() > 0;
                                if (!exist)
                                {
                                    // The nr value "1" is a placeholder. renumerateFootnotes in
                                    // repairUnifiedLapx later assigns the real sequential number
                                    // to both the reference and this text.
                                    var newFootnote = new XElement(XName.Get("tresc-przypisu", unifiedXml.Name.NamespaceName),
                                        new XAttribute("id", string.Empty.GenerateId()),
                                        new XAttribute("nr", "1"),
                                        new XAttribute("typ", TypeAttribute.GetValue(FootnoteContentType.Normalny)),
                                        new XAttribute("ref", footnotesText.Id),
                                        new XText(footnotesText.Text));
                                    unifiedFootnotesList.Add(newFootnote);
                                }
                            }
                        }
                        zipXConf.AddToZipx(unifiedFile);
                    }


                    // The replacement runs whether or not the basis had footnotes. The source
                    // element still belongs to the package XML, so LINQ to XML inserts a copy and
                    // leaves the source tree in place.
                    unifiedLegalBasis.ReplaceWith(zipXMLLegalBasis);
                }
            }

        }
        /// <summary>
        /// Completes and normalises the comparative package's configuration and footnotes. When the
        /// configuration has no Mark, it rebuilds mark, settings, relations, footnotes and notes
        /// from the XML and the editor settings, all sharing one id. Document options are filled
        /// only if missing. Footnote clean-up then runs in a fixed order. Finally the
        /// working-folder files are deleted and the configuration is saved into the package.
        /// </summary>
        void repairUnifiedLapx(XElement unifiedXml, IZipxFileController unifiedLapx)
        {
            var unifiedLapcConf = ZipxConfigurationController.LoadZipxConf(unifiedLapx);
            if (unifiedLapcConf.Mark == null)
            {
                // The root element's id attribute supplies the id shared by every section created
                // below, with a freshly generated id passed as the alternative.
                var xmlId = unifiedXml.Attribute("id").Value(string.Empty.GenerateId());
                var xmlElementMetryka = unifiedXml.GetAnyElement("metryka");
                // Falls back to a metryczka element when the document has no metryka. The mark is
                // then filled from whichever was found.
                if (xmlElementMetryka == null)
                {
                    xmlElementMetryka = unifiedXml.GetAnyElement("metryczka");
                }
                var editorSettings = ConfigFileController.ConfigFile.EditorSettings;
                unifiedLapcConf.Mark = new Solmeren.Zipx.Package.Properties.MarkElements.Mark
                {
                    Id = xmlId,
                    FullTitle = new MarkFullTitle
                    {
                        LegislativeBodies = new MarkLegislativeBodies(),
                        Numbers = new MarkNumbers()
                    }
                };
                unifiedLapcConf.Mark.SetLegalActMark(xmlElementMetryka);
                // Settings are copied field by field from the editor settings in the shared
                // configuration file. The Logic value is cast between the two enumeration types.
                unifiedLapcConf.Settings = new Solmeren.Zipx.Package.Properties.SettingsElements.Settings
                {
                    Id = xmlId,
                    Logic = (Solmeren.Zipx.Package.Properties.SettingsElements.SettingsLogic)editorSettings.Logic,
                    SpellCheckAsYouType = editorSettings.SpellCheckAsYouType,
                    UseSpellChecker = editorSettings.UseSpellChecker,
                    AllowParagraphs = editorSettings.AllowParagraphs,
                    AllowAttachmentsParagraphs = editorSettings.AllowAttachmentsParagraphs,
                    GenerateSimpleXmlInAttachments = editorSettings.GenerateSimpleXmlInAttachments,
                    AppendSignatureListToPdf = editorSettings.AppendSignatureListToPdf
                };
                unifiedLapcConf.ExternalRelations = new Solmeren.Zipx.Package.Properties.RelationsElements.ExternalRelations
                {
                    Id = xmlId
                };
                unifiedLapcConf.InternalRelations = new Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations
                {
                    Id = xmlId
                };
                unifiedLapcConf.Footnotes = new Footnotes
                {
                    Id = xmlId
                };
                unifiedLapcConf.Descriptions = new Solmeren.Zipx.Package.Properties.NotesElements.Notes
                {
                    Id = xmlId
                };
                List<IXmlInfo> xmlInfoList = null;
                // The info list describes the main XML and its parts. Each entry contributes its
                // footnotes, and every entry except binary attachments also becomes an internal
                // relation with Equal superiority.
                using (var controller = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = controller.GetXmlInfoListBasedXmlFile(unifiedXml);
                }

                foreach (var xmlInfo in xmlInfoList)
                {
                    Import.Xml.InternalFileCreator.AppendFootnotes(unifiedLapcConf, xmlInfo);
                    if (xmlInfo.RelationType != InternalRelationType.AttachmentBinary)
                    {
                        unifiedLapcConf.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Equal, xmlInfo.RelationType, xmlInfo.Id, xmlInfo.FileName, xmlInfo.Number, xmlInfo.Title, "", "");
                    }
                }
            }
            // Existing document options are kept; only a missing set is replaced by a clone of the
            // configured formatting. FootNotesOnCurrentPage is then forced on in both cases.
            if (unifiedLapcConf.DocumentOptions == null)
            {
                unifiedLapcConf.DocumentOptions = ConfigFileController.ConfigFile.Formatting.Clone();
            }
            unifiedLapcConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage = true;
            // Order matters here. Dangling references are dropped first so they do not take
            // numbers. Texts are moved into containers because renumbering walks containers.
            // makeFootnotesShortest reads the nr values that renumbering has just written.
            removeEmptyFootnotes(unifiedXml);
            createAndMoveToFootnoteContainers(unifiedXml);
            renumerateFootnotes(unifiedXml, unifiedLapcConf, unifiedLapx);
            makeFootnotesShortest(unifiedXml, unifiedLapcConf);
            // Each working-folder entry's file is deleted from this package. A failed delete is
            // ignored and the loop continues. The list is then cleared, so the saved configuration
            // carries no working folder.
            if (unifiedLapcConf.WorkingFolder.IsNotNull())
            {
                foreach (var folderItem in unifiedLapcConf.WorkingFolder)
                {
                    try
                    {
                        unifiedLapx.FileDelete(unifiedLapx.GetFilePath(folderItem.FileName));
                    }
                    catch { }
                }
                unifiedLapcConf.WorkingFolder.Clear();
            }
            unifiedLapcConf.AddToZipx(unifiedLapx);
        }
        /// <summary>
        /// For every przypis reference it finds the matching tresc-przypisu anywhere in the
        /// document by case-insensitive ref/id. It also finds the nearest enclosing attachment,
        /// descriptive attachment, justification or root element. The text is then moved into that
        /// owner's direct tresc-przypisow, which is created and appended when missing. Any
        /// exception stops the rest of the pass without reporting.
        /// </summary>
        void createAndMoveToFootnoteContainers(XElement unifiedXml)
        {
            try
            {
                var footnoteReferences = unifiedXml.Descendants().Where(x => x.Name.LocalName == "przypis");
                // The projection is lazy, so each item's footnote and owner are looked up while
                // the loop runs and already reflect earlier moves. Ancestors returns nearest
                // first, so FirstOrDefault picks the innermost owner. The root is always an
                // ancestor of a nested reference.
                var tmp = footnoteReferences.Select(n =>
                new { footNoteRef = n, footnote = unifiedXml.Descendants().Where(t => t.Name.LocalName == "tresc-przypisu" && t.Attribute("ref").Value().ToLower() == n.Attribute("id").Value().ToLower()).FirstOrDefault(), parent = n.Ancestors().Where(a => a.Name.LocalName == "zalacznik" || a.Name.LocalName == "zalacznik_bin" || a.Name.LocalName == "uzasadnienie" || a.Name.LocalName == "zalacznik-opisowy" || a.Name.LocalName == unifiedXml.Name.LocalName).FirstOrDefault() });
                foreach (var item in tmp)
                {
                    if (item.parent.IsNotNull())
                    {
                        var mainContainer = item.parent.Elements().Where(x => x.Name.LocalName == "tresc-przypisow").FirstOrDefault();
                        if (mainContainer.IsNull())
                        {
                            mainContainer = new XElement(NamespaceHelper.N("tresc-przypisow"), new XAttribute("id", string.Empty.GenerateId()));
                            item.parent.Add(mainContainer);
                        }
                        // A text already in the right container stays where it is. A reference
                        // without a text only causes the container to exist.
                        if (item.footnote.IsNotNull() && item.footnote.Parent != mainContainer)
                        {
                            item.footnote.Remove();
                            mainContainer.Add(item.footnote);
                        }
                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// Shortens repeated footnotes from the same amending act. Texts that have a wprowadzenie
        /// attribute are grouped by zmiana-id, which createAmendmentFootnote sets to the act's mark
        /// id. In each group the first text in document order keeps its full content. Every later
        /// one is replaced by its wprowadzenie, a comma, the type-specific prefix and the first
        /// text's number.
        /// </summary>
        void makeFootnotesShortest(XElement unifiedXml, IZipxConfiguration zipxConf)
        {
            var type = zipxConf.Mark.FullTitle.Type;
            var prefix = type.GetAmendmentMultipleFootnotesText();
            var zmianaElements = unifiedXml.Descendants().Where(t => t.Name.LocalName == "tresc-przypisu" && t.Attribute("wprowadzenie").IsNotNull()).GroupBy(x => x.Attribute("zmiana-id").Value());
            foreach (var elementGroup in zmianaElements)
            {
                var zmianaId = elementGroup.Key;
                var elements = elementGroup.Select(y => y);
                var first = elements.First();
                foreach (var element in elements)
                {
                    if (element != first)
                    {
                        // Example: a group of three whose first text has nr "4" after renumbering.
                        // The second and third each become their own wprowadzenie followed by ",
                        // ", the prefix, " " and "4". Setting Value replaces all child nodes,
                        // including nbsp elements, with plain text.
                        var value = element.Attribute("wprowadzenie").Value() + ", " + prefix + " " + first.Attribute("nr").Value();
                        element.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Full comparative: the output file gets the "C." prefix and keeps every unit of the
        /// document.
        /// </summary>
        public void SaveComparative(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId)
        {
            SaveComparative(zipx, zipxConf, folderId, false);
        }
        /// <summary>
        /// Short comparative: the output file gets the "S." prefix, and units without amendment
        /// status are pruned before saving.
        /// </summary>
        public void SaveShortComparative(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId)
        {
            SaveComparative(zipx, zipxConf, folderId, true);
        }
        /// <summary>
        /// Drives the whole build for the folder whose id matches folderId. The folder file is
        /// copied to the temporary directory under a prefixed name, opened, and every amendment
        /// item is written into it. Package images, islands and binary attachments are added, the
        /// configuration is repaired and a PDF is exported. The file is then stored back into the
        /// package under the same prefixed content path.
        /// </summary>
        void SaveComparative(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId, bool shortComparative)
        {

            // These hold the caller's footnote options so the finally block can put them back.
            // They stay false when the configuration has no DocumentOptions.
            bool old_ContinuousNumbering = false;
            bool old_FootNotesOnCurrentPage = false;
            try
            {
                // A null package or empty folder id means nothing is built, but the finally block
                // still runs.
                if (zipx.IsNotNull() &&
                    !string.IsNullOrEmpty(folderId))
                {
                    // The package's own main XML. It is the source of the legal basis, footnote
                    // texts and attachment elements copied into the comparative.
                    var unifiedXml = zipx.GetXml();
                    if (zipxConf == null)
                    {
                        zipxConf = ZipxConfigurationController.LoadZipxConf(zipx);
                    }
                    if (zipxConf.DocumentOptions.IsNotNull())
                    {
                        old_ContinuousNumbering = zipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering;
                        old_FootNotesOnCurrentPage = zipxConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage;
                        // Both options are switched on only for the duration of the build. The
                        // finally block restores the stored values whether the build succeeds or
                        // throws.
                        if (!old_ContinuousNumbering)
                        {
                            zipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering = true;
                        }
                        if (!old_FootNotesOnCurrentPage)
                        {
                            zipxConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage = true;
                        }
                    }
                    var xmlMark = zipxConf.Mark;
                    var isTechnicalAmendment = zipxConf.WorkingFolder.IsTechnicalAmendment;
                    // Folder ids are matched case-insensitively. An unknown id leaves the package
                    // unchanged.
                    var folder = zipxConf.WorkingFolder.Where(x => x.Id.ToLower() == folderId.ToLower()).FirstOrDefault();
                    if (folder.IsNotNull())
                    {
                        // The working-folder file is copied from the package's extracted content
                        // directory into the temporary directory under its own name. It becomes
                        // the starting point for the comparative copy.
                        var exportFilinName = System.IO.Path.Combine(zipxConf.Settings.TemporaryDirectory, folder.FileName);
                        var folderFlinName = System.IO.Path.Combine(zipx.Directory, ZipxFiles.GetContentFilePath(folder.FileName).Path);
                        if (folderFlinName.FileExists())
                        {
                            folderFlinName.FileCopy(exportFilinName);
                        }
                        // For example, a folder file "F.zipx" yields "C.F.zipx" for the full
                        // comparative, or "S.F.zipx" for the short one, in the temporary
                        // directory.
                        var comFileName = System.IO.Path.Combine(zipxConf.Settings.TemporaryDirectory, ((shortComparative ? "S." : "C.") + folder.FileName));
                        var comFolderFileName = System.IO.Path.Combine(zipx.Directory, ZipxFiles.GetContentFilePath((shortComparative ? "S." : "C.") + folder.FileName).Path);
                        // Any earlier output is deleted first, so the comparative is always
                        // rebuilt from the current folder file rather than appended to.
                        comFileName.FileDelete();
                        if (!comFileName.FileExists())
                        {
                            if (exportFilinName.FileExists())
                            {
                                exportFilinName.FileCopy(comFileName);
                            }

                        }
                        if (comFileName.FileExists())
                        {
                            // The extraction directory is the output path without ".zipx". It is
                            // emptied and removed before opening, so files from an earlier run
                            // cannot end up in the new package.
                            var comFileDirctoryName = comFileName.Remove(".zipx");
                            if (comFileDirctoryName.DirectoryExists())
                            {
                                comFileDirctoryName.DirectoryFilesDelete();
                                comFileDirctoryName.DirectoryDelete();
                            }
                            using (var comparative = ZipxFileController.Open(comFileName, null, false, false, false, comFileDirctoryName))
                            {
                                comparative.SaveAttachmentsTo(zipxConf.Settings.TemporaryDirectory);

                                var comparativeXml = comparative.GetXml();
                                if (comparativeXml.IsNotNull())
                                {
                                    // Signatures, named justifications and binary attachments
                                    // flagged as justification are removed, so only the legal text
                                    // is compared.
                                    RemoveSignaturesAndJustification(comparativeXml);

                                    var comparativeMarkXml = getSourceXmlMarkElement(comparativeXml);
                                    if (comparativeMarkXml.IsNotNull())
                                    {
                                        // Any "(tekst ujednolicony)" paragraph is removed. A
                                        // right-aligned italic label paragraph is then inserted
                                        // directly after metryka, unless a paragraph with the
                                        // label for this mode already exists. This happens only
                                        // when metryka is present.
                                        comparativeXml.Descendants().Where(xe => xe.Name.LocalName == "akapit" && xe.Value().Contains("(tekst ujednolicony)")).Remove();
                                        var existShortText = comparativeXml.Descendants().Where(xe => xe.Name.LocalName == "akapit" && xe.Value().Contains(shortComparative ? "(skrócony tekst porównawczy)" : "(tekst porównawczy)"));
                                        if (existShortText.Count() == 0)
                                        {
                                            comparativeMarkXml.AddAfterSelf(
                                                 new XElement(XName.Get("akapit", comparativeMarkXml.Name.NamespaceName),
                                                    new XAttribute("id", string.Empty.GenerateId()),
                                                    new XAttribute("nr", "1"),
                                                    new XAttribute("wyrownanie", HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)),
                                                    new XElement(XName.Get("kursywa", comparativeMarkXml.Name.NamespaceName),
                                                        new XText((shortComparative ? "(skrócony tekst porównawczy)" : "(tekst porównawczy)"))
                                                        )));

                                        }
                                    }

                                    // The comparative's legal basis is replaced by the package's
                                    // own, together with the footnotes it references.
                                    unifiedLegalBasis(zipx, zipxConf, comparative, comparativeXml, unifiedXml);
                                    // Loaded after the legal basis step has written its footnote
                                    // entries into the comparative package.
                                    var comparativeConf = ZipxConfigurationController.LoadZipxConf(comparative);
                                    comparativeConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering = true;

                                    // First pass, for citation items only. Footnote entries
                                    // referenced inside the citation are copied into the
                                    // comparative configuration. Matching footnote texts from the
                                    // package XML are added to the container of the section with
                                    // that SourceElementId. The referenced section element is the
                                    // one whose id matches exactly. When no section matches,
                                    // getFootnotesContainer returns null and the texts are
                                    // skipped.
                                    foreach (var item in folder)
                                    {
                                        if (!item.CitationElement.IsNull())
                                        {
                                            var footnotesIds = item.CitationElement.Descendants(NamespaceHelper.N("przypis")).Select(x => x.Attribute("id").Value().ToLower());
                                            if (footnotesIds.Count() > 0)
                                            {
                                                var footnotesText = zipxConf.Footnotes.Where(x => !string.IsNullOrEmpty(x.Id) && footnotesIds.Contains(x.Id.ToLower()));
                                                if (footnotesText.Count() > 0)
                                                {
                                                    comparativeConf.Footnotes.AddRange(footnotesText);
                                                }
                                                var unifiedFootnotes = unifiedXml.Descendants(NamespaceHelper.N("tresc-przypisu")).Where(x => footnotesIds.Contains(x.Attribute("ref").Value().ToLower()));
                                                if (unifiedFootnotes.Count() > 0)
                                                {
                                                    var section = comparativeXml.Descendants().Where(x => x.Attribute("id").Value().Equals(item.SourceElementId)).FirstOrDefault();
                                                    var sectionFootnote = getFootnotesContainer(section, comparativeXml);
                                                    if (sectionFootnote.IsNotNull())
                                                    {
                                                        // The texts still belong to the package XML, so Add
                                                        // inserts copies. Their ref values are unchanged, so
                                                        // the citation's existing references still find
                                                        // them.
                                                        sectionFootnote.Add(unifiedFootnotes);
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    // Second pass: each item gets its own footnote id and text
                                    // element, and is dispatched by AmendmentType. Items of any
                                    // other type, or whose section cannot be found, are skipped.
                                    foreach (var item in folder)
                                    {
                                        XElement editedSection = null;
                                        // "TITLE" addresses the tytul inside metryka instead of an
                                        // element id.
                                        if (item.SourceElementId == "TITLE")
                                        {
                                            var metrykaElement = comparativeXml.GetChildElement("metryka");
                                            if (metrykaElement.IsNotNull())
                                            {
                                                editedSection = metrykaElement.GetChildElement("tytul");
                                            }
                                        }
                                        else
                                        {
                                            // LastOrDefault matters when several items target the
                                            // same element. A Change gives the inserted citation
                                            // the section's id and then regenerates the section's
                                            // id. A later item on the same SourceElementId
                                            // therefore reaches the newly inserted text.
                                            editedSection = comparativeXml.Descendants().Where(xe => xe.Attribute("id").IsNotNull() && xe.Attribute("id").Value() == item.SourceElementId).LastOrDefault();
                                        }
                                        if (editedSection.IsNotNull())
                                        {
                                            var footnoteId = string.Empty.GenerateId();
                                            // The text element is created before dispatch and
                                            // holds only the act description. Each handler adds
                                            // the wprowadzenie, the visible text and the
                                            // placement.
                                            var footnoteTextElement = createAmendmentFootnote(footnoteId, zipxConf);

                                            if (item.AmendmentType == AmendmentsItemType.Adding)
                                            {
                                                AddAmendmentsItem_Adding(ref zipx, zipxConf, ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, item, ref editedSection, footnoteId, footnoteTextElement, unifiedXml);
                                            }
                                            else if (item.AmendmentType == AmendmentsItemType.Change)
                                            {
                                                AddAmendmentsItem_Change(ref zipx, ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, item, ref editedSection, footnoteId, footnoteTextElement, unifiedXml);
                                            }
                                            else if (item.AmendmentType == AmendmentsItemType.Repeal)
                                            {
                                                AddAmendmentsItem_Repeal(ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, ref comparativeConf, item, ref editedSection, footnoteId, footnoteTextElement);
                                            }

                                        }

                                    }


                                    // Every image in the source package is copied into the
                                    // comparative. A file that fails to copy is skipped without
                                    // stopping the loop.
                                    var allZipxFiles = zipx.GetImagesList();
                                    foreach (var zipFileName in allZipxFiles)
                                    {
                                        try
                                        {
                                            comparative.Save(new ZipxFileInfo(zipFileName), zipx.GetFilePath(zipFileName, true), false);
                                        }
                                        catch { }
                                    }

                                    // Islands are handled before binary attachments. Each step
                                    // saves the comparative configuration only when the source has
                                    // relations of its kind.
                                    AddAmendmentsIslands(ref zipx, ref zipxConf, ref folder, comparative, ref comparativeXml, ref comparativeConf);
                                    AddAmendmentsBinaryAttachments(ref zipx, ref zipxConf, ref folder, comparative, ref comparativeXml, ref comparativeConf);

                                    // Runs after all items are written, so the new footnote texts
                                    // are moved, numbered and shortened together with the existing
                                    // ones.
                                    repairUnifiedLapx(comparativeXml, comparative);
                                    if (shortComparative)
                                    {
                                        removeNotComparativeElements(comparativeXml);
                                    }

                                    // The XML is saved into the package before the PDF is
                                    // generated from the same element.
                                    comparative.Save(ZipxFiles.XML, comparativeXml);
                                    CreateComparativeViews(ref zipxConf, comparative, comparativeXml);
                                }
                                comparative.SaveAll();
                            }
                            // The temporary file is stored back into the source package under the
                            // prefixed content path, and the whole package is then saved.
                            zipx.Save(ZipxFiles.GetContentFilePath((shortComparative ? "S." : "C.") + folder.FileName), comFileName, false);
                            zipx.SaveAll();
                        }
                    }
                }
            }
            finally
            {
                // Restores the footnote options captured before the run, including the case where
                // an exception left the build unfinished.
                if (zipxConf.DocumentOptions.IsNotNull())
                {
                    zipxConf.DocumentOptions.TrescPrzypisow.ContinuousNumbering = old_ContinuousNumbering;
                    zipxConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage = old_FootNotesOnCurrentPage;
                }
            }
        }

        /// <summary>
        /// Builds the empty tresc-przypisu for one amendment item. ref links it to the przypis
        /// reference that the handler inserts with footnoteId. wprowadzony-zmiana describes the
        /// amending act. zmiana-id groups texts for makeFootnotesShortest. zmiana-typ keeps the
        /// bare type name. nr "1" is a placeholder that renumbering replaces.
        /// </summary>
        private XElement createAmendmentFootnote(string footnoteId, IZipxConfiguration zipxConf)
        {
            var mark = zipxConf.Mark;
            var isTechnicalAmendment = zipxConf.WorkingFolder.IsTechnicalAmendment;
            string type = string.Empty;
            string typeName;
            // Technical amendments use the type's description, all others its genitive amendment
            // name. getAmendmentFootnoteText and GetAmendmentLegalActTypeText make the same
            // choice.
            if (isTechnicalAmendment)
            {
                typeName = mark.FullTitle.Type.GetDescription();
                type += typeName;
            }
            else
            {
                typeName = mark.FullTitle.Type.GetAmendmentGenitiveName();
                type += typeName;
            }
            // Parts are appended only when present. For example, with type name T, default number
            // "5", no legislative body, a MinValue date and no title, the result is "T Nr 5".
            // Unlike getAmendmentFootnoteText, there is no leading space and no final period.
            if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
            {
                type += " Nr " + mark.FullTitle.GetDefaultNumber();
            }
            if (mark.FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty())
            {
                type += " " + mark.FullTitle.GetLegislativeBodyNameGenetive();
            }
            if (mark.FullTitle.Date != DateTime.MinValue)
            {
                type += " " + mark.FullTitle.Date.GetDateName("z");
            }
            if (mark.FullTitle.Title.IsNotNullOrEmpty())
            {
                // The act title is left out when the editor setting for short footnotes in
                // consolidation and unified texts is on.
                if (!ConfigFileController.ConfigFile.EditorSettings.ShortFootnotesInConsolidationAndUnified)
                {
                    type += " " + mark.FullTitle.Title;
                }
            }
            var footnoteTextElement = new XElement(NamespaceHelper.N("tresc-przypisu"),
                new XAttribute("id", string.Empty.GenerateId()),
                new XAttribute("nr", "1"),
                new XAttribute("typ", TypeAttribute.GetValue(FootnoteContentType.Normalny)),
                new XAttribute("ref", footnoteId),
                new XAttribute("wprowadzony-zmiana", type),
                new XAttribute("zmiana-id", mark.Id),
                new XAttribute("zmiana-typ", typeName));
            return footnoteTextElement;
        }
        /// <summary>
        /// Exports the comparative XML to a PDF and stores it in the comparative package. A license
        /// is requested before the export. The info list is built from the XML. Progress messages
        /// are sent through showcontrollerLegislatorProgressMethods. The path returned by
        /// ExportToPdf, not the requested one, is the file saved as the PDF entry.
        /// </summary>
        private void CreateComparativeViews(ref IZipxConfiguration zipxConf, IZipxFileController comparativeFile, XElement comparativeXml)
        {
            using (var controller = new ControllerLegislator(false))
            {
                comparativeFile.SaveAttachmentsTo(zipxConf.Settings.TemporaryDirectory);
                ControllerLegislator.GetLicense();

                List<IXmlInfo> xmlInfoList = null;
                using (var xmlInfoListController = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = xmlInfoListController.GetXmlInfoListBasedXmlFile(comparativeXml);
                }


                var exportFileName = System.IO.Path.Combine(zipxConf.Settings.TemporaryDirectory, ZipxFiles.PDF.FileName);
                exportFileName = controller.ExportToPdf(xmlInfoList, exportFileName, comparativeFile, null, showcontrollerLegislatorProgressMethods, SuteViewType.Comparative);
                comparativeFile.Save(ZipxFiles.PDF, exportFileName, false);
            }
        }


        /// <summary>
        /// Handles binary attachment relations from the source configuration that a folder item
        /// references through AttachmentId. The matching zalacznik_bin in the comparative XML gets
        /// its do-aktu header rewritten for Change items. Its file is renamed to a "Zalacznik" name
        /// and copied from the source package. For Change items the comparative relation is
        /// updated. The comparative configuration is saved once after the loop.
        /// </summary>
        void AddAmendmentsBinaryAttachments(ref IZipxFileController zipx, ref IZipxConfiguration zipxConf, ref AmendmentWorkingFolderItem folder, IZipxFileController comparativeFile, ref XElement comparativeXml, ref IZipxConfiguration comparativeZipxConf)
        {
            var amendmentBinaryAttachments = zipxConf.InternalRelations.Where(x => x.RelationType == InternalRelationType.AttachmentBinary);
            if (amendmentBinaryAttachments.Count() > 0)
            {
                foreach (var amendmentBinaryAttachment in amendmentBinaryAttachments)
                {
                    var amendmentBinaryAttachmentFolderItem = folder.Where(x => x.AttachmentId == amendmentBinaryAttachment.Id).FirstOrDefault();
                    if (amendmentBinaryAttachmentFolderItem.IsNotNull())
                    {
                        var zalacznikXml = comparativeXml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" && x.Attribute("id").Value() == amendmentBinaryAttachmentFolderItem.AttachmentId).FirstOrDefault();
                        if (zalacznikXml.IsNotNull())
                        {
                            if (amendmentBinaryAttachmentFolderItem.AmendmentType == AmendmentsItemType.Change)
                            {
                                try
                                {
                                    var doAktuXml = zalacznikXml.GetChildElement("do-aktu");
                                    // Three cases. If the relation has no name and there is no
                                    // do-aktu, a header is generated from the comparative
                                    // relation's number and the act's genitive name. If there is
                                    // no name but a do-aktu exists, the do-aktu is removed. If the
                                    // relation has a name, the do-aktu content becomes that name.
                                    if (amendmentBinaryAttachment.BinaryAttachmentName.IsNullOrEmpty() && doAktuXml.IsNull())
                                    {
                                        var binaryAttachment = comparativeZipxConf.InternalRelations.Where(x => x.Id == amendmentBinaryAttachmentFolderItem.SourceElementId).FirstOrDefault();
                                        if (binaryAttachment.IsNotNull())
                                        {
                                            if (doAktuXml.IsNotNull())
                                            {
                                                doAktuXml.Remove();
                                            }
                                            var mf = comparativeZipxConf.Mark.FullTitle;
                                            var newValue = "Załącznik " + binaryAttachment.Number + " do " + mf.Type.GetAmendmentGenitiveName();
                                            if (mf.GetDefaultNumber().IsNotNullOrEmpty())
                                            {
                                                newValue += " Nr " + mf.GetDefaultNumber();
                                            }
                                            var newDoAktuXml = new XElement(NamespaceHelper.N("do-aktu"), new XText(newValue));
                                            zalacznikXml.AddFirst(newDoAktuXml);
                                        }
                                    }
                                    else if (amendmentBinaryAttachment.BinaryAttachmentName.IsNullOrEmpty() && doAktuXml.IsNotNull())
                                    {
                                        doAktuXml.Remove();
                                    }
                                    else if (amendmentBinaryAttachment.BinaryAttachmentName.IsNotNullOrEmpty())
                                    {
                                        // The name is wrapped in an s element and parsed, so each
                                        // CRLF line break becomes an nl element. Only the parsed
                                        // child nodes are moved into do-aktu.
                                        var fragment = "<s>" + amendmentBinaryAttachment.BinaryAttachmentName.Replace("\r\n", "<nl/>") + "</s>";
                                        var newDoAktuXml = XElement.Parse(fragment);
                                        if (doAktuXml.IsNotNull())
                                        {
                                            doAktuXml.RemoveNodes();
                                            doAktuXml.Add(newDoAktuXml.Nodes());
                                        }
                                        else
                                        {
                                            zalacznikXml.Add(new XElement(XName.Get("do-aktu", zalacznikXml.Name.NamespaceName), newDoAktuXml.Nodes()));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure while rewriting the header is logged, and the file
                                    // renaming and copy below still run.
                                    DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().LogException(ex);

                                }
                            }

                            // An attachment without nazwa keeps its element but gets no renamed
                            // file and no relation update.
                            var name = zalacznikXml.Attribute("nazwa").Value();
                            if (name.IsNotNullOrEmpty())
                            {
                                // For Change the name is always searched starting from suffix 1.
                                // For Adding the plain "Zalacznik" plus AmendmentNumber name is
                                // tried first, and the search runs only if that name is taken. The
                                // suffix left in suffix is the one used in the nr below.
                                var suffix = 1;
                                if (amendmentBinaryAttachmentFolderItem.AmendmentType == AmendmentsItemType.Change)
                                {
                                    name = GetFreeBinaryNumber("Zalacznik" + amendmentBinaryAttachment.AmendmentNumber, name.FileGetExt(true), comparativeFile, ref suffix);
                                }
                                else if (amendmentBinaryAttachmentFolderItem.AmendmentType == AmendmentsItemType.Adding)
                                {
                                    name = "Zalacznik" + amendmentBinaryAttachment.AmendmentNumber + "." + amendmentBinaryAttachment.FileName.FileGetExt(true);
                                    if (comparativeFile.FileExists(new ZipxFileInfo(name)))
                                    {
                                        name = GetFreeBinaryNumber("Zalacznik" + amendmentBinaryAttachment.AmendmentNumber, amendmentBinaryAttachment.FileName.FileGetExt(true), comparativeFile, ref suffix);
                                    }
                                }

                                if (amendmentBinaryAttachmentFolderItem.AmendmentType == AmendmentsItemType.Change)
                                {
                                    // The nr becomes the amendment number followed by the
                                    // ConvertDecString form of the suffix chosen for the file
                                    // name. The number shown therefore matches the stored file.
                                    zalacznikXml.Attribute("nr").Value = amendmentBinaryAttachment.AmendmentNumber + suffix.ConvertDecString(true);
                                }
                                zalacznikXml.Attribute("nazwa").Value = name;

                                comparativeFile.Save(name, zipx.GetFilePath(amendmentBinaryAttachment.FileName, true));
                                if (amendmentBinaryAttachmentFolderItem.AmendmentType == AmendmentsItemType.Change)
                                {
                                    var newRelation = comparativeZipxConf.InternalRelations.Where(x => x.Id == amendmentBinaryAttachmentFolderItem.SourceElementId).FirstOrDefault();
                                    if (newRelation.IsNotNull())
                                    {
                                        // The comparative relation for the replaced attachment
                                        // takes over the source relation's XML and then the new
                                        // file name.
                                        newRelation.LoadXml(amendmentBinaryAttachment.GetXml());
                                        newRelation.FileName = name;
                                    }
                                }

                            }
                        }
                    }
                }
                comparativeZipxConf.AddToZipx(comparativeFile);
            }
        }

        /// <summary>
        /// Recursive search for a free file name made from shortName, the converted index and ext.
        /// index is passed by reference, so the caller sees the value that produced the free name.
        /// Recursion depth grows by one for each name already taken.
        /// </summary>
        private string GetFreeBinaryNumber(string shortName, string ext, IZipxFileController zipx, ref int index)
        {
            var newFileName = shortName + index.ConvertDecString(true) + "." + ext;
            if (!zipx.FileExists(newFileName))
            {
                return newFileName;
            }
            index++;
            return GetFreeBinaryNumber(shortName, ext, zipx, ref index);
        }
        /// <summary>
        /// Signature elements and named uzasadnienie elements are removed only as direct children
        /// of the root. zalacznik_bin elements flagged as justification are removed at any depth.
        /// The same element is returned after the removals.
        /// </summary>
        XElement RemoveSignaturesAndJustification(XElement xml)
        {
            xml.Elements().Where(x => x.Name.LocalName == "Signature").Remove();
            xml.Elements().Where(x => x.Name.LocalName == "uzasadnienie" && x.Attribute("nazwa").IsNotNull()).Remove();
            xml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" && x.Attribute("uzasadnienie").Value() == BooleanValues.True.GetXmlEnum()).Remove();
            return xml;
        }
        /// <summary>
        /// Handles descriptive attachments and document islands from the source configuration that
        /// a folder item references. The wyspa element with that id, or the first wyspa child of
        /// the element with that id, gets a non-conflicting nazwa. The file is copied from the
        /// source package and the comparative relation is updated. The comparative configuration is
        /// saved once after the loop.
        /// </summary>
        void AddAmendmentsIslands(ref IZipxFileController zipx, ref IZipxConfiguration zipxConf, ref AmendmentWorkingFolderItem folder, IZipxFileController comparativeFile, ref XElement comparativeXml, ref IZipxConfiguration comparativeZipxConf)
        {
            var amendmentIslands = zipxConf.InternalRelations.Where(x => x.RelationType == InternalRelationType.AttachmentDescriptive || x.FileName.ToLower().EndsWith(IslandTypeValues.WyspaDokumentu.GetXmlEnum()));
            if (amendmentIslands.Count() > 0)
            {
                foreach (var amendmentIsland in amendmentIslands)
                {
                    var amendmentIslandFolderItem = folder.Where(x => x.AttachmentId == amendmentIsland.Id).FirstOrDefault();
                    if (amendmentIslandFolderItem.IsNotNull())
                    {
                        var islandXml = comparativeXml.Descendants().Where(x => x.Attribute("id").Value() == amendmentIslandFolderItem.AttachmentId).FirstOrDefault();
                        if (islandXml.IsNotNull() && islandXml.Name.LocalName != "wyspa")
                        {
                            islandXml = islandXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
                        }
                        if (islandXml.IsNotNull())
                        {
                            var name = islandXml.Attribute("nazwa").Value();
                            if (name.IsNotNullOrEmpty())
                            {
                                // On a name clash, "a." is inserted before the extension after the
                                // short name. The new name is not checked again for a second
                                // clash.
                                if (comparativeFile.FileExists(ZipxFiles.GetContentFilePath(name)))
                                {
                                    name = name.FileGetShortName() + "a." + name.FileGetExt(true);
                                    islandXml.Attribute("nazwa").Value = name;
                                }

                                // Islands of type ZasadzieWykladni are copied from the extracted
                                // content directory. WyspaDokumentu islands are copied through the
                                // package file path. Other types get no file, but their nazwa and
                                // relation are still updated.
                                if (islandXml.Attribute("typ").Value() == IslandTypeValues.ZasadzieWykladni.GetXmlEnum())
                                {
                                    comparativeFile.Save(ZipxFiles.GetContentFilePath(name), System.IO.Path.Combine(zipx.Directory, ZipxFiles.GetContentFilePath(amendmentIsland.FileName).Path));
                                }
                                else if (islandXml.Attribute("typ").Value() == IslandTypeValues.WyspaDokumentu.GetXmlEnum())
                                {
                                    comparativeFile.Save(name, zipx.GetFilePath(amendmentIsland.FileName, true));

                                }

                                var newRelation = comparativeZipxConf.InternalRelations.Where(x => x.Id == amendmentIslandFolderItem.SourceElementId).FirstOrDefault();
                                if (newRelation.IsNotNull())
                                {
                                    newRelation.LoadXml(amendmentIsland.GetXml());
                                    newRelation.FileName = name;
                                }
                            }
                        }
                    }
                }
                comparativeZipxConf.AddToZipx(comparativeFile);
            }
        }

        /// <summary>
        /// Writes a repeal. The edited section is cloned and reduced to a placeholder that carries
        /// the footnote reference, a Delete status marker and a fragment with the repeal category
        /// text. The placeholder is inserted after the original section. The original gets status
        /// Delete and historyczny true only where those attributes are missing. The footnote text
        /// starts with "Uchylony przez".
        /// </summary>
        void AddAmendmentsItem_Repeal(ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, ref IZipxConfiguration comparativeZipxConf, AmendmentsItem a, ref XElement editedSection, string footnoteId, XElement footnoteTextElement)
        {
            var clone = editedSection.Clone();
            var isEditedAttachment = clone.Name.LocalName == "zalacznik_bin";
            // A binary attachment is shown as an ordinary zalacznik with naglowek set to true.
            // When it has no do-aktu, a header is generated from the attachment number and the
            // comparative act's mark.
            if (isEditedAttachment)
            {
                clone.Name = XName.Get("zalacznik", clone.Name.NamespaceName);
                if (clone.Attribute("naglowek").IsNotNull())
                {
                    clone.Attribute("naglowek").Value = HeaderAttribute.GetValue(true);
                }
                else
                {
                    clone.Add(new XAttribute("naglowek", HeaderAttribute.GetValue(true)));
                }
                var doAktuXml = editedSection.GetChildElement("do-aktu");
                if (doAktuXml.IsNull())
                {
                    // Each header part sits in its own try block, so a missing number, type, body
                    // or date drops only that part. The result reads as "Załącznik Nr n do Type Nr
                    // m", a line break, the body name, a second line break only when there is a
                    // body, then the date.
                    var newValue = "Załącznik";
                    try
                    {
                        if (editedSection.Attribute("nr").Value().IsNotNullOrEmpty())
                        {
                            newValue += " Nr " + editedSection.Attribute("nr").Value();
                        }
                    }
                    catch { }
                    try
                    {
                        newValue += " do " + comparativeZipxConf.Mark.FullTitle.Type.GetAmendmentGenitiveName().UppercaseFirst();
                    }
                    catch { }
                    try
                    {
                        if (comparativeZipxConf.Mark.FullTitle.Numbers.Default.Number.IsNotNullOrEmpty())
                        {
                            newValue += " Nr " + comparativeZipxConf.Mark.FullTitle.Numbers.Default.Number;
                        }
                    }
                    catch { }
                    var legislativeBody = string.Empty;
                    try
                    {
                        legislativeBody += comparativeZipxConf.Mark.FullTitle.LegislativeBodies.First.Genetive;
                    }
                    catch { }
                    var date = string.Empty;
                    try
                    {
                        if (!comparativeZipxConf.Mark.FullTitle.Date.IsEmpty())
                        {
                            date += comparativeZipxConf.Mark.FullTitle.Date.GetDateName("z dnia");
                        }
                    }
                    catch { }
                    // A null content item is ignored by the XElement constructor. The null doAktu
                    // therefore leaves out the second nl when there is no legislative body.
                    XElement doAktu = null;
                    clone.Add(new XElement(XName.Get("do-aktu", editedSection.Name.NamespaceName),
                        new XText(newValue),
                        new XElement(XName.Get("nl", editedSection.Name.NamespaceName)),
                        new XText(legislativeBody),
                        legislativeBody.IsNotNullOrEmpty() ? new XElement(XName.Get("nl", editedSection.Name.NamespaceName)) : doAktu,
                        new XText(date)
                        ));
                }
            }
            
            // True for attachments, including a converted binary one. Those get a line break
            // before the repeal fragment below.
            var nomarlStruct = clone.Name.LocalName == "zalacznik";
            XElement activeElement = null;
            // For higher-order units only the title is kept. It gets a line break, the repeal
            // category text and the footnote reference. A paragraph summarising the repealed
            // paragraf numbers is added after it.
            if (clone.IsHigherOrderUnit())
            {
                var ax_title = clone.GetChildElement("tytul");
                if (ax_title.IsNotNull())
                {
                    ax_title.Add(new XElement(XName.Get("nl", editedSection.Name.NamespaceName)));
                    ax_title.Add(new XText(AmendmentsItemType.Repeal.GetCategory()));
                    ax_title.Add(new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                        new XAttribute("id", footnoteId),
                        new XAttribute("nr", "1"),
                        new XText("1)")
                        ));
                }
                string renotedIndex = string.Empty;
                var sectionNumbers = clone.Elements().Where(x => x.Name.LocalName == "paragraf");
                if (sectionNumbers.Count() > 0)
                {
                    var info = RedactionalUnit.Paragraf.GetNumberFormat();
                    if (sectionNumbers.Count() == 1)
                    {
                        // Example with a single paragraf numbered "5": the paragraph holds the
                        // format prefix, "5", the postfix, a space, the category text and the
                        // postfix again. With several paragrafs, the first and last numbers are
                        // joined by an en dash and followed by " (uchylone)".
                        renotedIndex += info.Prefix + sectionNumbers.First().Attribute("nr").Value() + info.Postfix + " " + AmendmentsItemType.Repeal.GetCategory() + info.Postfix;

                    }
                    else
                    {
                        renotedIndex += info.Prefix + sectionNumbers.First().Attribute("nr").Value() + "–" + info.Prefix + sectionNumbers.Last().Attribute("nr").Value() + info.Postfix + " (uchylone)" + info.Postfix;
                    }
                }
                // Every child except the title is removed. When there is no title, the unit is
                // emptied completely.
                clone.Elements().Where(x => x != ax_title).Remove();
                clone.AddFirst(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                      new XAttribute("id", string.Empty.GenerateId()),
                      new XAttribute("status", AmendmentStatus.Delete.GetDescription())));
                if (renotedIndex.IsNotNullOrEmpty())
                {
                    clone.Add(new XElement(XName.Get("akapit", editedSection.Name.NamespaceName),
                       new XText(renotedIndex)));
                }
                activeElement = clone;
            }
            else
            {
                // For an attachment only its do-aktu survives, and the footnote reference is
                // placed inside it. When there is no do-aktu, the emptied clone itself takes the
                // reference.
                if (nomarlStruct)
                {
                    var clonedAmendmentItem = clone.GetChildElement("do-aktu");
                    if (clonedAmendmentItem.IsNotNull())
                    {
                        activeElement = clonedAmendmentItem;
                    }
                    else
                    {
                        activeElement = clone;
                    }
                    clone.RemoveNodes();
                    clone.Add(clonedAmendmentItem);
                }
                else
                {
                    activeElement = clone;
                    clone.RemoveNodes();
                }
                activeElement.Add(new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                    new XAttribute("id", footnoteId),
                    new XAttribute("nr", "1"),
                    new XText("1)")
                    ));
                activeElement.Add(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                    new XAttribute("id", string.Empty.GenerateId()),
                    new XAttribute("status", AmendmentStatus.Delete.GetDescription())));

            }
            // The footnote text is built from the parent node's text, which is left empty for
            // technical amendments. A leading "w " is dropped and every " w " becomes a single
            // space. For example, "w art. 2 w pkt 3" becomes "art. 2 pkt 3".
            if (a.Parent.IsNotNull())
            {
                var parent = a.Parent;
                var text = !isTechnicalAmendment ? parent.Text : string.Empty;
                if (text.TrimStart().StartsWith("w "))
                {
                    text = text.TrimStart().Substring(1).TrimStart();
                }
                text = text.Replace(" w ", " ");
                var prefix = "Uchylony przez " + text;
                footnoteTextElement.Add(new XAttribute("wprowadzenie", prefix + " " + GetAmendmentLegalActTypeText(isTechnicalAmendment, xmlMark)));
                prefix += getAmendmentFootnoteText(xmlMark, isTechnicalAmendment);
                // Punkt, litera and tiret units end with ";" when a node follows them and with "."
                // otherwise. Other units always end with ".".
                prefix += getRepealEndMark(editedSection);
                prefix = prefix.RemoveDuplicateCharacters('.');
                // Markup characters are escaped and non-breaking spaces become nbsp elements
                // before the text is parsed as XML.
                prefix = System.Security.SecurityElement.Escape(prefix);
                prefix = prefix.Replace('\u00A0'.ToString(), new XElement(NamespaceHelper.N("nbsp")).ToString());
                prefix = "<span>" + prefix + "</span>";
                footnoteTextElement.Add(XElement.Parse(prefix).Nodes());
            }
            if (nomarlStruct)
            {
                activeElement.Add(new XElement(XName.Get("nl", activeElement.Name.NamespaceName)));
            }
            activeElement.Add(new XElement(XName.Get("fragment", activeElement.Name.NamespaceName), new XText(AmendmentsItemType.Repeal.GetCategory())));
            // For a converted binary attachment the container lookup starts from the clone; for
            // every other unit it starts from the original section.
            var footnoteSection = isEditedAttachment ? getFootnotesContainer(clone, comparativeXml) : getFootnotesContainer(editedSection, comparativeXml);
            if (footnoteSection.IsNotNull())
            {
                footnoteSection.Add(footnoteTextElement);
            }
            // A binary attachment inserts the whole clone. Otherwise activeElement is inserted;
            // for an ordinary zalacznik this is its do-aktu. That element still belongs to the
            // clone, so a copy is inserted.
            editedSection.AddAfterSelf(isEditedAttachment ? clone : activeElement);
            if (editedSection.Attribute("status") == null)
            {
                editedSection.Add(new XAttribute("status", AmendmentStatus.Delete.GetDescription()));
            }
            if (editedSection.Attribute("historyczny") == null)
            {
                editedSection.Add(new XAttribute("historyczny", HistoricAttribute.GetValue(BooleanValues.True)));
            }
        }

        /// <summary>
        /// Writes a change. A citation element takes precedence over an attachment id; items with
        /// neither only get the status updates. Afterwards the old section gets status Add and
        /// historyczny true where missing, plus a new id. The order matters: the citation handler
        /// copies the section's id before it is replaced here.
        /// </summary>
        void AddAmendmentsItem_Change(ref IZipxFileController zipx, ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, string footnoteId, XElement footnoteTextElement, XElement zipxXml)
        {
            if (a.CitationElement.IsNotNull())
            {
                AddAmendmentsItem_Change_CitationElement(ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, a, ref editedSection, ref footnoteId, ref footnoteTextElement);
            }
            else if (a.AttachmentId.IsNotNullOrEmpty())
            {
                AddAmendmentsItem_Change_Attachment(ref zipx, ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, a, ref editedSection, ref footnoteId, ref footnoteTextElement, zipxXml);
            }
            if (editedSection.Attribute("status") == null)
            {
                editedSection.Add(new XAttribute("status", AmendmentStatus.Add.GetDescription()));
            }
            if (editedSection.Attribute("historyczny") == null)
            {
                editedSection.Add(new XAttribute("historyczny", HistoricAttribute.GetValue(BooleanValues.True)));
            }
            if (editedSection.Attribute("id").IsNotNull())
            {
                editedSection.Attribute("id").Value = string.Empty.GenerateId();
            }
        }

        /// <summary>
        /// Inserts the replacing attachment after the edited one. The attachment element is taken
        /// from the package XML by AttachmentId. The edits below are made on that element before a
        /// copy of it goes into the comparative. The footnote text begins with "W brzmieniu
        /// ustalonym przez" followed by the parent text as is.
        /// </summary>
        void AddAmendmentsItem_Change_Attachment(ref IZipxFileController zipx, ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, ref string footnoteId, ref XElement footnoteTextElement, XElement zipxXml)
        {
            var originalXml = zipxXml.Descendants().Where(x => x.Attribute("id").Value() == a.AttachmentId).FirstOrDefault();
            if (originalXml.IsNotNull())
            {
                var oldFootnoteTextElement = new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                                    new XAttribute("id", footnoteId),
                                    new XAttribute("nr", "1"),
                                    new XText("1)"));
                originalXml.Add(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                                        new XAttribute("id", string.Empty.GenerateId()),
                                        new XAttribute("status", AmendmentStatus.Add.GetDescription())));
                // A leading przypis reference is dropped when no element in the comparative refers
                // to its id, so it cannot become a reference without text.
                if (originalXml.FirstNode is XElement && (originalXml.FirstNode as XElement).Name.LocalName == "przypis")
                {
                    var oldReferences = comparativeXml.Descendants().Where(xe => xe.Attribute("ref").Value().ToLower() == (originalXml.FirstNode as XElement).Attribute("id").Value().ToLower()).Count() > 0;
                    if (!oldReferences)
                    {
                        originalXml.FirstNode.Remove();
                    }
                }
                // The new reference goes at the end of the first child element, for example the
                // header, or at the start when the attachment has no child elements.
                if (originalXml.HasElements)
                {
                    originalXml.Elements().First().Add(oldFootnoteTextElement);
                }
                else
                {
                    originalXml.AddFirst(oldFootnoteTextElement);
                }
                if (a.Parent.IsNotNull())
                {
                    var parent = a.Parent;
                    var text = "W brzmieniu ustalonym przez " + (!isTechnicalAmendment ? parent.Text : string.Empty);
                    footnoteTextElement.Add(new XAttribute("wprowadzenie", text + " " + GetAmendmentLegalActTypeText(isTechnicalAmendment, xmlMark)));
                    text += getAmendmentFootnoteText(xmlMark, isTechnicalAmendment);
                    // The text is added as an XText, so no escaping or nbsp conversion is needed
                    // here, unlike the citation handlers.
                    footnoteTextElement.Add(new XText(text.RemoveDuplicateCharacters('.')));

                }

                var footnoteSection = getFootnotesContainer(originalXml, comparativeXml);
                if (footnoteSection.IsNotNull())
                {
                    footnoteSection.Add(footnoteTextElement);
                }
                editedSection.AddAfterSelf(originalXml);

            }
        }

        /// <summary>
        /// Inserts the citation's child elements after the edited section. They are processed last
        /// to first because each is inserted directly after the section. For children A, B, C the
        /// inserts are C, then B, then A, giving section, A, B, C. Every non-blank child gets the
        /// shared footnote reference and an Add status marker.
        /// </summary>
        void AddAmendmentsItem_Change_CitationElement(ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, ref string footnoteId, ref XElement footnoteTextElement)
        {
            var cites = a.CitationElement.Elements().ToArray();
            var first = true;
            for (int i = cites.Length - 1; i >= 0; i--)
            {
                var cit = cites[i];
                var currfootnoteTextElement = footnoteTextElement;
                if (first)
                {
                    first = false;
                }
                else
                {
                    currfootnoteTextElement = footnoteTextElement.Clone();
                    currfootnoteTextElement.Attribute("ref").Value = footnoteId;
                    currfootnoteTextElement.Attribute("id").Value = string.Empty.GenerateId();
                    currfootnoteTextElement.Attributes("wprowadzenie").Remove();
                    currfootnoteTextElement.Nodes().Remove();
                }
                // Citations whose text is empty after trimming are skipped entirely.
                if (!cit.Value().Trim().IsNullOrEmpty())
                {
                    if (editedSection.Attribute("id").IsNotNull() && cit.Attribute("id").IsNotNull())
                    {
                        // The citation takes over the section's id, which AddAmendmentsItem_Change
                        // then regenerates for the old section.
                        cit.Attribute("id").Value = editedSection.Attribute("id").Value;
                    }
                    cit.Add(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                      new XAttribute("id", string.Empty.GenerateId()),
                      new XAttribute("status", AmendmentStatus.Add.GetDescription())));
                    if (cit.FirstNode is XElement && (cit.FirstNode as XElement).Name.LocalName == "przypis")
                    {
                        var oldReferences = comparativeXml.Descendants().Where(xe => xe.Attribute("ref").Value().ToLower() == (cit.FirstNode as XElement).Attribute("id").Value().ToLower()).Count() > 0;
                        if (!oldReferences)
                        {
                            cit.FirstNode.Remove();
                        }
                    }
                    // All citations share footnoteId, so one footnote text serves every inserted
                    // element of this item.
                    cit.AddFirst(new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                        new XAttribute("id", footnoteId),
                        new XAttribute("nr", "1"),
                        new XText("1)")));
                    // When the title is the element being changed, the new text is renamed to
                    // tytul so it takes the title's place in the structure.
                    if (editedSection.Name.LocalName == "tytul" && cit.Name.LocalName != "tytul")
                    {
                        cit.Name = XName.Get("tytul", cit.Name.NamespaceName);
                    }
                    // The wprowadzenie attribute works as a done flag. Only the first citation
                    // processed builds the footnote text, and the Parent check below adds it to
                    // the container only once.
                    if (a.Parent.IsNotNull() && footnoteTextElement.Attribute("wprowadzenie") == null)
                    {
                        var parent = a.Parent;
                        var text = !isTechnicalAmendment ? parent.Text : string.Empty;
                        if (text.TrimStart().StartsWith("w "))
                        {
                            text = text.TrimStart().Substring(1).TrimStart();
                        }
                        text = text.Replace(" w ", " ");
                        var prefix = "W brzmieniu ustalonym przez " + text;
                        footnoteTextElement.Add(new XAttribute("wprowadzenie", prefix + " " + GetAmendmentLegalActTypeText(isTechnicalAmendment, xmlMark)));
                        prefix += getAmendmentFootnoteText(xmlMark, isTechnicalAmendment);
                        prefix = prefix.RemoveDuplicateCharacters('.');
                        // Escaping is required because the act description may contain characters
                        // that are special in XML. Without it, XElement.Parse could fail or
                        // misread the text.
                        prefix = System.Security.SecurityElement.Escape(prefix);
                        prefix = prefix.Replace('\u00A0'.ToString(), new XElement(NamespaceHelper.N("nbsp")).ToString());
                        prefix = "<span>" + prefix + "</span>";
                        footnoteTextElement.Add(XElement.Parse(prefix).Nodes());
                    }
                    var footnoteSection = getFootnotesContainer(editedSection, comparativeXml);
                    if (footnoteSection.IsNotNull() && footnoteTextElement.Parent == null)
                    {
                        footnoteSection.Add(footnoteTextElement);
                    }
                    editedSection.AddAfterSelf(cit);
                }
            }
        }

        /// <summary>
        /// Writes an addition. A citation element takes precedence over an attachment id, and an
        /// item with neither adds nothing. Unlike change and repeal, the edited section keeps its
        /// own attributes.
        /// </summary>
        void AddAmendmentsItem_Adding(ref IZipxFileController zipx, IZipxConfiguration zipxConf, ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, string footnoteId, XElement footnoteTextElement, XElement zipxXml)
        {
            if (a.CitationElement.IsNotNull())
            {
                AddAmendmentsItem_Adding_CitationElement(ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, a, ref editedSection, footnoteId, footnoteTextElement);
            }
            else if (a.AttachmentId.IsNotNullOrEmpty())
            {
                AddAmendmentsItem_Adding_Attachment(zipxConf, ref xmlMark, ref isTechnicalAmendment, ref comparativeXml, a, ref editedSection, footnoteId, footnoteTextElement, zipxXml);
            }
        }

        /// <summary>
        /// Inserts a new attachment taken from the package XML by AttachmentId. When its relation
        /// has an AmendmentNumber, nr is set to it and the do-aktu header is rebuilt. The
        /// attachment gets a Nieaktywny status marker and a footnote reference. It is placed by
        /// number among the attachments following the edited section.
        /// </summary>
        private void AddAmendmentsItem_Adding_Attachment(IZipxConfiguration zipxConf, ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, string footnoteId, XElement footnoteTextElement, XElement zipxXml)
        {
            var addingXml = zipxXml.Descendants().Where(x => x.Attribute("id").Value() == a.AttachmentId).FirstOrDefault();
            if (addingXml.IsNotNull())
            {
                var internalRelation = zipxConf.InternalRelations.Where(x => x.Id == addingXml.Attribute("id").Value()).FirstOrDefault();
                var doAktu = addingXml.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
                if (internalRelation.IsNotNull() && internalRelation.AmendmentNumber.IsNotNullOrEmpty())
                {
                    addingXml.AddOrUpdateAttribute("nr", internalRelation.AmendmentNumber);
                    if (doAktu.IsNotNull())
                    {
                        doAktu.Nodes().Remove();
                        doAktu.Add(AmendmentCommons.GetAttachmentHeaderXml(addingXml, zipxConf).Nodes());
                    }
                }
                var addedFootnoteTextElement = new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                                    new XAttribute("id", footnoteId),
                                    new XAttribute("nr", "1"),
                                    new XText("1)"));
                addingXml.Add(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                                        new XAttribute("id", string.Empty.GenerateId()),
                                        new XAttribute("status", AmendmentStatus.Nieaktywny.GetDescription())));
                if (addingXml.FirstNode is XElement && (addingXml.FirstNode as XElement).Name.LocalName == "przypis")
                {
                    var oldReferences = comparativeXml.Descendants().Where(xe => xe.Attribute("ref").Value().ToLower() == (addingXml.FirstNode as XElement).Attribute("id").Value().ToLower()).Count() > 0;
                    if (!oldReferences)
                    {
                        addingXml.FirstNode.Remove();
                    }
                }
                if (addingXml.HasElements)
                {
                    addingXml.Elements().First().Add(addedFootnoteTextElement);
                }
                else
                {
                    addingXml.AddFirst(addedFootnoteTextElement);
                }
                if (a.Parent.IsNotNull())
                {
                    var parent = a.Parent;
                    var text = "W brzmieniu ustalonym przez " + (!isTechnicalAmendment ? parent.Text : string.Empty);
                    footnoteTextElement.Add(new XAttribute("wprowadzenie", text + " " + GetAmendmentLegalActTypeText(isTechnicalAmendment, xmlMark)));
                    text += getAmendmentFootnoteText(xmlMark, isTechnicalAmendment);
                    footnoteTextElement.Add(new XText(text.RemoveDuplicateCharacters('.')));
                }
                var footnoteSection = getFootnotesContainer(addingXml, comparativeXml);
                if (footnoteSection.IsNotNull())
                {
                    footnoteSection.Add(footnoteTextElement);
                }
                AddAttachmentAfterPrevious(editedSection, addingXml);
            }
        }
        /// <summary>
        /// The nr is split into leading digits and trailing letters, and the letters are converted
        /// with ConvertStringDec. An nr that does not match the pattern gives empty groups. If no
        /// suitable sibling is found, the attachment goes directly after previousElement.
        /// </summary>
        void AddAttachmentAfterPrevious(XElement previousElement, XElement attachment)
        {
            var patt = "(?<num>[0-9]+)(?<prim>[a-z]+)";
            var nr = attachment.Attribute("nr").Value();
            var num = nr.GetPatternGroupValue(patt, "num", System.Text.RegularExpressions.RegexOptions.None);
            var prim = nr.GetPatternGroupValue(patt, "prim", System.Text.RegularExpressions.RegexOptions.None).ConvertStringDec();
            var next = previousElement.NextElement();
            var res = AddAttachmentAfterPrevious(next, attachment, num, prim);
            if (!res)
            {
                previousElement.AddAfterSelf(attachment);
            }
        }
        /// <summary>
        /// Walks forward from e while the elements are attachments with the same digit part and a
        /// lower converted letter part. It inserts after the first one whose converted letter part
        /// is exactly one less. For example, a new "2c" with following siblings "2a" and "2b" skips
        /// "2a" and lands after "2b". False is returned when the walk ends.
        /// </summary>
        bool AddAttachmentAfterPrevious(XElement e, XElement attachment, string num, int prim)
        {
            var patt = "(?<num>[0-9]+)(?<prim>[a-z]+)";
            if (e.IsNotNull() && e.Name.LocalName.StartsWith(RedactionalUnit.Zalacznik.GetElementName()))
            {
                var nr = e.Attribute("nr").Value();
                var currnum = nr.GetPatternGroupValue(patt, "num", System.Text.RegularExpressions.RegexOptions.None);
                var currprim = nr.GetPatternGroupValue(patt, "prim", System.Text.RegularExpressions.RegexOptions.None).ConvertStringDec();
                if (num == currnum && prim > currprim)
                {
                    if (prim == currprim + 1)
                    {
                        e.AddAfterSelf(attachment);
                        return true;
                    }
                    else
                    {
                        return AddAttachmentAfterPrevious(e.NextElement(), attachment, num, prim);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Inserts the citation's children after the edited section, last to first so their order
        /// is kept. The first child processed uses the passed footnote id and text. Every other
        /// child gets a new id and a cloned text stripped of wprowadzenie and content, so each
        /// inserted element has its own "Dodany przez" footnote.
        /// </summary>
        void AddAmendmentsItem_Adding_CitationElement(ref MarkMark xmlMark, ref bool isTechnicalAmendment, ref XElement comparativeXml, AmendmentsItem a, ref XElement editedSection, string footnoteId, XElement footnoteTextElement)
        {
            var first = true;
            var cites = a.CitationElement.Elements().ToArray();
            for (int i = cites.Length - 1; i >= 0; i--)
            {
                var cit = cites[i];
                var currfootnoteTextElement = footnoteTextElement;
                if (first)
                {
                    first = false;
                }
                else
                {
                    // The new id is written both to the reference inserted below and to the cloned
                    // text's ref, so the pair stays linked.
                    footnoteId = string.Empty.GenerateId();
                    currfootnoteTextElement = footnoteTextElement.Clone();
                    currfootnoteTextElement.Attribute("ref").Value = footnoteId;
                    currfootnoteTextElement.Attribute("id").Value = string.Empty.GenerateId();
                    currfootnoteTextElement.Attributes("wprowadzenie").Remove();
                    currfootnoteTextElement.Nodes().Remove();
                }
                cit.Add(new XElement(XName.Get("przypis-nowelizacyjny", editedSection.Name.NamespaceName),
                    new XAttribute("id", string.Empty.GenerateId()),
                    new XAttribute("status", AmendmentStatus.Nieaktywny.GetDescription())));
                cit.AddFirst(new XElement(XName.Get("przypis", editedSection.Name.NamespaceName),
                    new XAttribute("id", footnoteId),
                    new XAttribute("nr", "1"),
                    new XText("1)")));
                if (a.Parent.IsNotNull())
                {
                    var parent = a.Parent;
                    var text = !isTechnicalAmendment ? parent.Text : string.Empty;
                    if (text.TrimStart().StartsWith("w "))
                    {
                        text = text.TrimStart().Substring(1).TrimStart();
                    }
                    text = text.Replace(" w ", " ");
                    var prefix = "Dodany przez " + text;
                    currfootnoteTextElement.Add(new XAttribute("wprowadzenie", prefix + " " + GetAmendmentLegalActTypeText(isTechnicalAmendment, xmlMark)));
                    prefix += getAmendmentFootnoteText(xmlMark, isTechnicalAmendment);
                    prefix = prefix.RemoveDuplicateCharacters('.');
                    // The span wrapper exists only so the escaped text and nbsp elements parse as
                    // a single element. Only its child nodes are appended to the footnote text.
                    prefix = System.Security.SecurityElement.Escape(prefix);
                    prefix = prefix.Replace('\u00A0'.ToString(), new XElement(NamespaceHelper.N("nbsp")).ToString());
                    prefix = "<span>" + prefix + "</span>";
                    currfootnoteTextElement.Add(XElement.Parse(prefix).Nodes());
                }
                // Unlike the other handlers, this adds the text without a null check on the
                // container.
                var footnoteSection = getFootnotesContainer(editedSection, comparativeXml);
                footnoteSection.Add(currfootnoteTextElement);
                editedSection.AddAfterSelf(cit);
            }
        }

        /// <summary>
        /// Used only for the wprowadzenie attribute. makeFootnotesShortest later uses that
        /// attribute as the opening of shortened repeat footnotes.
        /// </summary>
        private string GetAmendmentLegalActTypeText(bool isTechnicalAmendment, Solmeren.Zipx.Package.Properties.MarkElements.Mark mark)
        {
            if (isTechnicalAmendment)
            {
                return mark.FullTitle.Type.GetDescription();
            }
            else
            {
                return mark.FullTitle.Type.GetAmendmentGenitiveName();
            }
        }

        /// <summary>
        /// Short comparative pruning. Elements carrying a status or holding an amendment marker are
        /// collected. From each one the walk goes up to the root, and at every level the siblings
        /// that carry neither are removed. For example, if only art. 1 has a status, art. 2 beside
        /// it is removed while art. 1 and its ancestors stay.
        /// </summary>
        void removeNotComparativeElements(XElement e)
        {
            var childrenToRemove = getComparativeElements(e);
            if (childrenToRemove.Count() > 0)
            {
                // Copied to an array because the loop removes elements from the tree it came from.
                var childrenToRemoveArray = childrenToRemove.ToArray();
                for (int i = 0; i < childrenToRemoveArray.Length; i++)
                {
                    var item = childrenToRemoveArray[i];
                    removeNotComparativeElementsFromParent(item);
                }
            }
        }
        /// <summary>
        /// Recurses up to the root, pruning the sibling list at each level.
        /// </summary>
        void removeNotComparativeElementsFromParent(XElement e)
        {
            if (e.IsNotNull())
            {
                var parent = e.Parent;
                if (parent.IsNotNull())
                {
                    removeNotComparativeElements(parent.Elements().ToArray());
                    removeNotComparativeElementsFromParent(parent);
                }
            }
        }
        void removeNotComparativeElements(XElement[] elements)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                var childToRemove = elements[i];
                // These structural elements are always kept: metryka, the legal basis, the
                // footnote containers, footnote texts and titles. The "(skrócony tekst
                // porównawczy)" label paragraph is also kept.
                if (!(childToRemove.Name.LocalName == "metryka" ||
                    childToRemove.Name.LocalName == "podstawa-prawna" ||
                    childToRemove.Name.LocalName == "tresc-przypisow" ||
                    childToRemove.Name.LocalName == "tresc-przypisow-nowelizacyjnych" ||
                    childToRemove.Name.LocalName == "tresc-przypisu" ||
                    childToRemove.Name.LocalName == "tytul"))
                {
                    var hasStatus = childToRemove.DescendantsAndSelf().Where(xe => xe.Attribute("status").Value().IsNotNullOrEmpty()).Count() > 0;
                    if (!hasStatus)
                    {
                        hasStatus = childToRemove.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "przypis-nowelizacyjny").Count() > 0;
                        if (!hasStatus)
                        {
                            if (!(childToRemove.Name.LocalName == "akapit" && childToRemove.Value().Trim() == "(skrócony tekst porównawczy)"))
                            {
                                childToRemove.Remove();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list may hold an element twice, once per query. Pruning from it twice only repeats
        /// work on siblings that are already gone.
        /// </summary>
        IEnumerable<XElement> getComparativeElements(XElement e)
        {
            List<XElement> elements = new List<XElement>();
            elements.AddRange(e.Descendants().Where(x => x.Name.LocalName != "przypis-nowelizacyjny" && x.Attribute("status").Value().IsNotNullOrEmpty()));
            elements.AddRange(e.Descendants().Where(x => x.HasElement(false, "przypis-nowelizacyjny")));
            return elements;
        }
        #region Controller
        public ZalnolioController Controller
        {
            get;
            private set;
        }
        /// <summary>
        /// Resolves the singleton controllers. Only the public constructor can be called from
        /// outside, and it always runs this first.
        /// </summary>
        private AmendmentSaveController()
        {
            ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            LogFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            ConfigFileController = LogFileController.ConfigFileController;
        }
        public AmendmentSaveController(ZalnolioController controller)
            : this()
        {
            Controller = controller;

        }
        /// <summary>
        /// Rebuilds every working folder's items from the editor XML. Link elements of the three
        /// amendment link types become items in the folder whose id matches. Each folder is cleared
        /// first, so one without matching links ends up empty. The result is true whenever a
        /// working folder exists, because the query itself is never null.
        /// </summary>
        public bool SaveChanges(Core.Controls.EditorControl editor, XElement xml, TableOfContentControl toc)
        {
            var zipxConf = editor.ZipxConf;
            if (zipxConf.WorkingFolder.IsNotNull() &&
                zipxConf.WorkingFolder.Count > 0)
            {
                var amendment = xml.Descendants().Where(x => x.Name.LocalName == "link" && (x.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.NowelizacjaPoUjednoliceniu) || x.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.NowelizacjaPoZmianie) || x.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.Porownanie))).Select(x => new XmlAmendmentInfo(x));
                if (amendment.IsNotNull())
                {
                    foreach (var folder in zipxConf.WorkingFolder)
                    {
                        var currAmendment = amendment.Where(xe => xe.FolderId == folder.Id);
                        folder.Clear();
                        foreach (var am in currAmendment)
                        {
                            // The parent node found through the table of contents supplies the
                            // Text that the handlers put into footnote wording.
                            var node = AmendmentCommons.GetAmendmentParentInfo(am, toc);
                            folder.Add(new AmendmentsItem
                            {
                                FolderId = am.FolderId,
                                SourceElementId = am.SourceElementId,
                                AmendmentType = am.Type,
                                CitationId = am.Citation.IsNotNull() ? am.Citation.Attribute("id").Value() : string.Empty,
                                CitationElement = am.Citation,
                                Parent = node,
                                AttachmentId = am.AttachmentId
                            });
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Progress callback for the PDF export. It forwards the message to the owning controller
        /// when there is one, and always returns 0.
        /// </summary>
        int showcontrollerLegislatorProgressMethods(string text)
        {
            if (Controller.IsNotNull())
            {
                Controller.OnProgress(text);
            }
            return 0;
        }
        /// <summary>
        /// Returns the first direct metryka child, or null. The comparative label is inserted after
        /// this element.
        /// </summary>
        XElement getSourceXmlMarkElement(XElement xml)
        {
            var item = xml.Elements().Where(xe => xe.Name.LocalName == "metryka");
            if (item.Count() > 0)
            {
                return item.First();
            }
            return null;
        }
        string getRepealEndMark(XElement e)
        {
            if (e.Name.LocalName == RedactionalUnit.Punkt.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.Litera.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.Tiret.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.PodwojneTiret.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.PotrojneTiret.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.PoczworneTiret.GetElementName() ||
                e.Name.LocalName == RedactionalUnit.PopiatneTiret.GetElementName())
            {
                if (e.NextNode.IsNotNull())
                {
                    return ";";
                }
                else
                {
                    return ".";
                }
            }
            return ".";
        }
        /// <summary>
        /// Same act description as createAmendmentFootnote, but with a leading space and a trailing
        /// ".". Callers then pass their joined text through RemoveDuplicateCharacters('.').
        /// </summary>
        string getAmendmentFootnoteText(MarkMark mark, bool isTechnicalAmendment)
        {
            string result = " ";
            if (isTechnicalAmendment)
            {
                result += mark.FullTitle.Type.GetDescription();
            }
            else
            {
                result += mark.FullTitle.Type.GetAmendmentGenitiveName();
            }
            if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
            {
                result += " Nr " + mark.FullTitle.GetDefaultNumber();
            }
            if (mark.FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty())
            {
                result += " " + mark.FullTitle.GetLegislativeBodyNameGenetive();
            }
            if (mark.FullTitle.Date != DateTime.MinValue)
            {
                result += " " + mark.FullTitle.Date.GetDateName("z");
            }
            if (mark.FullTitle.Title.IsNotNullOrEmpty())
            {
                if (!ConfigFileController.ConfigFile.EditorSettings.ShortFootnotesInConsolidationAndUnified)
                {
                    result += " " + mark.FullTitle.Title;
                }
            }
            result += ".";
            return result;
        }
        /// <summary>
        /// Removes przypis references that have no tresc-przypisu with a matching ref anywhere in
        /// the document; matching is case-insensitive. References are copied to an array because
        /// they are removed during the loop. The text query is re-run for each reference.
        /// </summary>
        void removeEmptyFootnotes(XElement xml)
        {
            var footnotes = xml.Descendants().Where(x => x.Name.LocalName == "przypis").ToArray();
            var footnotesTexts = xml.Descendants().Where(x => x.Name.LocalName == "tresc-przypisu");
            for (int i = 0; i < footnotes.Length; i++)
            {
                var footnoteReference = footnotes[i];
                if (footnotesTexts.Where(x => x.Attribute("ref").Value().ToLower().Equals(footnoteReference.Attribute("id").Value().ToLower())).Count() == 0)
                {
                    footnoteReference.Remove();
                }
            }
        }
        /// <summary>
        /// Numbers footnotes across the whole document in container order with one shared counter.
        /// For example, a root container with two references gives 1 and 2, and a later attachment
        /// container's single reference then gets 3.
        /// </summary>
        void renumerateFootnotes(XElement doc, IZipxConfiguration conf, IZipxFileController lapx)
        {
            int index = 1;
            var footnoteContainers = doc.Descendants().Where(xe => xe.Name.LocalName == "tresc-przypisow");
            foreach (var footnoteContainer in footnoteContainers)
            {
                renumerateFootnotes(footnoteContainer, doc, conf, lapx, ref index);
            }
        }
        /// <summary>
        /// References are looked for under the container's owner but outside its zalaczniki child,
        /// so attachment footnotes are numbered with their own container. Each reference gets nr n
        /// and the text "n)". Its text gets the same nr and, if missing, an entry in the
        /// configuration. Texts are then reordered by nr.
        /// </summary>
        void renumerateFootnotes(XElement container, XElement doc, IZipxConfiguration zipxConf, IZipxFileController zipx, ref int index)
        {
            var validNodes = container.Parent.Elements().Where(x => x.Name.LocalName != "zalaczniki");
            var ids = container.Elements().Select(x => x.Attribute("ref").Value()).ToArray();
            var refs = validNodes.DescendantsAndSelf().Where(x => x.Name.LocalName == "przypis" && x.Attribute("id").Value().ContainsInTable(true, ids));
            if (refs.Count() > 0)
            {

                foreach (var footNoteRef in refs)
                {
                    footNoteRef.Attribute("nr").Value = index.ToString();
                    footNoteRef.Value = index.ToString() + ")";
                    var footNote = container.Elements().Where(xe => xe.Attribute("ref").Value().ToLower() == footNoteRef.Attribute("id").Value().ToLower());
                    if (footNote.Count() > 0)
                    {
                        footNote.First().Attribute("nr").Value = index.ToString();

                        if (zipxConf.Footnotes.IsNotNull())
                        {
                            var exist = zipxConf.Footnotes.Where(xe => xe.Id.ToLower() == footNoteRef.Attribute("id").Value().ToLower()).Count() > 0;
                            if (!exist)
                            {
                                // The tab name is "tabEdit" for the main document, or the tab of
                                // the owning attachment by its position in the document.
                                var zalacznikId = container.Parent.Name.LocalName == RedactionalUnit.Zalacznik.GetElementName() ? getAttachmentTabName(container.Parent, doc) : "tabEdit";
                                zipxConf.Footnotes.Add(footNoteRef.Attribute("id").Value().ToLower(), zalacznikId, footNote.First().Value);
                            }
                        }
                    }
                    index++;
                }
                // Texts whose reference was not found keep their old nr and are sorted in among
                // the renumbered ones.
                var footnotesItems = container.Elements().Where(x => x.Name.LocalName == "tresc-przypisu").OrderBy(x => x.Attribute("nr").Value().ToInt()).ToArray();
                container.RemoveNodes();
                container.Add(footnotesItems);

            }
        }
        /// <summary>
        /// Returns the direct tresc-przypisow of the nearest zalacznik or uzasadnienie ancestor, or
        /// of the document when there is none. A missing container is created with a fresh id. It
        /// is placed before a zalaczniki child when present, so it stays with the body and outside
        /// the attachments block; otherwise it is appended. Null input gives null.
        /// </summary>
        XElement getFootnotesContainer(XElement e, XElement doc)
        {
            if (e.IsNotNull() && doc.IsNotNull())
            {
                var zalacznik = e.GetParent(RedactionalUnit.Zalacznik.GetElementName(), RedactionalUnit.Uzasadnienie.GetElementName()) ?? doc;
                var container = zalacznik.Elements().Where(xe => xe.Name.LocalName == "tresc-przypisow");
                if (container.Count() > 0)
                {
                    return container.First();
                }
                else
                {
                    var result = new XElement(XName.Get("tresc-przypisow", zalacznik.Name.NamespaceName),
                        new XAttribute("id", string.Empty.GenerateId()));
                    var settlement = zalacznik.Elements().Where(xe => xe.Name.LocalName == "zalaczniki");
                    if (settlement.Count() > 0)
                    {
                        var z = settlement.First();
                        z.AddBeforeSelf(result);
                    }
                    else
                    {
                        zalacznik.Add(result);
                    }
                    return result;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the tab name for the 1-based position of e among all zalacznik, zalacznik_bin
        /// and uzasadnienie elements in document order, matched by id case-insensitively. For
        /// example, the third such element gives GetAttachmentTabName("3"). An element that is not
        /// found gives an empty string.
        /// </summary>
        string getAttachmentTabName(XElement e, XElement doc)
        {
            var index = 0;
            var att = doc.Descendants().Where(xe => xe.Name.LocalName == "zalacznik" || xe.Name.LocalName == "zalacznik_bin" || xe.Name.LocalName == "uzasadnienie");
            foreach (var a in att)
            {
                index++;
                if (a.Attribute("id").Value().ToLower() == e.Attribute("id").Value().ToLower())
                {
                    return TabName.GetAttachmentTabName(index.ToString());
                }
            }
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// Empty; it lets callers wrap the controller in using blocks.
        /// </summary>
        public void Dispose()
        {
        }

    }
}
