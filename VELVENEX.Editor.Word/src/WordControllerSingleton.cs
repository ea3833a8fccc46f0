using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;
using Solmeren.Zipx;

namespace VELVENEX.Editor.Word
{
    /// <summary>
    /// Legislator's side of the Word work (Legislator Magic): Word documents are made from the
    /// packages and stored back into them; Word itself is started through the file association.
    /// </summary>
    public class WordControllerSingleton : IWordControllerSingleton
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public string CurrentCommandLineFilePath { get; set; }

        public WordControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public string ConvertZipxToWordDocument(string zipxFilePath, ref string tempDirectory, string prefferedFilePath)
        {
            if (!File.Exists(zipxFilePath))
                throw new FileNotFoundException("Nie znaleziono pliku ZIPX!", zipxFilePath);

            tempDirectory = Path.Combine(ConfigFileController.TempDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempDirectory);

            string magicFilePath = string.IsNullOrEmpty(prefferedFilePath) ? Path.Combine(tempDirectory, Path.GetFileName(zipxFilePath)) : prefferedFilePath;
            if (!string.Equals(Path.GetFullPath(magicFilePath), Path.GetFullPath(zipxFilePath), StringComparison.OrdinalIgnoreCase))
                File.Copy(zipxFilePath, magicFilePath, true);

            // The Word copy is named after the package plus .docx, as when a Magic package is opened.
            string docxFilePath = Path.Combine(tempDirectory, Path.GetFileName(magicFilePath) + ".docx");
            using (var zipx = ZipxController.Open(magicFilePath))
            {
                // The printable view is taken first, then the editor's view; a package with neither
                // gives the text of its act XML, a paragraph for each element holding text.
                byte[] html = zipx.GetHtml() ?? zipx.GetFile(ZipxFiles.VELVENEX_EDIT);
                var builder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
                if (html != null)
                {
                    builder.InsertHtml(Encoding.UTF8.GetString(html));
                }
                else
                {
                    XElement xml = zipx.GetXml();
                    if (xml == null)
                        throw new Exception("Plik ZIPX nie zawiera treści aktu!");

                    foreach (var element in xml.DescendantsAndSelf())
                    {
                        string text = string.Concat(element.Nodes().OfType<XText>().Select(x => x.Value)).Trim();
                        if (text.Length > 0)
                            builder.Writeln(text);
                    }
                }
                builder.Document.Save(docxFilePath, Aspose.Words.SaveFormat.Docx);
                zipx.AppendFile(ZipxFiles.WORD_EDIT, docxFilePath);
            }

            Process.Start(docxFilePath);
            return magicFilePath;
        }

        public string CreateWordBestiaDocument(string textToWrite)
        {
            string directory = Path.Combine(ConfigFileController.TempDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string docxFilePath = Path.Combine(directory, "Dokument.docx");

            var builder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
            foreach (var line in (textToWrite ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                builder.Writeln(line);
            builder.Document.Save(docxFilePath, Aspose.Words.SaveFormat.Docx);
            return docxFilePath;
        }

        public void OnWordDocumentSave(LegislatorInfo legislatorInfo, List<IDocGroupAttribute> attributes, bool autoSave)
        {
            if (legislatorInfo == null || !File.Exists(legislatorInfo.ZipxFilePath))
                return;

            string docxFilePath = FindWorkingCopy(legislatorInfo.ZipxFilePath);
            if (docxFilePath == null)
                return;

            // Word keeps the document open while it saves, so it is read with sharing allowed.
            byte[] data;
            using (var stream = new FileStream(docxFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                data = memory.ToArray();
            }

            using (var zipx = ZipxController.Open(legislatorInfo.ZipxFilePath))
            {
                zipx.AppendFile(ZipxFiles.WORD_EDIT, data);
            }
        }

        /// <summary>
        /// The newest working copy of the package: a folder under the temporary directory holding
        /// "package name.docx".
        /// </summary>
        private string FindWorkingCopy(string zipxFilePath)
        {
            string tempDirectory = ConfigFileController.TempDirectory;
            if (!Directory.Exists(tempDirectory))
                return null;

            string wordFile = Path.GetFileName(zipxFilePath) + ".docx";
            return Directory.GetDirectories(tempDirectory)
                .Select(x => Path.Combine(x, wordFile))
                .Where(File.Exists)
                .OrderByDescending(File.GetLastWriteTime)
                .FirstOrDefault();
        }

        public MagicStartResult CanMagicStart()
        {
            var configFile = ConfigFileController.ConfigFile;
            return new MagicStartResult
            {
                Success = configFile.MagicKey.Valid(),
                Type = configFile.PremiumKey.Valid() ? LegislatorMagicAddinType.Professonal : LegislatorMagicAddinType.General
            };
        }

        public bool WordDocumentIsOpen(string filePath, bool checkOwnerFile = false)
        {
            if (!File.Exists(filePath))
                return false;

            if (checkOwnerFile)
            {
                // Word names its owner file "~$" plus the name, with the name's first two
                // characters dropped when it is long enough.
                string directory = Path.GetDirectoryName(filePath);
                string name = Path.GetFileName(filePath);
                if (File.Exists(Path.Combine(directory, "~$" + name)) || (name.Length > 2 && File.Exists(Path.Combine(directory, "~$" + name.Substring(2)))))
                    return true;
            }

            try
            {
                using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
