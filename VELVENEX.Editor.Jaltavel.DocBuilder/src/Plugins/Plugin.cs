/*
 * Exposes the Jaltavel DOCX builder to the editor host. It reports name, id, version and
 * description from assembly attributes, hands out a reused options control, and turns the current
 * legal act package into a DOCX. Both export paths first check whether a signed package already
 * holds a stored DOCX; otherwise they fully save the document and build a fresh one from its
 * akt.xml through createDocument. When the document is locked or signed and the configuration
 * enables the plugin, a fresh DOCX is built in the temp Legislator folder, appended into the
 * package and then deleted from disk. Configuration comes from OptionsSingletonController's cached
 * copy.
 */
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.Actions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.PluginOptions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins
{
    public class Plugin : IPluginLegislator, IPluginLegislatorEvents, IPluginLegislatorCustomBehavior
    {
        public string MoreInfoUrl => PluginURL;

        public const string PluginURL = @"https://www.vendor.example/legislator-gov";
        private PluginOptionsContainerControl m_OptionsControl;

        /// <summary>
        /// The constructor sets this field, so it holds the most recently constructed instance.
        /// ThisPlugin returns it and is null until a Plugin has been created.
        /// </summary>
        private static Plugin m_ThisPlugin;
        /// <summary>
        /// This is the entry name of the DOCX inside the package and the file name of every copy
        /// written to disk, so a reused signed copy and a freshly built one share one name.
        /// </summary>
        private const string CONST_JALTAVEL_DOCUMENT_FILE_NAME = "Akt_JALTAVEL.docx";

        internal static Plugin ThisPlugin
        {
            get
            {
                return m_ThisPlugin;
            }
        }

        /// <summary>
        /// Each read calls CreatePluginController again instead of keeping the result, so the
        /// methods below make several such calls during one export.
        /// </summary>
        public static IController ControllerInstance
        {
            get
            {
                return LegislatorController.CreatePluginController();
            }
        }

        public Plugin()
        {
            m_ThisPlugin = this;
        }

        public UserControl GetAboutBoxControl()
        {
            return null;
        }

        /// <summary>
        /// A disposed control cannot be shown again, so the cached one is dropped once the host has
        /// disposed it and a new one is created; otherwise the same instance is handed back.
        /// </summary>
        public UserControl GetPluginOptionsControl()
        {
            if (m_OptionsControl != null && m_OptionsControl.IsDisposed)
            {
                m_OptionsControl = null;
            }
            if (m_OptionsControl.IsNull())
            {
                m_OptionsControl = new PluginOptionsContainerControl();
            }
            return m_OptionsControl;
        }

        public UserControl GetPluginRegistrationControl()
        {
            return null;
        }

        public bool IsRegister => false;

        public string PluginDescription
        {
            get
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                object[] customAttributes = executingAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (customAttributes.Length > 0)
                {
                    var retVal = ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
                    // Finding the referenced Aspose.Words assembly only adds detail, so any
                    // exception while scanning references is swallowed and the plain description
                    // is still returned.
                    try
                    {
                        AssemblyName[] referencedAssemblies = executingAssembly.GetReferencedAssemblies();
                        if (referencedAssemblies.IsNotNull())
                        {
                            foreach (var item in referencedAssemblies)
                            {
                                // ToLower makes the match case-insensitive, and the scan stops at
                                // the first reference whose name contains aspose.words, appending
                                // its name and version to the description.
                                if (item.Name.ToLower().Contains("aspose.words"))
                                {
                                    retVal += " Zgodność z " + item.Name + " " + item.Version.ToString();
                                    break;
                                }
                            }
                        }
                    }
                    catch { }

                    return retVal;
                }
                return string.Empty;
            }
        }
        public Bitmap PluginIcon
        {
            get
            {
                return Resources.rcllogo32;
            }
        }

        public string PluginId
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (customAttributes.Length > 0)
                {
                    return ((GuidAttribute)customAttributes[0]).Value;
                }
                return string.Empty;
            }
        }

        public string PluginManufacturer
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (customAttributes.Length > 0)
                {
                    return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
                }
                return string.Empty;
            }
        }

        public string PluginName
        {
            get
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (customAttributes.Length > 0)
                {
                    return ((AssemblyTitleAttribute)customAttributes[0]).Title;
                }
                return string.Empty;
            }
        }

        public Version PluginVersion => Assembly.GetExecutingAssembly().GetName().Version;

        public bool RegistrationRequired => false;


        public bool UsePlugin
        {
            get
            {
                // This reads the cached configuration, so a change on disk shows up only after
                // OptionsSingletonController.Refresh.
                return OptionsSingletonController.GetConfiguration().UsePlugin;
            }
        }

        public bool AlwaysFullSaveDocument => false;

        public void BeforeDocumentOpen(string filePath, params object[] args)
        {

        }

        public void DocumentHasBeenSaved(string filePath)
        {

        }

        /// <summary>
        /// Locking and signing do the same work: when the plugin is enabled, the package at
        /// filePath gets a newly built DOCX entry.
        /// </summary>
        public void DocumentWasLocked(string filePath)
        {
            if (OptionsSingletonController.GetConfiguration().UsePlugin)
            {
                addJaltavelDocToZipx(filePath);
            }
        }

        public void DocumentWasSign(string filePath)
        {
            if (OptionsSingletonController.GetConfiguration().UsePlugin)
            {
                addJaltavelDocToZipx(filePath);
            }
        }

        /// <summary>
        /// Writes the DOCX into destinationPath and returns its full path, or null if
        /// createDocument finds no usable akt.xml. Unlike the parameterless overload, it also
        /// clears the Jaltavel styles first and extracts the package attachments next to the DOCX.
        /// </summary>
        internal string ExportDocument(string destinationPath)
        {
            JaltavelStylesExtensions.ClearStyles();

            string currentDocumentPath = ControllerInstance.GetCurrentDocumentPath();
            // For a signed package the stored DOCX is copied out unchanged and nothing is rebuilt;
            // an unsigned package, or a signed one without that entry, falls through to a rebuild.
            if (ControllerInstance.GetLegalActMetadata(currentDocumentPath).IsSigned)
            {
                var jaltavelBuffer = ControllerInstance.GetFile(currentDocumentPath, CONST_JALTAVEL_DOCUMENT_FILE_NAME);
                if (jaltavelBuffer.IsNotNull())
                {
                    var destinationFileName = Path.Combine(destinationPath, CONST_JALTAVEL_DOCUMENT_FILE_NAME);

                    File.WriteAllBytes(destinationFileName, jaltavelBuffer);

                    return destinationFileName;
                }
            }

            // The document is fully saved before its package is read from disk, so akt.xml and the
            // attachments reflect the editor's current state.
            ControllerInstance.FullSaveCurrentDocument();
            if (currentDocumentPath.IsNotNullOrEmpty() && currentDocumentPath.FileExists())
            {
                ControllerInstance.ExtractAttachments(currentDocumentPath, destinationPath);
            }
            return createDocument(currentDocumentPath, destinationPath);
        }
        /// <summary>
        /// Works like the overload above but targets the temp Legislator folder and skips
        /// attachment extraction. It returns null when there is no saved package file to build
        /// from.
        /// </summary>
        internal string ExportDocument()
        {
            string currentDocumentPath = ControllerInstance.GetCurrentDocumentPath();
            var metaData = ControllerInstance.GetLegalActMetadata(currentDocumentPath);
            // Missing metadata skips the signed-copy check and leads straight to a rebuild.
            if (metaData.IsNotNull())
            {
                if (metaData.IsSigned)
                {
                    var jaltavelBuffer = ControllerInstance.GetFile(currentDocumentPath, CONST_JALTAVEL_DOCUMENT_FILE_NAME);
                    if (jaltavelBuffer.IsNotNull())
                    {
                        // The copy lands in the Legislator subfolder of the temp path,
                        // which is created first if it does not exist yet.
                        Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Legislator"));
                        var destinationFileName = Path.Combine(Path.GetTempPath(), @"Legislator\" + CONST_JALTAVEL_DOCUMENT_FILE_NAME);

                        File.WriteAllBytes(destinationFileName, jaltavelBuffer);

                        return destinationFileName;
                    }
                }
            }
            ControllerInstance.FullSaveCurrentDocument();
            if (currentDocumentPath.IsNotNullOrEmpty() && currentDocumentPath.FileExists())
            {
                return createDocument(currentDocumentPath);
            }

            return null;
        }

        private string createDocument(string zipxFilePath)
        {
            string savePath = string.Empty;
            return createDocument(zipxFilePath, savePath);
        }

        /// <summary>
        /// Returns null when the package has no akt.xml or it does not parse to an XElement.
        /// Otherwise it extracts the files the XML refers to, wraps the package metadata, runs the
        /// export into a fresh destination file and returns that file's path.
        /// </summary>
        private string createDocument(string zipxFilePath, string savePath)
        {
            var akt = ControllerInstance.GetFile(zipxFilePath, "akt.xml");
            string tempLegislatorPath = savePath;
            if (string.IsNullOrEmpty(tempLegislatorPath))
            {
                tempLegislatorPath = Path.Combine(Path.GetTempPath(), "Legislator");
            }
            if (akt.IsNotNull())
            {
                var xml = akt.ToXElement();
                if (xml.IsNotNull())
                {
                    var vectorialContentTransform = new ZipxExtractor(ControllerInstance);
                    // Images and embedded parts must be on disk before ExecuteExportToJaltavel, which
                    // is given this folder as the place to find them.
                    vectorialContentTransform.ExtractNecessaryFilesToTempFolder(zipxFilePath, tempLegislatorPath, xml);

                    JaltavelLegalActMetadata legalActMetadata = null;

                    var legalActMetaData = ControllerInstance.GetLegalActMetadata(zipxFilePath);
                    legalActMetadata = new JaltavelLegalActMetadata(legalActMetaData);
                    string fileFullName = GetDestinationFileName(tempLegislatorPath);
                    IPluginConfiguration conf = OptionsSingletonController.GetConfiguration();
                    using (var controller = new JaltavelController())
                    {
                        controller.ExecuteExportToJaltavel(fileFullName, xml, tempLegislatorPath, legalActMetadata, conf);
                    }
                    return fileFullName;
                }
            }
            return null;
        }

        /// <summary>
        /// Any existing file of that name is deleted first, so the FileExists check in
        /// addJaltavelDocToZipx only sees the new output. When tempLegislatorPath is absolute, the
        /// second Path.Combine returns it unchanged; a relative one such as Legislator ends up as
        /// the temp path plus Legislator\Akt_JALTAVEL.docx.
        /// </summary>
        private string GetDestinationFileName(string tempLegislatorPath)
        {
            var digitalFileName = Path.Combine(tempLegislatorPath, CONST_JALTAVEL_DOCUMENT_FILE_NAME);

            var jaltavelFileName = Path.Combine(Path.GetTempPath(), digitalFileName);

            if (jaltavelFileName.FileExists())
            {
                jaltavelFileName.FileDelete();
            }

            return jaltavelFileName;
        }

        /// <summary>
        /// Builds the DOCX in the temp Legislator folder, appends it to the package only if the
        /// file now exists, and then removes the temp copy.
        /// </summary>
        private void addJaltavelDocToZipx(string zipxFilePath)
        {
            var jaltavelFileName = createDocument(zipxFilePath);
            if (jaltavelFileName.FileExists())
            {
                ControllerInstance.AppendFile(zipxFilePath, jaltavelFileName);
                jaltavelFileName.FileDelete();
            }
        }
    }
}
