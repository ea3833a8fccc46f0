using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Legislator.Configuration.Controllers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Export;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// The package (ZIPX) part of the API: adding, reading and removing files, the signed and
    /// blocked state, metadata, and the PDF/HTML made from a package.
    /// </summary>
    public partial class LegislatorApiController
    {
        private const string CUSTOM_FOLDER = "Custom";
        private const string ADDITIONAL_FOLDER = "Additional";

        #region Editor

        /// <summary>
        /// Pokazuje opcje programu: zakładkę opcji w widoku backstage okna głównego.
        /// </summary>
        public Form GetOptionsForm(bool modal)
        {
            IRibbonMainForm frm = FormExtensions.MainForm<IRibbonMainForm>(string.Empty);
            if (frm.IsNull())
            {
                return null;
            }

            frm.ShowOptionsTab();
            Form form = frm as Form;
            // A main window that is not on screen yet is shown as a dialog when modal is asked.
            if (modal && form.IsNotNull() && !form.Visible)
            {
                form.ShowDialog();
            }

            return form;
        }
        /// <summary>
        /// Wczytuje ponownie przypisy bieżącego dokumentu z pliku ZIPX (np. po zmianie przez wtyczkę).
        /// </summary>
        public void ReloadFootnotes()
        {
            EditorForm frm = this.GetCurrentEditorForm() as EditorForm;
            if (frm.IsNotNull() && frm.ZipxConf.IsNotNull() && frm.FileName.FileExists())
            {
                using (IZipxFileController file = ZipxFileController.Open(frm.FileName))
                {
                    Footnotes footnotes = file.GetConfigFile<Footnotes>();
                    if (footnotes.IsNotNull())
                    {
                        frm.ZipxConf.Footnotes = footnotes;
                    }
                }
            }
        }
        /// <summary>
        /// Zapisuje plik ZIPX: dokument otwarty w edytorze zapisuje edytor, inny plik zatwierdza pakiet.
        /// </summary>
        public bool SaveZipx(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            IRibbonMainForm main = FormExtensions.MainForm<IRibbonMainForm>(string.Empty);
            if (main.IsNotNull())
            {
                EditorForm frm = main.MdiChildren.OfType<EditorForm>().FirstOrDefault(x => x.FileName.IsNotNullOrEmpty()
                    && Path.GetFullPath(x.FileName).Equals(Path.GetFullPath(zipxFilePath), StringComparison.OrdinalIgnoreCase));
                if (frm.IsNotNull())
                {
                    return frm.Save(true, true);
                }
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.SaveAll();
            }

            return true;
        }

        #endregion

        #region Documents

        /// <summary>
        /// Zmienia metadane (rodzaj, organ wydający, numer, datę i tytuł) istniejącego pliku ZIPX.
        /// Zwraca zmienioną konfigurację pliku.
        /// </summary>
        public object ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (author.IsNull())
            {
                throw new ArgumentNullException("author");
            }

            // As in SetMarkInfo: the configuration is read from the package, the title fields are
            // replaced and the configuration is written back.
            IZipxConfiguration config = this.ZipxConfigurationController.CreateZipxConf();
            config.LoadConfigurationFromZipx(zipxFilePath);

            config.Mark.FullTitle.Type = legalActType.GetEnumByElementName<LegalActType>();
            config.Mark.FullTitle.Date = date;
            config.Mark.FullTitle.Title = title;
            config.Mark.FullTitle.LegislativeBodies.Clear();
            config.Mark.FullTitle.LegislativeBodies.Add(author.NameNominative, author.NameGenetive);
            config.Mark.FullTitle.Numbers.Clear();
            config.Mark.FullTitle.Numbers.Add(MarkNumberType.Default, number);

            config.AddToZipx(zipxFilePath);

            return config;
        }
        /// <summary>
        /// Zwraca XML aktu zapisany w pliku ZIPX.
        /// </summary>
        public XElement GetXmlFromZipx(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                return file.GetXml();
            }
        }
        /// <summary>
        /// Kopiuje istniejący plik ZIPX do wskazanej lokalizacji jako nowy dokument (jak
        /// CreateFileControllerSingleton.CreateNewFromExisting): bez podpisów, daty, numeru i historii
        /// zmian. Zwraca ścieżkę nowego pliku lub null.
        /// </summary>
        private string _CreateNewFromExisting(string sourceFilePath, string destinationFilePath)
        {
            if (!sourceFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (destinationFilePath.IsNullOrEmpty())
            {
                destinationFilePath = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId().ToUpper() + ".zipx");
            }

            sourceFilePath.FileCopy(destinationFilePath);
            if (!destinationFilePath.FileExists())
            {
                return null;
            }

            using (IZipxFileController file = ZipxFileController.Open(destinationFilePath))
            {
                file.RemoveSignatures();
                IZipxConfiguration config = this.ZipxConfigurationController.LoadZipxConf(file);
                config.SetId(file);
                config.Mark.FullTitle.Date = DateTime.MinValue;
                config.Mark.FullTitle.Numbers.Default.Number = string.Empty;
                config.Mark.Modifications.Clear();
                config.AddToZipx(file);
                // The PDF and XML of the source act are dropped, so they are made anew from the new document.
                file.FileDelete(ZipxFiles.PDF, true);
                file.FileDelete(ZipxFiles.XML, true);
                file.UnlockFile();
                file.SaveAll();
            }

            return destinationFilePath;
        }

        #endregion

        #region DocumentPipeline

        /// <summary>
        /// Tworzy plik PDF na podstawie pliku ZIPX (zapisując go także w pliku ZIPX) i opcjonalnie go pokazuje.
        /// </summary>
        public string CreatePdf(string zipxFilePath, bool showPdfFile)
        {
            string pdfFilePath = this.CreatePdfFile(zipxFilePath, true);
            if (showPdfFile && pdfFilePath.FileExists())
            {
                Process.Start(pdfFilePath);
            }

            return pdfFilePath;
        }
        /// <summary>
        /// Tworzy plik HTML na podstawie pliku ZIPX w folderze tymczasowym.
        /// </summary>
        public string CreateHtml(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            string htmlFilePath = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".html");
            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                IZipxConfiguration config = this.ZipxConfigurationController.LoadZipxConf(file);
                ControllerLegislator.CreateHtmlFile(file, config, htmlFilePath);
            }

            // As in CreatePdfFile: no file written gives null.
            return htmlFilePath.FileExists() ? htmlFilePath : null;
        }

        #endregion

        #region Append / Remove Zipx file

        /// <summary>
        /// Dołącza do pliku ZIPX wskazany plik pod jego nazwą.
        /// </summary>
        public void AppendFile(string zipxFilePath, string filePath)
        {
            this.AppendFileAs(zipxFilePath, filePath, Path.GetFileName(filePath));
        }
        /// <summary>
        /// Dołącza do pliku ZIPX wskazany plik pod podaną ścieżką wewnętrzną.
        /// </summary>
        public void AppendFileAs(string zipxFilePath, string filePath, string internalPath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (!filePath.FileExists())
            {
                throw new FileNotFoundException("Plik, który ma zostać dołączony do ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.Save(new ZipxFileInfo(internalPath), filePath, true);
            }
        }
        /// <summary>
        /// Zapisuje dane w pliku ZIPX pod podaną ścieżką wewnętrzną; VELVENEX.Editor.Jaltavel.DocBuilder
        /// writes a DOCX's part back through it, so the archive is opened without the package's validation.
        /// </summary>
        public void AppendFileAs(string zipxFilePath, byte[] fileData, string internalPath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath, null))
            {
                file.Save(new ZipxFileInfo(internalPath), fileData, true);
            }
        }
        /// <summary>
        /// Dołącza plik użytkownika (folder Custom pliku ZIPX).
        /// </summary>
        public void AppendCustomFile(string zipxFilePath, string filePath)
        {
            this.AppendFile(zipxFilePath, filePath, CUSTOM_FOLDER);
        }
        /// <summary>
        /// Zapisuje dane pliku użytkownika pod nazwą pliku (folder Custom pliku ZIPX).
        /// </summary>
        public void AppendCustomFile(string zipxFilePath, string fileName, byte[] fileData)
        {
            this.AppendFileAs(zipxFilePath, fileData, string.Format("{0}\\{1}", CUSTOM_FOLDER, Path.GetFileName(fileName)));
        }
        /// <summary>
        /// Zwraca plik użytkownika dołączony przez AppendCustomFile.
        /// </summary>
        public byte[] GetCustomFile(string zipxFilePath, string fileName)
        {
            return this.GetFile(zipxFilePath, string.Format("{0}\\{1}", CUSTOM_FOLDER, Path.GetFileName(fileName)));
        }
        /// <summary>
        /// Zwraca plik znajdujący się wewnątrz pliku ZIPX (null, gdy go nie ma);
        /// VELVENEX.Editor.Jaltavel.DocBuilder reads a DOCX's parts through it too, so the archive is opened
        /// without the package's validation.
        /// </summary>
        public byte[] GetFile(string zipxFilePath, string fileName)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath, null, true))
            {
                return file.GetFileData(fileName);
            }
        }
        /// <summary>
        /// Zwraca nazwy plików dołączonych przez AppendAdditionalFile (folder Additional).
        /// </summary>
        public IEnumerable<string> GetAdditionalFileNames(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                // The names come without the folder; RemoveAdditionalFile adds it back.
                return file.GetFileNames("^" + ADDITIONAL_FOLDER + "/.+", true)
                    .Select(x => x.Substring(ADDITIONAL_FOLDER.Length + 1))
                    .ToList();
            }
        }
        /// <summary>
        /// Usuwa plik o podanej ścieżce wewnętrznej z pliku ZIPX.
        /// </summary>
        public void RemoveFile(string zipxFilePath, string internalPath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.FileDelete(internalPath, true);
            }
        }
        /// <summary>
        /// Zastępuje XML aktu w pliku ZIPX wskazanym plikiem XML.
        /// </summary>
        public bool AppendXml(string zipxFilePath, string xmlFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (!xmlFilePath.FileExists())
            {
                return false;
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.Save(ZipxFiles.XML, xmlFilePath, true);
                return file.FileExists(ZipxFiles.XML);
            }
        }
        /// <summary>
        /// Dołącza do pliku ZIPX załącznik pod podaną nazwą wewnętrzną.
        /// </summary>
        public bool AppendAttachment(string zipxFilePath, string attachmentFilePath, string internalFileName)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }
            if (!attachmentFilePath.FileExists())
            {
                return false;
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.Save(new ZipxFileInfo(internalFileName), attachmentFilePath, true);
                return file.FileExists(internalFileName);
            }
        }
        /// <summary>
        /// Zastępuje XML aktu i dołącza załączniki (każdy pod nazwą swojego pliku).
        /// </summary>
        public void AppendFiles(string zipxFilePath, string xmlFilePath, string[] attachmentFilePath)
        {
            this.AppendXml(zipxFilePath, xmlFilePath);
            if (attachmentFilePath.IsNotNull())
            {
                foreach (string attachment in attachmentFilePath)
                {
                    this.AppendAttachment(zipxFilePath, attachment, Path.GetFileName(attachment));
                }
            }
        }
        /// <summary>
        /// Usuwa z pliku ZIPX załączniki: binarne i opisowe (te, które wypakowuje ExtractAttachments).
        /// </summary>
        public void ClearAttachments(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                foreach (string attachment in file.GetBinaryAttachmentsList().Concat(file.GetIslandsList()).ToList())
                {
                    file.FileDelete(attachment, true);
                }
                file.SaveAll();
            }
        }
        /// <summary>
        /// Wypakowuje załączniki pliku ZIPX do wskazanego folderu.
        /// </summary>
        public void ExtractAttachments(string zipxFilePath, string path)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.SaveAttachmentsTo(path);
            }
        }

        #endregion

        #region Signatures and lock

        /// <summary>
        /// Usuwa blokadę pliku ZIPX (wpis blokady zapisywany przy otwarciu w edytorze).
        /// </summary>
        public void RemoveLockFile(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                file.UnlockFile();
            }
        }
        /// <summary>
        /// Usuwa podpisy z pliku ZIPX. Zwraca false, gdy plik nie był podpisany.
        /// </summary>
        public bool RemoveSignature(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                if (!file.IsSigned && !file.IsSignedPartial)
                {
                    return false;
                }

                file.RemoveSignatures();

                // The mark keeps the signed state of the package, as the editor sets it on open.
                Mark mark = file.GetMark();
                if (mark.IsNotNull())
                {
                    mark.IsSigned = file.IsSigned;
                    mark.IsSignedPartial = file.IsSignedPartial;
                    file.SaveConfig(mark, true);
                }

                return true;
            }
        }
        /// <summary>
        /// Sprawdza, czy plik ZIPX jest zablokowany (zamrożony lub podpisany).
        /// </summary>
        public bool IsBlocked(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                return file.IsBlocked;
            }
        }
        /// <summary>
        /// Sprawdza, czy plik ZIPX jest podpisany.
        /// </summary>
        public bool IsSigned(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                return file.IsSigned;
            }
        }
        /// <summary>
        /// Sprawdza, czy plik ZIPX jest podpisany częściowo (bez daty i numeru).
        /// </summary>
        public bool IsSignedPartial(string zipxFilePath)
        {
            if (!zipxFilePath.FileExists())
            {
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");
            }

            using (IZipxFileController file = ZipxFileController.Open(zipxFilePath))
            {
                return file.IsSignedPartial;
            }
        }

        #endregion
    }
}
