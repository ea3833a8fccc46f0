/*
 * Builds a new amendment draft package from an existing package that carries tracked changes, or
 * picks one through a wizard. ExecuteNewAmendment reads the source package's configuration and
 * tracking XML, then creates a temporary draft package with a composed title and a fresh
 * configuration linked to the amended act. It copies the source's content files into the draft and
 * stores the whole source package inside it. It then builds the amendment XML: the legal basis, an
 * opening paragraph, one point per tracked change (from addTrackingChanges) and a closing marker.
 * That XML is exported to a Word document, and both are saved into the draft.
 */
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.ZALNOLIO.Forms;
using VELVENEX.Export;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SuperiorityType = CommonShared.Enumerations.SuperiorityType;
using LegalActRelationType = CommonShared.Enumerations.LegalActRelationType;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    internal class TrackingChangesAmendmentController : IDisposable
    {
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// The message box controller is resolved first because the log and config controllers are
        /// read from it in a chain, so these assignments must stay in this order.
        /// </summary>
        public TrackingChangesAmendmentController()
        {
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
            ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
        }

        /// <summary>
        /// Hides the wait form and shows the wizard modally over the main form. Returns the chosen
        /// document's local path only when the dialog ends with OK and a document is set, otherwise
        /// null.
        /// </summary>
        public string Execute()
        {
            WaitForm.Hide();
            var form = FormExtensions.MainForm(null);

            using (var wizard = new TrackingChangesAmendmentLegalActWizardForm())
            {
                if (wizard.ShowDialog(form) == DialogResult.OK && wizard.Document.IsNotNull())
                {
                    return wizard.Document.LocalFilePath;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the path of a new temporary .zipx built from the package at fileName; the caller
        /// owns that file.
        /// </summary>
        public string ExecuteNewAmendment(string fileName)
        {
            // The name is a generated id in the configured temp directory; any file already at
            // that path is deleted so Create starts fresh.
            var path = Path.Combine(ConfigFileController.TempDirectory, string.Concat(string.Empty.GenerateId(), ".zipx"));
            if (path.FileExists())
            {
                path.FileDelete();
            }

            var amendmentConfiguration = ZipxConfigurationController.CreateZipxConf();

            XElement element = null;
            var fullTitle = string.Empty;
            using (var fileController = Solmeren.Zipx.ZipxFileController.Open(fileName))
            {
                // The source configuration and its tracking XML are read while the source package
                // is open. The tracking tree in element is used again after the package is closed.
                amendmentConfiguration.LoadConfigurationFromZipx(fileController);
                element = fileController.GetFileData(ZipxFiles.TRACKING_XML).ToXElement();
                var startType = (AmendmentTitleStartTextType)ConfigFileController.ConfigFile.EditorSettings.AmendmentTitleStartWith;
                // The title starts with text chosen from the act type and the configured start
                // style, then gains "Nr <number> ", the first body's genitive and the title with
                // its trailing period stripped. Each part is added only when present, e.g. number
                // 5 gives "...Nr 5 ..." and no number adds nothing.
                fullTitle = amendmentConfiguration.Mark.FullTitle.Type.GetElementName().GetEnumByElementName(CommonShared.Enumerations.LegalActType.LegalAct).GetAmendmentTitleStartText(startType);
                if (!string.IsNullOrEmpty(amendmentConfiguration.Mark.FullTitle.Numbers.Default.Number))
                {
                    fullTitle += "Nr " + amendmentConfiguration.Mark.FullTitle.Numbers.Default.Number + " ";
                }
                if (amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First.IsNotNull())
                {
                    fullTitle += amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First.Genetive.Trim() + " ";
                }
                if (!string.IsNullOrEmpty(amendmentConfiguration.Mark.FullTitle.Title))
                {
                    fullTitle += amendmentConfiguration.Mark.FullTitle.Title.RemoveLastChar(".");
                }
                // Creates the new package as a draft with the composed title. The first
                // legislative body may be missing, in which case its names are empty.
                ZipxFileController.Create(
                    new Mark(
                    amendmentConfiguration.Mark.FullTitle.Type,
                    LegalActStatus.Draft,
                     DateTime.Now,
                    string.Empty,
                    amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First?.Nominative ?? string.Empty,
                    amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First?.Genetive ?? string.Empty,
                    fullTitle, true),
                    path);
            }

            // The just-created package is reopened to fill in its configuration and content.
            using (var fileController = Solmeren.Zipx.ZipxFileController.Open(path))
            {
                var id = string.Empty.GenerateId();
                // The draft's full title copies the type and composed title, gets the first
                // legislative body when one exists, and gets an empty default number.
                var nes = new MarkFullTitle
                {
                    Type = amendmentConfiguration.Mark.FullTitle.Type,
                    Date = DateTime.Now,
                    Title = fullTitle,
                    Visible = true,
                    LegislativeBodies = new MarkLegislativeBodies(),
                    Numbers = new MarkNumbers()
                };
                if (amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First.IsNotNull())
                    nes.LegislativeBodies.Add(amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First.Nominative, amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First.Genetive);
                nes.Numbers.Add(MarkNumberType.Default, string.Empty);

                // Every part of the new configuration shares the one generated id. The draft keeps
                // the source act's Sollalor guid and id so it stays tied to the amended act.
                var m = ZipxConfigurationController.CreateZipxConf(
                    new Mark { Id = id, DocDate = DateTime.Now, DocType = LegalActDocumentType.Project, IsFrozen = false, IsSigned = false, Status = LegalActStatus.Draft, Source = LegalActSource.NotFromElearnings, MustByPublishedInJournal = true, LocalLaw = true, Binding = new MarkBinding { Rule = 14 }, FullTitle = nes, Collections = new MarkCollections(), Keywords = new MarkKeywords(), SollalorLegalActGuid = amendmentConfiguration.Mark.SollalorLegalActGuid, SollalorLegalActId = amendmentConfiguration.Mark.SollalorLegalActId },
                    new Settings { Id = id, UseSpellChecker = true, SpellCheckAsYouType = false, AllowAttachmentsParagraphs = true, AllowParagraphs = false, GenerateSimpleXmlInAttachments = false, AppendSignatureListToPdf = false, Logic = SettingsLogic.Velvenex },
                    new Footnotes { Id = id },
                    new Notes { Id = id },
                    ConfigFileController.ConfigFile.Formatting,
                    new ExternalRelations { Id = id },
                    new InternalRelations { Id = id },
                    new AmendmentWorkingFolder { Id = id });

                // Records the amended act as an external relation of type Change, with the new act
                // marked Slave, labelled by the source full title.
                m.ExternalRelations.Links.Add(Solmeren.Common.Enumerations.SuperiorityType.Slave, Solmeren.Common.Enumerations.LegalAct.LegalActRelationType.Change, amendmentConfiguration.Mark.SollalorLegalActId, amendmentConfiguration.Mark.FullTitle.ToString());

                // The working folder item describes the amended act. Its FileName is the source
                // Sollalor id plus ".zipx", which is the same name later used to store the source
                // package at the content path.
                var item = new AmendmentWorkingFolderItem
                {
                    LegalActId = amendmentConfiguration.Mark.SollalorLegalActId.ToInt(),
                    LegalActType = amendmentConfiguration.Mark.FullTitle.Type,
                    LegalActNumber = amendmentConfiguration.Mark.FullTitle.Numbers.Default.Number,
                    LegislativeBody = new AmendmentsLegislativeBody
                    {
                        Nominative = amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First?.Nominative,
                        Genetive = amendmentConfiguration.Mark.FullTitle.LegislativeBodies.First?.Genetive
                    },
                    LegalActDate = amendmentConfiguration.Mark.FullTitle.Date,
                    LegalActTitle = amendmentConfiguration.Mark.FullTitle.Title,
                    FileName = amendmentConfiguration.Mark.SollalorLegalActId + ".zipx",
                    IsDefault = true,
                    Id = amendmentConfiguration.Mark.SollalorLegalActGuid,
                };

                // A publication address is attached only when the source has a journal. The
                // journal name is looked up by enum description and falls back to Other when
                // FullName is empty.
                if (amendmentConfiguration.Mark.Journal.IsNotNull())
                {
                    var journal = amendmentConfiguration.Mark.Journal;
                    if (journal.IsNotNull())
                    {
                        item.PublicationAddress = new AmendmentsPublicationAddress
                        {
                            JournalType = OfficialJournalType.Other,
                            JournalName = !string.IsNullOrEmpty(journal.FullName) ? (OfficialJournal)typeof(OfficialJournal).GetEnumByDescriptionAttributeString(journal.FullName) : OfficialJournal.Other,
                            Number = journal.Number,
                            Position = journal.Position,
                            Year = journal.Year
                        };
                    }
                }

                m.WorkingFolder.Add(item);

                // The configuration is written into the draft before the source files are copied,
                // so the four named configuration files it produced are not replaced by the
                // source's.
                m.AddToZipx(fileController);

                // Lists the entries of both packages, leaving out blacklisted extensions.
                var blackList = AmendmentCommons.GetConfigurationJsonFileExtensionsBlackList();
                var sollalorList = ZipxZip.CreateListFromZip(fileName, blackList);
                var zl = ZipxZip.CreateListFromZip(path, blackList);
                var blackFileNames = new[] { "settings.json", "configuration.json", "mark.json", "integration.json" };

                // A source entry missing from the draft is always copied. One already present is
                // copied only when CompareDateTime of the draft entry's time against the source
                // entry's time is positive.
                foreach (var sollalorFile in sollalorList)
                {
                    if (blackFileNames.Contains(sollalorFile.FileName)) continue;

                    var fileName1 = sollalorFile.FileName;
                    var h = zl.Get(fileName1);
                    if (h.IsNotNull())
                    {
                        if (h.Time.CompareDateTime(sollalorFile.Time) > 0)
                        {
                            fileController.Copy(sollalorFile);
                        }
                    }
                    else
                    {
                        fileController.Copy(sollalorFile);
                    }
                }

                var contentFilePath = ZipxFiles.GetContentFilePath(amendmentConfiguration.Mark.SollalorLegalActId + ".zipx");
                // Stores the entire source package file inside the draft under the content path.
                fileController.Save(contentFilePath, fileName, false);

                // The draft's own "podstawa-prawna" element is removed and replaced by the first
                // one found in the source tracking XML. Because that element still has a parent,
                // Add inserts a copy.
                var xml = fileController.GetXml();
                var baseX = xml.GetChildElement("podstawa-prawna");
                if (baseX.IsNotNull())
                    baseX.Remove();
                var baseX1 = element.Descendants().Where(xe => xe.Name.LocalName == "podstawa-prawna");
                if (baseX1.Count() > 0)
                {
                    var xe = baseX1.First();
                    xml.Add(xe);

                    var przyp = xe.Descendants().Where(x => x.Name.LocalName == "przypis").Count();
                }
                // Builds the opening sentence, e.g. "W " + lowercased type element name + " Nr 5 "
                // + body genitive + " " + date with "z " + " " + title without its final period,
                // followed by the journal text when present and then the fixed closing phrase.
                var mt = amendmentConfiguration.Mark.FullTitle;
                var ss = "W ";
                var ss1 = ss + mt.Type.GetAmendmentElementName().ToLower() + " ";
                if (mt.Numbers.Default.IsNotNull() && !string.IsNullOrEmpty(mt.Numbers.Default.Number))
                {
                    ss1 += "Nr " + mt.Numbers.Default.Number + " ";
                }
                if (mt.LegislativeBodies.First.IsNotNull())
                {
                    ss1 += mt.LegislativeBodies.First.Genetive + " ";
                }
                if (mt.Date != DateTime.MinValue)
                {
                    ss1 += mt.Date.GetDateName("z ") + " ";
                }
                ss1 += mt.Title.RemoveLastChar(".").Trim() + " ";
                if (amendmentConfiguration.Mark.Journal.IsNotNull())
                {
                    ss1 += amendmentConfiguration.Mark.Journal + ", wprowadza się następujące zmiany:";
                }
                else
                {
                    ss1 += ", wprowadza się następujące zmiany:";
                }
                // The sentence goes into paragraph number 1, ahead of the change points.
                xml.Add(
                    new XElement(
                        "paragraf",
                        new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
                        new XAttribute("nr", "1"),
                        new XText(ss1)
                        )
                    );

                // Appends one numbered point per tracked change after the opening paragraph.
                this.addTrackingChanges(amendmentConfiguration.Mark.SollalorLegalActGuid, element, xml);

                // A paragraph holding a single no-break space follows the points, so the element
                // is not empty.
                xml.Add(new XElement(
                        "akapit",
                        new XAttribute("nr", "1"),
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XText(UnicodeCharacters.NoBreakingSpace.ToString()))
                        );



                xml.Add(
                    new XElement("tiret",
            new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
            new XAttribute("nr", RedactionalUnitExtensions.GetNumberFormat(RedactionalUnit.AmendmentDashMark).Value),
            new XElement("link",
                        new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
                        new XAttribute("typ", TypeAttribute.GetValue(LinkTypeValues.AmendmentEnd)),
                        new XAttribute("cel", "ae://" + amendmentConfiguration.Mark.SollalorLegalActGuid),
                        new XText("[Zakończenie nowelizacji aktu]")
                        )
                        ));

                // The XML is exported to LegalAct.docx in the settings' temporary directory first,
                // and that file is then saved as the main edit document, so the export must finish
                // before the save.
                using (var controller = new ControllerLegislator(true))
                {
                    controller.ExportToWordML(ExportSaveFormat.DocumentAmendment, xml, m.Settings.TemporaryDirectory, m, Path.Combine(m.Settings.TemporaryDirectory, "LegalAct.docx"), true, true, false, Solmeren.ProjectsCommon.Sute.SuteViewType.Tracking, null);

                    fileController.Save(ZipxFiles.MAIN_EDIT, Path.Combine(m.Settings.TemporaryDirectory, "LegalAct.docx"));

                    fileController.Save(ZipxFiles.XML, xml);
                }



                // Persists all pending changes before the package is closed and its path returned.
                fileController.SaveAll();
            }


            return path;
        }
        /// <summary>
        /// Turns each element in sourceXml that has an "id-zrodlowy" attribute into a "punkt"
        /// appended to xml. Points are numbered 1, 2, 3… in document order, and each point's id
        /// reuses the source id.
        /// </summary>
        private void addTrackingChanges(string guid, XElement sourceXml, XElement xml)
        {
            var elements = sourceXml.DescendantsAndSelf().Where(xe => xe.Attribute("id-zrodlowy").IsNotNull());

            var i = 1;
            foreach (var element in elements)
            {
                var p = new XElement("punkt",
                    new XAttribute("id", element.Attribute("id-zrodlowy").Value()),
                    new XAttribute("nr", i.ToString())
                    );
                var mode = element.Attribute("typ-zmiany").Value();
                // The point's text is the element's ancestor path as built for this mode.
                var ancestorstPath = AmendmentCommons.GetAncestorPathText(element, mode);
                p.Add(new XText(ancestorstPath));

                var pref = string.Empty;
                switch (mode)
                {
                    case "dodaj":
                        pref += "aa://" + guid + "." + element.Attribute("id-zrodlowy").Value();
                        break;
                    case "uchyl":
                        pref += "ar://" + guid + "." + element.Attribute("id-zrodlowy").Value();
                        break;
                    case "zmien":
                        pref += "ac://" + guid + "." + element.Attribute("id-zrodlowy").Value();
                        break;

                }

                p.Add(new XElement(
                    "link",
                    new XAttribute("id", StringExtensions.GenerateId(string.Empty)),
                    new XAttribute("cel", pref),
                        new XAttribute("typ", mode),
                    new XText("[Znacznik nowelizacyjny]")
                        )
                    );

                // Only added or changed elements get a quotation, while repealed ones carry just
                // the path and link. Deleted text is dropped and added-text wrappers are
                // unwrapped, keeping their content in place. This edits the tracking tree itself
                // before it is quoted.
                if (mode == "dodaj" || mode == "zmien")
                {
                    var x = new XElement("cytowanie", new XAttribute("id", StringExtensions.GenerateId(string.Empty)));

                    element.Descendants().Where(xe => xe.Name.LocalName == "tekst-skreslony").Remove();
                    var xml1 = element.Descendants().Where(xe => xe.Name.LocalName == "tekst-dodany");
                    foreach (var xelement in xml1.ToArray())
                    {
                        var nodes = xelement.Nodes().ToArray();
                        xelement.RemoveNodes();
                        xelement.AddBeforeSelf(nodes);
                        xelement.Remove();
                    }
                    // The element still sits in sourceXml, so adding it puts a copy into the
                    // quotation.
                    x.Add(element);
                    p.Add(x);
                }

                xml.Add(p);
                i++;
            }
        }

        public void Dispose()
        {

        }
    }
}
