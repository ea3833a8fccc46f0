/*
 * Loads, builds and saves the property parts of a zipx package: mark, settings, external and
 * internal relations, formatting options, footnotes, notes, amendment working folder, comments,
 * unit annotations and unit tracking changes. Loading reads each part's bytes by its ZipxFiles
 * key, parses them to an XElement and passes that to the part's LoadXml. For several parts, a
 * missing file is replaced by an empty instance or by defaults from ConfigFile. Saving works the
 * other way: AddToZipx picks a branch from the runtime type of the object it is given and appends
 * that part's XML under its key. The parts share the document id, and fallback instances copy it
 * from Mark, so Mark is loaded or assigned before them.
 */
using System;

using SOLMEREN_Logic = Solmeren.Common.Enumerations.LegalAct;

using SOLMEREN_Common = Solmeren.Common;
using SOLMEREN_Zipx = Solmeren.Zipx;

using System.Linq;

using System.Xml.Linq;

using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Enumerations;

using System.IO;
using Solmeren.Common.Xml;


namespace Solmeren.Zipx.Package.Properties
{
    /// <summary>
    /// Each part property may be null on its own. The save path skips null parts, except Comments
    /// and UnitAnnotations, which it creates when it reaches their branches.
    /// </summary>
    public sealed class ZipxConfiguration: IZipxConfiguration
    {
        public Mark Mark { get; set; }
        public Settings Settings { get; set; }
        public ExternalRelations ExternalRelations { get; set; }
        public InternalRelations InternalRelations { get; set; }
        public DocumentOptionsData DocumentOptions { get; set; }
        public Footnotes Footnotes { get; set; }
        public Notes Descriptions { get; set; }
        public AmendmentWorkingFolder WorkingFolder { get; set; }
        public Comments Comments { get; set; }
        public UnitAnnotations UnitAnnotations { get; set; }
        // Word paragraph layout the export (VELVENEX.Export) applies; nothing in the package sets it yet.
        public WordFormatting.Formatting WordFormatting { get; set; }

        /// <summary>
        /// Backing field for the lazily created tracking-changes part. The instance is given this
        /// configuration when it is built.
        /// </summary>
        private UnitTrackingChanges unitTrackingChanges;
        /// <summary>
        /// The first read creates the instance, so this property never returns null. Because of
        /// this, AddToZipx always has an instance to test, and LoadFromZipx loads into it instead
        /// of replacing it.
        /// </summary>
        public UnitTrackingChanges UnitTrackingChanges { get { return unitTrackingChanges ?? (unitTrackingChanges = new UnitTrackingChanges(this)); } }


        /// <summary>
        /// Leaves every part null. Callers then fill it with LoadFromZipx, LoadDefaultSettings or
        /// the property setters.
        /// </summary>
        public ZipxConfiguration() { }

        /// <summary>
        /// Builds the configuration from parts that are already parsed, where a null argument means
        /// the part is absent. Mark is handled first because the fallback Footnotes, Notes and
        /// working folder take Mark.Id. Comments, UnitAnnotations and DocumentOptions are not
        /// parameters here, so they stay null until set later.
        /// </summary>
        public ZipxConfiguration(XElement mark, XElement settings, XElement externalRelations, XElement footNotes, XElement internalRelations, 
                                 XElement descriptions, XElement workingFolder)
        {
            if (mark != null)
            {
                Mark = new Mark();
                Mark.LoadXml(mark);
            }
            if (settings != null)
            {
                Settings = new Settings();
                Settings.LoadXml(settings);
            }
            if (externalRelations != null)
            {
                ExternalRelations = new ExternalRelations();
                ExternalRelations.LoadXml(externalRelations);
            }
            if (internalRelations != null)
            {
                InternalRelations = new InternalRelations();
                InternalRelations.LoadXml(internalRelations);
            }
            if (footNotes != null)
            {
                // Footnotes is built through its XElement constructor, unlike the other parts,
                // which use a parameterless constructor followed by LoadXml.
                Footnotes = new Footnotes(footNotes);
            }
            else if (Footnotes == null)
            {
                // Inside a constructor Footnotes is still null, so this fallback runs whenever no
                // footnotes element is passed. It takes the mark's id only if a mark element was
                // supplied.
                Footnotes = new Footnotes();
                if (Mark != null)
                {
                    Footnotes.Id = Mark.Id;
                }
            }

            if (descriptions != null)
            {
                Descriptions = new Notes();
                Descriptions.LoadXml(descriptions);
            }
            else
            {
                // With no descriptions element, an empty Notes part is made that shares the id
                // read from Mark.
                Descriptions = new Notes
                {
                    Id = Mark.Id,
                };
            }

            if (workingFolder != null)
            {
                WorkingFolder = new AmendmentWorkingFolder();
                WorkingFolder.LoadXml(workingFolder);            
            }
            else
            {
                // With no working-folder element, an empty folder is made that carries the id read
                // from Mark.
                WorkingFolder = new AmendmentWorkingFolder
                {
                    Id = Mark.Id
                };
            }
        }

        /// <summary>
        /// Implements the interface by loading into this same instance, which is returned typed as
        /// IZipxConfiguration.
        /// </summary>
        public IZipxConfiguration LoadConfigurationFromZipx(IZipxFile zipx)
        {
            return LoadFromZipx(zipx);
        }

        /// <summary>
        /// Path overload of the interface load. It opens the package through LoadFromZipx(string).
        /// </summary>
        public IZipxConfiguration LoadConfigurationFromZipx(string fileName)
        {
            return LoadFromZipx(fileName);
        }

        /// <summary>
        /// Stamps one id on every part that carries one. A null or empty id is ignored completely,
        /// and null parts are skipped rather than created. DocumentOptions and UnitTrackingChanges
        /// are not touched.
        /// </summary>
        public void SetId(string id)
        {
            if (id.IsNotNullOrEmpty())
            {
                if(Descriptions.IsNotNull())
                {
                    Descriptions.Id = id;
                }
                if(ExternalRelations.IsNotNull())
                {
                    ExternalRelations.Id = id;
                }
                if(Footnotes.IsNotNull())
                {
                    Footnotes.Id = id;
                }
                if(InternalRelations.IsNotNull())
                {
                    InternalRelations.Id = id;
                }
                if(Mark.IsNotNull())
                {
                    Mark.Id = id;
                }
                if(Settings.IsNotNull())
                {
                    Settings.Id = id;
                }
                if(WorkingFolder.IsNotNull())
                {
                    WorkingFolder.Id = id;
                }
                if(Comments.IsNotNull())
                {
                    Comments.Id = id;
                }
                if(UnitAnnotations.IsNotNull())
                {
                    UnitAnnotations.Id = id;
                }
            }
        }

        /// <summary>
        /// Does nothing when the path is empty or the file does not exist, and throws no error for
        /// it. Otherwise it opens the package, writes every part, and disposes the package when the
        /// using block ends.
        /// </summary>
        public void AddToZipx(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                using (IZipxFile zipx = Solmeren.Zipx.ZipxController.Open(fileName, false, false))
                {
                    AddToZipx(zipx);
                }
            }

        }

        /// <summary>
        /// Writes the parts in a fixed order through the type-dispatching overload. A null property
        /// fails every `is` test there, so nothing is written for it. Reading UnitTrackingChanges
        /// creates it, so its branch is always reached.
        /// </summary>
        public void AddToZipx(IZipxFile zipx)
        {
            AddToZipx(zipx, Mark);
            AddToZipx(zipx, Settings);
            AddToZipx(zipx, ExternalRelations);
            AddToZipx(zipx, DocumentOptions);
            AddToZipx(zipx, Footnotes);
            AddToZipx(zipx, InternalRelations);
            AddToZipx(zipx, Descriptions);
            AddToZipx(zipx, WorkingFolder);
            AddToZipx(zipx, Comments);
            AddToZipx(zipx, UnitAnnotations);
            AddToZipx(zipx, UnitTrackingChanges);
        }

        /// <summary>
        /// Same as writing all parts, but with overrideFile true it also calls SaveProperties on
        /// the package after appending.
        /// </summary>
        public void AddToZipx(IZipxFile zipx, bool overrideFile)
        {
            AddToZipx(zipx);
            if (overrideFile)
            {
                zipx.SaveProperties();
            }
        }

        /// <summary>
        /// Writes a single part to the package at the path, but only when that file exists. The
        /// package is disposed afterwards.
        /// </summary>
        public void AddToZipx(string fileName, object zipxConfigurationObject)
        {       
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                using (IZipxFile zipx = Solmeren.Zipx.ZipxController.Open(fileName, false, false))
                {
                    AddToZipx(zipx, zipxConfigurationObject);
                }
            }
        }

        /// <summary>
        /// The argument only chooses the branch by its runtime type. What gets written is always
        /// this configuration's own property. For example, passing any Settings instance writes
        /// this.Settings, not the argument.
        /// </summary>
        public void AddToZipx(IZipxFile zipx, object zipxConfigurationObject)
        {       
            if(zipxConfigurationObject is Mark)
            {
                if (Mark.IsNotNull())
                {
                    // Every save of Mark adds a modification entry. An empty list gets its first
                    // entry flagged true, and a non-empty list gets an entry flagged false. For
                    // example, a new mark saved twice holds (true, …) then (false, …). If
                    // Modifications is null, no entry is added, but the mark is still written.
                    if (Mark.Modifications.IsNotNull() && Mark.Modifications.Count() > 0)
                    {
                        Mark.Modifications.Add(false, DateTime.Now, Environment.UserName);
                    }
                    else if (Mark.Modifications.IsNotNull() && Mark.Modifications.Count() == 0)
                    {
                        Mark.Modifications.Add(true, DateTime.Now, Environment.UserName);
                    }
                  
                    zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.MARK, Mark.GetXml());
                }
            }
            else if (zipxConfigurationObject is Settings)
            {
                if (Settings.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.SETTINGS, Settings.GetXml()); }
            }
            else if (zipxConfigurationObject is ExternalRelations)
            {
                if (ExternalRelations.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.EXTERNAL, ExternalRelations.GetXml()); }
            }
            else if (zipxConfigurationObject is DocumentOptionsData)
            {
                // Formatting options are written with SaveAsNode under the FORMATTING key,
                // matching LoadNode on the read side.
                if (DocumentOptions.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.FORMATTING, DocumentOptions.SaveAsNode()); }
            }
            else if (zipxConfigurationObject is Footnotes)
            {
                if (Footnotes.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.FOOTNOTES, Footnotes.GetXml()); }
            }
            else if (zipxConfigurationObject is InternalRelations)
            {
                if (InternalRelations.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.INTERNAL, InternalRelations.GetXml()); }
            }
            else if (zipxConfigurationObject is Notes)
            {
                if (Descriptions.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.NOTES, Descriptions.GetXml()); }
            }
            else if (zipxConfigurationObject is AmendmentWorkingFolder)
            {
                if (WorkingFolder.IsNotNull()) { zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.AMENDMENTS, WorkingFolder.GetXml()); }
            }
            else if (zipxConfigurationObject is Comments)
            {
                // Comments are created on demand with the mark's id, so this branch always writes
                // a comments file, empty or not.
                if (Comments.IsNull())
                { 
                    Comments = new Comments
                    {
                        Id = Mark.Id
                    };
                }
                zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.COMMENTS, Comments.GetXml());            
            }
            else if (zipxConfigurationObject is UnitAnnotations)
            {
                if (UnitAnnotations.IsNull())
                { 
                    // Unit annotations are created on demand in the same way, with the mark's id,
                    // so an annotations file is always written here.
                    UnitAnnotations = new UnitAnnotations
                    {
                        Id = Mark.Id
                    };
                }
                zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.UNIT_ANNOTATION, UnitAnnotations.GetXml());
            }
            else if (zipxConfigurationObject is UnitTrackingChanges)
            {
                // Written once the document is in tracking-changes mode or has recorded changes.
                if (UnitTrackingChanges.TrackingChangesMode || UnitTrackingChanges.Any() || UnitTrackingChanges.UsersChanges.Count > 0)
                {
                    zipx.AppendFile(global::Solmeren.Zipx.ZipxFiles.UNIT_TRACKING_CHANGES, UnitTrackingChanges.GetXml());
                }
            }
        }
 
        /// <summary>
        /// Opens the package by path with no existence check and loads every part. It disposes the
        /// package and returns this so the call can be chained.
        /// </summary>
        public ZipxConfiguration LoadFromZipx(string zipxFilePath)
        {
            using (IZipxFile zipx = Solmeren.Zipx.ZipxController.Open(zipxFilePath, false, false))
            {
                LoadFromZipx(zipx);
            }
            return this;
        }

        /// <summary>
        /// Parts are read in this order because the Settings and UnitAnnotations fallbacks below
        /// read Mark.Id.
        /// </summary>
        public ZipxConfiguration LoadFromZipx(IZipxFile zipx)
        {
            byte[] buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.MARK);            
            // Mark is replaced only when its file exists and holds at least one byte. Otherwise
            // Mark keeps whatever value it had before the load.
            if (buffer != null && buffer.Length > 0)
            {
                XElement mark = buffer.ToXElement();
                Mark = new Mark();
                Mark.LoadXml(mark);
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.SETTINGS);
            // Settings also needs a non-empty buffer. Without one, the settings are rebuilt from
            // the editor settings in the configuration file and take the mark's id.
            if (buffer != null && buffer.Length > 0)
            {
                XElement settings = buffer.ToXElement();
                Settings = new Settings();
                Settings.LoadXml(settings);            
            }
            else
            {
                EditorSettingsData settingsData = ConfigFile.GetEditorSettingsData();
                Settings = new Settings();
                Settings.Id = Mark.Id;
                // The numeric logic value from the configuration file is cast directly to the
                // SettingsLogic enum.
                Settings.Logic = (SettingsLogic)settingsData.Logic;
                Settings.SpellCheckAsYouType = settingsData.SpellCheckAsYouType;
                Settings.UseSpellChecker = settingsData.UseSpellChecker;
                Settings.AllowParagraphs = settingsData.AllowParagraphs;
                Settings.AllowAttachmentsParagraphs = settingsData.AllowAttachmentsParagraphs;
                Settings.GenerateSimpleXmlInAttachments = settingsData.GenerateSimpleXmlInAttachments;
                Settings.UseLegalBasisFinder = settingsData.UseLegalBasisFinder;
                Settings.AppendSignatureListToPdf = settingsData.AppendSignatureListToPdf;
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.EXTERNAL);
            // From here on, only a null buffer counts as missing; an empty byte array is still
            // parsed. A missing external-relations file gives an empty part with no id.
            if (buffer != null)
            {
                XElement externalRelations = buffer.ToXElement();
                ExternalRelations = new ExternalRelations();
                ExternalRelations.LoadXml(externalRelations);
            }
            else
            {
                ExternalRelations = new ExternalRelations();
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.INTERNAL);
            // A missing internal-relations file likewise gives an empty part. This means
            // InternalRelations is never null after a load.
            if (buffer != null)
            {
                XElement internalRelations = buffer.ToXElement();
                InternalRelations = new InternalRelations();
                InternalRelations.LoadXml(internalRelations);
            }
            else
            {
                InternalRelations = new InternalRelations();
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.FORMATTING);
            // Without a formatting file, document options come from the configuration file instead
            // of an empty instance.
            if (buffer != null)
            {
                DocumentOptions = new DocumentOptionsData();
                XElement documentOptions = buffer.ToXElement();
                DocumentOptions.LoadNode(documentOptions);
            }
            else
            {
                DocumentOptions = ConfigFile.GetDocumentOptionsData();
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.FOOTNOTES);
            // A missing footnotes file gives an empty part with no id.
            if (buffer != null)
            {
                Footnotes = new Footnotes();
                XElement footnotes = buffer.ToXElement();
                Footnotes.LoadXml(footnotes);
            }
            else
            {
                Footnotes = new Footnotes();
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.NOTES);
            // A missing notes file gives an empty Descriptions part with no id.
            if (buffer != null)
            {
                Descriptions = new Notes();
                XElement notes = buffer.ToXElement();
                Descriptions.LoadXml(notes);
            }
            else
            {
                Descriptions = new Notes();
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.AMENDMENTS);
            // There is no fallback for the working folder. When its file is absent, the property
            // keeps its previous value, which is null on a fresh instance.
            if (buffer != null)
            {
                WorkingFolder = new AmendmentWorkingFolder();
                XElement amendment = buffer.ToXElement();
                WorkingFolder.LoadXml(amendment);
            }


            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.COMMENTS);
            // Comments have no fallback here either. When absent they stay as they were, and
            // CreateComments or AddToZipx can create them later.
            if (buffer.IsNotNull())
            { 
                Comments = new Comments();
                XElement comments = buffer.ToXElement();
                Comments.LoadXml(comments);
            
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.UNIT_TRACKING_CHANGES);
            if (buffer.IsNotNull())
            {
                // Tracking changes are loaded into the lazily created instance, so any references
                // already held to it see the loaded data.
                UnitTrackingChanges.LoadXml(buffer.ToXElement());
            }

            buffer = zipx.GetFile(global::Solmeren.Zipx.ZipxFiles.UNIT_ANNOTATION);
            // A missing annotations file gives a new part that carries the mark's id.
            if(buffer.IsNotNull())
            { 
                UnitAnnotations = new UnitAnnotations();
                XElement unitAnnotations = buffer.ToXElement();
                UnitAnnotations.LoadXml(unitAnnotations);           
            }
            else
            {
                UnitAnnotations = new UnitAnnotations
                {
                    Id = Mark.Id
                };            
            }

            return this;
        }

        /// <summary>
        /// Copies each part from a freshly generated default configuration onto this instance.
        /// UnitTrackingChanges is not among them, so it keeps its current instance.
        /// </summary>
        public IZipxConfiguration LoadDefaultSettings()
        {
            ZipxConfiguration configuration = GetDefaultSettings();
            Descriptions = configuration.Descriptions;
            DocumentOptions = configuration.DocumentOptions;
            ExternalRelations = configuration.ExternalRelations;
            Footnotes = configuration.Footnotes;
            InternalRelations = configuration.InternalRelations;
            Mark = configuration.Mark;
            Settings = configuration.Settings;
            WorkingFolder = configuration.WorkingFolder;
            Comments = configuration.Comments;
            UnitAnnotations = configuration.UnitAnnotations;


            return this;
        }

        /// <summary>
        /// Returns the existing Comments or creates one with the mark's id. Repeated calls return
        /// the same instance.
        /// </summary>
        public Comments CreateComments()
        {
            if(Comments.IsNull())
            { 
                Comments = new Comments
                { 
                    Id = Mark.Id
                };
            }
            return Comments;
        }

        /// <summary>
        /// Builds the configuration for a new document from the editor configuration file. Every
        /// part shares one newly generated id.
        /// </summary>
        public static ZipxConfiguration GetDefaultSettings()
        {
            // This one id is assigned to every part below, so all the files of a new package
            // match.
            string id = string.Empty.GenerateId();


            EditorSettingsData settingsData = ConfigFile.GetEditorSettingsData();
            // The issuing body is taken from the configured default, or else the first one
            // defined. If neither exists, an exception is thrown, because the mark's title lists
            // that body.
            LegislativeBodyData legislative = ConfigFile.GetLegislativeBodyDataDefault();

            if (legislative == null)
            {
                legislative = ConfigFile.GetLegislativeBodyDataFirst();
            }

            if (legislative == null)
            {
                throw new Exception("Nie zdefiniowano żadnego organu wydającego!");
            }
            
            // The document date is DateTime.MinValue when the configuration asks for empty dates,
            // and otherwise the current time. The mark starts with one modification flagged true,
            // so its first save adds an entry flagged false. The numbers list starts with a single
            // entry holding an empty string.
            ZipxConfiguration configuration = new ZipxConfiguration
            {
                Settings = new Settings
                {
                    Id = id,
                    Logic = (SettingsLogic)settingsData.Logic,
                    SpellCheckAsYouType = settingsData.SpellCheckAsYouType,
                    UseSpellChecker = settingsData.UseSpellChecker,
                    AllowParagraphs = settingsData.AllowParagraphs,
                    AllowAttachmentsParagraphs = settingsData.AllowAttachmentsParagraphs,
                    GenerateSimpleXmlInAttachments = settingsData.GenerateSimpleXmlInAttachments,
                    AppendSignatureListToPdf = settingsData.AppendSignatureListToPdf,
                },
                Mark = new Mark
                {
                    Id = id,
                    DocDate = DateTime.Now,
                    DocType = SOLMEREN_Logic.LegalActDocumentType.Unspecified,
                    Status = LegalActStatus.Final,
                    IsFrozen = false,
                    IsSigned = false,
                    LocalLaw = true,
                    Source = LegalActSource.Kancelaria,
                    FullTitle = new MarkFullTitle
                    {
                        Visible = true,
                        Date = settingsData.CreateDocumentsWithEmptyDate ? DateTime.MinValue : DateTime.Now,
                        Title = "w sprawie ",
                        Type = SOLMEREN_Logic.LegalActType.ustawa,
                        Numbers = new MarkNumbers()
                                .Add(MarkNumberType.NA_PRAWIE, string.Empty),
                        LegislativeBodies = new MarkLegislativeBodies()
                                .Add(legislative.NameNominative, legislative.NameGenitive)

                    },
                    Modifications = new MarkModifications()
                            .Add(true, DateTime.Now, Environment.UserName)

                    
                },
                ExternalRelations = new ExternalRelations { Id = id },
                InternalRelations = new InternalRelations { Id = id },   
                DocumentOptions = ConfigFile.GetDocumentOptionsData(),
                Footnotes = new Footnotes { Id = id },
                Descriptions = new Notes { Id = id },
                WorkingFolder = new AmendmentWorkingFolder { Id = id },
                Comments = new Comments{ Id = id },
                UnitAnnotations = new UnitAnnotations { Id = id }
            };
            // The caller gets a fully populated configuration, except for UnitTrackingChanges,
            // which is created on first access.
            return configuration;
        }

        /// <summary>
        /// Adds one attachment relation to an existing package and writes the configuration back.
        /// It does nothing when the file does not exist.
        /// </summary>
        public static void AppendInternalRelation(string zipxFilePath, string attachmentName, string attachmentNumber, bool isIsland, bool isBinary)
        {
            if (zipxFilePath.FileExists())
            {
                using (IZipxFile zipx = ZipxController.Open(zipxFilePath, false, false))
                {                    
                    ZipxConfiguration z = new ZipxConfiguration();
                    z.LoadFromZipx(zipx);
                    // LoadFromZipx always leaves InternalRelations set, either loaded or empty, so
                    // this branch runs whenever the file opened.
                    if (z.InternalRelations.IsNotNull())
                    {
                        // The relation type gives isBinary priority over isIsland. Both true gives
                        // AttachmentBinary, only isIsland gives AttachmentDescriptive, and neither
                        // gives Attachment.
                        z.InternalRelations.Add(new InternalRelation
                        {
                            AllowReplaceHeaderWhenMarkChanged = false,
                            AmendmentNumber = string.Empty,
                            BinaryAttachmentName = string.Empty,
                            DrawBinaryHeader = false,
                            DrawBinaryTitle = false,
                            FileName = attachmentName,
                            GenerateSimpleXml = false,
                            Id = string.Empty,
                            IsConsolidation = false,
                            IsFormatted = false,
                            IsJustificationBinary = false,
                            Number = attachmentNumber,
                            RelationType = isBinary  ? InternalRelationType.AttachmentBinary :
                                           isIsland  ? InternalRelationType.AttachmentDescriptive : InternalRelationType.Attachment,
                            Title = string.Empty,
                            Type = SOLMEREN_Common.Enumerations.SuperiorityType.Unspecified
                        });
                        // Every part is written again, not just the relations. The mark therefore
                        // gains another modification entry, and SaveProperties is not called here.
                        z.AddToZipx(zipx);
                    }
                    
                }
            }

        }
    }

}
