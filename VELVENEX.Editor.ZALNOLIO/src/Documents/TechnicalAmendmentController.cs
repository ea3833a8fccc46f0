/*
 * Builds a new technical amending act as a .zipx package from the choices made in a wizard dialog.
 * Execute shows the dialog, builds a Mark from the chosen amendment data and passes it to
 * createAmendmentFile, then reopens the package to attach the chosen origin file.
 * createAmendmentFile creates the package and builds its configuration from one shared mark id. It
 * then writes the legal basis, the numbered paragraphs, a WordML edit file, the XML and copies of
 * the source files. Progress goes out through the Process and ProcessEnd events, and ProcessEnd is
 * raised from a finally block even when creation throws.
 */
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.ZALNOLIO.Forms;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using CommonShared;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    using VELVENEX.Export;

    using Solmeren.Common.Enumerations;
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.Interfeces;
    using Solmeren.CommonClasses;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Common.LegalActXml.Enumerations;

    using Solmeren.Zipx.Package.RootElements.XmlFiles;

    using DALDADOR.Common;
    using DALDADOR.Common.LegalActs.LegalActSections;

    using Solmeren.Common.Attributes;
    using Solmeren.Zipx;
    using Solmeren.Zipx.Package.Properties.FootnotesElements;
    using Solmeren.Zipx.Package.Properties.MarkElements;

    using CommonShared.Enumerations;
    using CommonShared.Extensions;
    using System.Collections.Generic;
    using LegalActType = CommonShared.Enumerations.LegalActType;
    using LegalActRelationType = CommonShared.Enumerations.LegalActRelationType;
    using SuperiorityType = Solmeren.Common.Enumerations.SuperiorityType;

    using VELVENEX.Editor.ZALNOLIO.Common;

    internal class TechnicalAmendmentController : IProgressController, IDisposable
    {
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// The message box controller comes from the dependency injection container, and the log
        /// and config controllers are taken from its properties, so all three are the instances it
        /// holds; the zipx configuration controller is resolved on its own.
        /// </summary>
        public TechnicalAmendmentController()
        {
            this.MessageBoxController =
                DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
            this.ZipxConfigurationController =
                DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
        }

        /// <summary>
        /// Passes null, so Execute(string) generates a file name in the temp directory.
        /// </summary>
        public string Execute()
        {
            return this.Execute(null);
        }

        /// <summary>
        /// Instance state: only copyFootnotes sets it and addParagraphs reads it, so a value set
        /// once stays for later calls on the same controller.
        /// </summary>
        private XElement xFootnotesTexts = null;

        /// <summary>
        /// Returns the package path, or null when an exception was shown; if the dialog is not
        /// confirmed with OK, nothing is written and the argument is returned as passed, which is
        /// null for the parameterless overload.
        /// </summary>
        public string Execute(string fileName)
        {
            try
            {
                // The splash screen is hidden before the modal wizard is shown over the main form.
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                var form = FormExtensions.MainForm(null);

                using (var f = new AmendmentLegalActWizardForm())
                {
                    f.ShowAmendmentOrginFilePage();

                    if (f.ShowDialog(form) == DialogResult.OK)
                    {
                        // Jeżeli program jest uruchomiony, ale nie przejeto argumentu
                        if (fileName.IsNullOrEmpty())
                        {
                            // Example: the generated id plus ".zipx", placed in the configured
                            // temp directory.
                            fileName = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".zipx");
                        }

                        var dokument = f.AmendmentDocument;
                        // The amendment type is mapped through its element name and falls back to
                        // Undefined. The mark is always given the technical-filing status and
                        // visible: false, and the same mark is used to create the package and the
                        // legal act XML.
                        var mark = new Solmeren.Zipx.Package.Properties.MarkElements.Mark(
                            legalActType: dokument.Type.GetElementName().GetEnumByElementName(Solmeren.Common.Enumerations.LegalAct.LegalActType.Undefined),
                            status: Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.TechnicalFilingWithExecutionDate,
                            date: dokument.Date,
                            number: dokument.Number,
                            legislativeBody: dokument.LegislativeBody.Nominative,
                            legislativeBodyGenitive: dokument.LegislativeBody.Genetive,
                            title: dokument.Title,
                            visible: false);

                        // This must come before the Open below, because this is where the package
                        // file is created.
                        this.createAmendmentFile(fileName, mark, dokument, f.Documents);

                        // The package is opened a second time only to store the origin file chosen
                        // in the wizard, and only when that path is set and the file exists.
                        using (var zipx = ZipxFileController.Open(fileName))
                        {
                            // Dodanie pliku z opisem do projektu nowelizacji.
                            if (f.OrginFile.IsNotNullOrEmpty() && f.OrginFile.FileExists())
                            {
                                zipx.Save(ZipxFiles.ORGIN_FILE, f.OrginFile.FileGetBytes(), true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialog or in creating the file ends up here: it is shown to
                // the user and null is returned instead of a path.
                this.MessageBoxController.ShowException(ex);
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Steps run in this order: create the package, build its configuration, then open the
        /// package and write the configuration, legal basis, paragraphs, edit file, XML and source
        /// files, and finally SaveAll. If CreateLegalAct returns null, only the package created
        /// from the mark is left and nothing more is written.
        /// </summary>
        private void createAmendmentFile(string fileName, Mark mark, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments)
        {
            try
            {
                this.OnProcess("Tworzenie konfiguracji nowego aktu zmieniającego. Proszę czekać...");
                ZipxFileController.Create(mark, fileName);

                // One id links every configuration part below (mark, settings, footnotes, notes,
                // relations, working folder).
                var markId = string.Empty.GenerateId();

                // First() throws InvalidOperationException when no source is marked IsDefault, so
                // the wizard must supply a default source.
                var defaultSource = sourceDocuments.Where(xe => xe.IsDefault).First();

                var fullTitle = new MarkFullTitle()
                {
                    Type = amendmentInfo.Type.GetElementName().GetEnumByElementName(Solmeren.Common.Enumerations.LegalAct.LegalActType.Undefined),
                    Date = amendmentInfo.Date,
                    Title = amendmentInfo.Title,
                    Visible = false,

                    LegislativeBodies = new MarkLegislativeBodies(),
                    Numbers = new MarkNumbers(),
                };

                // The legislative body is stored in both forms, the nominative and the genitive.
                fullTitle.LegislativeBodies.Add(amendmentInfo.LegislativeBody.Nominative, amendmentInfo.LegislativeBody.Genetive);
                fullTitle.Numbers.Add(MarkNumberType.ShortCutTitle, amendmentInfo.Number);

                // Each part passed in carries markId. The working folder is flagged
                // IsTechnicalAmendment, and editor settings are fetched for that same id.
                var cfgCore = this.ZipxConfigurationController.CreateZipxConf(
                    new Mark()
                    {
                        DocDate = amendmentInfo.Date,
                        DocType = LegalActDocumentType.Unspecified,
                        Id = markId,
                        IsFrozen = false,
                        IsSigned = false,
                        Status = mark.Status,
                        Source = LegalActSource.Orginal,

                        MustByPublishedInJournal = true,
                        LocalLaw = true,

                        Binding = new MarkBinding()
                        {
                            Rule = 14,
                        },

                        FullTitle = fullTitle,
                        Collections = new MarkCollections(),
                        Keywords = new MarkKeywords(),
                    },
                    this.ConfigFileController.ConfigFile.EditorSettings.GetSettings(markId),
                    new Footnotes()
                    {
                        Id = markId,
                    },

                    new Solmeren.Zipx.Package.Properties.NotesElements.Notes()
                    {
                        Id = markId,
                    },
                    this.ConfigFileController.ConfigFile.Formatting,
                    new Solmeren.Zipx.Package.Properties.RelationsElements.ExternalRelations()
                    {
                        Id = markId,
                    },

                    new Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations()
                    {
                        Id = markId,
                    },

                    new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentWorkingFolder()
                    {
                        Id = markId,
                        IsTechnicalAmendment = true
                    });

                // Set after creation, so it overrides whatever the editor settings returned.
                cfgCore.Settings.AllowParagraphs = true;

                // These replace the empty keyword and collection objects given to the mark above
                // with ones built from all sources.
                cfgCore.Mark.Keywords = AmendmentCommons.GetDocumentsKeywords(sourceDocuments);
                cfgCore.Mark.Collections = AmendmentCommons.GetDocumentsCollections(sourceDocuments);

                foreach (var source in sourceDocuments)
                {
                    // Each source gets one external link of equal superiority. The relation is
                    // Repeal when the amendment type is TechnicalDocument and Change for every
                    // other type.
                    cfgCore.ExternalRelations.Links.Add(SuperiorityType.Equal,
                                                        amendmentInfo.Type == LegalActType.TechnicalDocument
                                                            ? Solmeren.Common.Enumerations.LegalAct.LegalActRelationType.Repeal
                                                            : Solmeren.Common.Enumerations.LegalAct.LegalActRelationType.Change,
                                                        source.LegalAct.Id.ToString(), source.LegalAct.FullTitle);

                    // A missing source date is stored as DateTime.MinValue. FileName keeps only
                    // the file part of the local path, which is the same name used for the package
                    // entry when the source files are copied.
                    var item = new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentWorkingFolderItem
                    {
                        LegalActId = source.LegalAct.Id,
                        LegalActType = source.LegalAct.Type.GetElementName().GetEnumByElementName(Solmeren.Common.Enumerations.LegalAct.LegalActType.Undefined),
                        LegalActDate = source.LegalAct.Date ?? DateTime.MinValue,
                        LegalActNumber = source.LegalAct.Number,

                        LegislativeBody = source.LegislativeBody.IsNotNull()
                            ? new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentsLegislativeBody
                        {
                            Nominative = source.LegislativeBody.Nominative,
                            Genetive = source.LegislativeBody.Genetive,
                        }
                            : null,

                        LegalActTitle = source.LegalAct.Title,
                        FileName = Path.GetFileName(source.LocalFilePath),
                        IsDefault = source.IsDefault,

                        Id = source.LegalAct.MarkId,

                        AttachmentChange = source.AttachmentChange,
                        AttachmentId = source.AttachmentId,
                        AttachmentNumber = source.AttachmentNumber,
                    };

                    // A publication address is added only when there is a mark, its journal is not
                    // empty and the journal type is set. A missing journal name falls back to
                    // Common, and a missing number, position or year becomes 0.
                    if (source.SollalorMark.IsNotNull())
                    {
                        var jrs = source.SollalorMark.Journal;
                        if (!jrs.IsEmpty && jrs.Type.IsNotNull())
                        {
                            item.PublicationAddress =
                                new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentsPublicationAddress
                                {
                                    JournalType = jrs.Type.Value,
                                    JournalName = jrs.Journal ?? OfficialJournal.Common,
                                    Number = jrs.Number ?? 0,
                                    Position = jrs.Position ?? 0,
                                    Year = jrs.Year ?? 0,
                                };
                        }
                    }

                    cfgCore.WorkingFolder.Add(item);
                }

                this.OnProcess("Tworzenie pliku XML nowego aktu zmieniającego. Proszę czekać...");

                //----------------------------
                // TWORZENIE DOKUMENTU XML
                //----------------------------
                var legalActXml = LegalActController.CreateLegalAct(mark);

                if (legalActXml.IsNotNull())
                {
                    // Działanie na istniejącym lapx
                    using (var lapx = ZipxFileController.Open(fileName))
                    {
                        // The configuration built above is written into the reopened package
                        // before any content is generated.
                        cfgCore.AddToZipx(lapx, false);

                        // Called before addParagraphs, so the heading and basis paragraphs come
                        // before the numbered paragraf elements in the XML.
                        addLegalBasis(legalActXml, amendmentInfo, sourceDocuments, lapx);

                        addParagraphs(legalActXml, amendmentInfo, sourceDocuments, lapx);

                        this.OnProcess("Dodawanie pliku trybu edycji. Proszę czekać...");
                        // The license is obtained before the export controller is constructed.
                        ControllerLegislator.GetLicense();
                        using (var exportController = new ControllerLegislator(true))
                        {
                            // The edit file is written to the temporary directory from the
                            // settings under the MAIN_EDIT entry's file name, then stored in the
                            // package.
                            var editFile = Path.Combine(cfgCore.Settings.TemporaryDirectory, ZipxFiles.MAIN_EDIT.FileName);

                            exportController.ExportToWordML(
                                ExportSaveFormat.OxmlPackage,
                                legalActXml.XmlDocument,
                                cfgCore.Settings.TemporaryDirectory, cfgCore,
                                editFile, cfgCore.Mark.FullTitle.Visible);

                            lapx.Save(ZipxFiles.MAIN_EDIT, editFile);
                        }

                        this.OnProcess("Dodawanie pliku XML. Proszę czekać...");
                        // The XML is saved after the legal basis and paragraphs have been added.
                        lapx.Save(ZipxFiles.XML, legalActXml.XmlDocument);

                        foreach (var source in sourceDocuments)
                        {
                            this.OnProcess("Dodawanie pliku źródłowego '{0}'...", source.Title);
                            // A missing or empty source aborts creation with
                            // FileNotFoundException, which reaches the catch in Execute; the
                            // finally block below still raises ProcessEnd.
                            if (!source.LocalFilePath.FileExistsAndIsNotEmpty())
                            {
                                throw new FileNotFoundException("Nie znaleziono jednego z dokumentów źródłowych nowelizacji lub jest on pusty!", source.LocalFilePath);
                            }

                            var zipEntryName = ZipxFiles.GetContentFilePath(Path.GetFileName(source.LocalFilePath));

                            lapx.Save(zipEntryName, source.LocalFilePath);
                        }

                        // Commits all of the entries saved above to the package.
                        lapx.SaveAll();

                        this.OnProcess("Kończenie...");
                    }
                }
            }
            finally
            {
                 // Runs on success and on failure, so listeners always get the end signal.
                 this.OnProcessEnd();
            }
        }

        private void addParagraphs(ILegalActXmlFile legalActXmlFile, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments, IZipxFileController lapx)
        {
            // false sorts before true, so non-default sources come first and the default source
            // last, each group ordered by act type. Example: a non-default ordinance and the
            // default act become paragraphs 1 and 2.
            var docs = sourceDocuments
                .OrderBy(xe => xe.IsDefault)
                .ThenBy(xe => xe.LegalAct.Type);
            int pNum = 1;

            ILegalActJournalReadOnlySection last = null;

            foreach (var source in docs)
            {
                // "W załączniku nr 2 do obwieszczenia Ministra Finansów Nr 4 z dnia z dnia 14 lipca 2016 r "
                // W obwieszczeniu Ministra Finansów Nr 4 z dnia 14 lipca 2016 r w sprawie DFGFDS 

                var desc = string.Empty;

                // Attachment changes name the attachment number and the act's genitive form; other
                // changes use the act's element name in lower case.
                if (source.AttachmentChange)
                {
                    desc = "W załączniku nr " + source.AttachmentNumber + " do " + source.LegalAct.Type.GetAmendmentGenitiveName().ToLower() + " ";
                }
                else
                {
                    desc = "W " + source.LegalAct.Type.GetAmendmentElementName().ToLower() + " ";
                }

                // The number, the body's genitive and the date are each appended only when
                // present, and each is followed by a space.
                if (!string.IsNullOrEmpty(source.LegalAct.Number))
                {
                    desc += "Nr " + source.LegalAct.Number + " ";
                }

                if (source.LegislativeBody.IsNotNull())
                {
                    desc += source.LegislativeBody.Genetive + " ";
                }

                if (source.LegalAct.Date.HasValue)
                {
                    // A date equal to DateTime.MinValue counts as no date, matching the
                    // placeholder stored for missing dates in the working folder.
                    if (source.LegalAct.Date.Value != DateTime.MinValue)
                    {
                        desc += source.LegalAct.Date.Value.GetDateName("z ") + " ";
                    }
                }

                // The title is passed through RemoveLastChar(".") and trimmed before the fixed
                // closing phrase is added.
                desc += source.LegalAct.Title.RemoveLastChar(".").Trim() + " ";

                // jrs is null when the source has no mark, and then the else branch below is
                // taken.
                var jrs = source.SollalorMark.IsNotNull() ? source.SollalorMark.Journal : null;

                if (jrs.IsNotNull() && !jrs.IsEmpty)
                {
                    last = jrs;

                    // The journal section is joined through its string conversion, followed by the
                    // fixed closing phrase.
                    desc += jrs + ", wprowadza się następujące zmiany:";
                }
                else
                {
                    desc += ", wprowadza się następujące zmiany:";
                }

                legalActXmlFile.XmlDocument.Add(new XElement("paragraf",
                    new XAttribute("id", string.Empty.GenerateId()),
                    new XAttribute("nr", pNum),
                    new XText(desc),
                    new XElement("akapit",
                        new XAttribute("nr", "1"),
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XText('\xA0'.ToString())
                    ),
                    new XElement("tiret",
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XAttribute("nr", RedactionalUnit.Tiret.GetNumberFormat().Value),
                        new XElement("link",
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("typ", TypeAttribute.GetValue(LinkTypeValues.External)),
                            new XAttribute("cel", "ae://" + source.LegalAct.MarkId),
                            new XText("[Zakończenie nowelizacji aktu]")
                        )
                    )
                ));

                pNum++;
            }

            // The footnote texts, when present, are added after all paragraphs.
            if (xFootnotesTexts.IsNotNull())
            {
                legalActXmlFile.XmlDocument.Add(xFootnotesTexts);
            }
        }

        /// <summary>
        /// Appends, in order, a heading, one paragraph describing the amending act, one "Dotyczy"
        /// paragraph per source and a last paragraph with only the bold "Zakres zmian" label. The
        /// zipx parameter is not read.
        /// </summary>
        private void addLegalBasis(ILegalActXmlFile legalActXmlFile, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments, IZipxFileController aZipx)
        {
            legalActXmlFile.XmlDocument.Add(new XElement("srodtytul", new XText("Dokument techniczny zmieniający")));

            // Parts are added only when set. Example: type genitive, then " Nr 5" when the number
            // is "5", then the body's genitive, the date and the title, each preceded by a space.
            string desc = "Zmiana aktu prawnego wynikająca z ";
            desc += amendmentInfo.Type.GetAmendmentGenitiveName();

            if (amendmentInfo.Number.IsNotNullOrEmpty())
                desc += " Nr " + amendmentInfo.Number;
            if (amendmentInfo.LegislativeBody.IsNotNull() && amendmentInfo.LegislativeBody.Genetive.IsNotNullOrEmpty())
                desc += " " + amendmentInfo.LegislativeBody.Genetive;

            // Both DateTime.MinValue and 1 January 1900 count as no date and are left out.
            if (amendmentInfo.Date != DateTime.MinValue && amendmentInfo.Date != new DateTime(1900, 1, 1))
                desc += " " + amendmentInfo.Date.GetDateName("z dnia");
            if (amendmentInfo.Title.IsNotNullOrEmpty())
                desc += " " + amendmentInfo.Title;

            legalActXmlFile.XmlDocument.Add(new XElement("akapit", new XText(desc)));

            foreach (var source in sourceDocuments)
            {
                // The source description starts from the act type's category and adds the same
                // optional parts as above.
                desc = source.LegalAct.Type.GetCategory();

                if (source.LegalAct.Number.IsNotNullOrEmpty())
                    desc += " Nr " + source.LegalAct.Number;
                if (source.LegislativeBody.IsNotNull() && source.LegislativeBody.Genetive.IsNotNullOrEmpty())
                    desc += " " + source.LegislativeBody.Genetive;

                if (source.LegalAct.Date.IsNotNull() &&
                    (source.LegalAct.Date != DateTime.MinValue && source.LegalAct.Date != new DateTime(1900, 1, 1)))
                    desc += " " + source.LegalAct.Date.Value.GetDateName("z dnia");
                if (source.Title.IsNotNullOrEmpty())
                    desc += " " + source.LegalAct.Title;

                // The description is trimmed and given a closing period, after a bold "Dotyczy: "
                // label.
                legalActXmlFile.XmlDocument.Add(new XElement("akapit",
                                                             new XElement("wytluszczenie", new XText("Dotyczy: ")),
                                                             new XText(desc.Trim() + ".")));
            }

            legalActXmlFile.XmlDocument.Add(new XElement("akapit", new XElement("wytluszczenie", new XText("Zakres zmian: "))));

        }

        /// <summary>
        /// Copies element n into parent under its local name only, so its namespace is dropped.
        /// Attributes are copied, text goes through addLegalBasisTextNode and child elements are
        /// copied by recursion. The copy is kept only if it has attributes or child elements or is
        /// nl, podzial-strony or tab, so an element holding only text and no attributes is dropped,
        /// because HasElements ignores text nodes.
        /// </summary>
        private void addLegalBasisElement(XElement parent, XElement xml, XElement n)
        {
            var xr = new XElement(n.Name.LocalName);
            foreach (var xa in n.Attributes())
            {
                xr.Add(xa);
            }
            foreach (var xe in n.Nodes())
            {
                if (xe is XText)
                {
                    this.addLegalBasisTextNode(xr, xml, xe);
                }
                else if (xe is XElement)
                {
                    this.addLegalBasisElement(xr, xml, xe as XElement);
                }
            }

            if (xr.HasAttributes || xr.HasElements || xr.Name.LocalName == "nl" || xr.Name.LocalName == "podzial-strony" || xr.Name.LocalName == "tab")
            {
                parent.Add(xr);
            }
        }

        /// <summary>
        /// n is cast with as, so the caller must pass an XText. The text is trimmed, and a leading
        /// "Na podstawie" is removed with RemoveEx.
        /// </summary>
        private void addLegalBasisTextNode(XElement parent, XElement xml, XNode n)
        {
            var xt = n as XText;
            var tekst = xt.Value.Trim();

            if (tekst.StartsWith("Na podstawie"))
            {
                tekst = tekst.RemoveEx("Na podstawie");
            }

            // The closing formula is removed using the verb from the act type in the "metryka"
            // element of xml. For this, a Mark is filled from that element, which can be null if
            // xml has no such child.
            if (tekst.Contains(" się, co następuje:"))
            {
                var main = new Mark();
                main.SetLegalActMark(xml.Elements().Where(x => x.Name.LocalName == "metryka").FirstOrDefault());

                var czesc1 = main.FullTitle.Type.GetVerbName() + " się, co następuje:";

                tekst = tekst.RemoveEx(czesc1);
            }

            // Text that ends up empty adds no node.
            if (!string.IsNullOrEmpty(tekst))
            {
                parent.Add(new XText(tekst));
            }
        }


        /// <summary>
        /// Each przypis found in xLegalBasis replaces the shared container with a new
        /// tresc-przypisow only when at least one is present. Ids are matched without regard to
        /// case, through ToLower on both sides.
        /// </summary>
        private void copyFootnotes(IZipxFileController amendmentLapx, IZipxFileController sourceDocumentLapx, XElement xLegalBasis)
        {
            var footnotes = xLegalBasis.Descendants().Where(xe => xe.Name.LocalName == "przypis");
            if (footnotes.Count() > 0)
            {
                xFootnotesTexts = new XElement("tresc-przypisow",
                                               new XAttribute("id", string.Empty.GenerateId()));

                foreach (var footnote in footnotes)
                {
                    // The source configuration is loaded again on every loop pass. A przypis
                    // without an id attribute throws NullReferenceException here.
                    var sourceDocumentceCfgCore = this.ZipxConfigurationController.LoadZipxConf(sourceDocumentLapx);
                    var matchingFootnotes = sourceDocumentceCfgCore.Footnotes.Where(xe => xe.Id.ToLower() == footnote.Attribute("id").Value.ToLower());

                    if (matchingFootnotes.Count() > 0)
                    {
                        // For each matched footnote, the amendment configuration is reloaded, the
                        // first match is added to it and it is written back at once, so each write
                        // starts from the previously saved state.
                        var amendmentCfgCore = this.ZipxConfigurationController.LoadZipxConf(amendmentLapx);
                        var footnote1 = matchingFootnotes.First();

                        amendmentCfgCore.Footnotes.Add(footnote1.Id, footnote1.TabName, footnote1.Text);
                        // The text entry keeps the przypis's own nr and refers to the copied
                        // footnote's id.
                        xFootnotesTexts.Add(new XElement("tresc-przypisu",
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("nr", footnote.Attribute("nr").Value),
                            new XAttribute("ref", footnote1.Id),
                            new XText(footnote1.Text)
                            ));

                        amendmentCfgCore.AddToZipx(amendmentLapx, false);
                    }
                }
            }
        }

        /// <summary>
        /// Carries progress messages from OnProcess.
        /// </summary>
        public event EventHandler<EventArgs<string>> Process;

        /// <summary>
        /// Raised once per createAmendmentFile call, from its finally block.
        /// </summary>
        public event EventHandler ProcessEnd;

        /// <summary>
        /// Formats only when at least one argument is given, so a message with braces and no
        /// arguments passes unchanged. Example: "…'{0}'..." with a title "X" gives "…'X'...". With
        /// no subscriber, nothing is formatted.
        /// </summary>
        public void OnProcess(string message, params string[] args)
        {
            if (this.Process != null)
            {
                if (args != null && args.Length > 0)
                {
                    message = string.Format(message, args);
                }
                Process(this, new EventArgs<string>(message));
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnProcessEnd()
        {
            if (this.ProcessEnd != null)
            {
                ProcessEnd(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
