/*
 * Converts Word documents to PDF, DOCX or Word XML by driving an installed Word 2007 or 2010
 * through COM interop. Both conversion methods first check for Word by looking for Winword.exe
 * under Program Files. The PDF path also checks for the export add-in DLL, and the version check
 * is cached in a static field after its first run. Each call starts its own hidden Word instance,
 * saves its proofing options and turns them off, opens the source, saves it in the target format
 * and restores the options. It then quits Word and releases the COM objects in a finally block.
 */
using System;
using System.Text;
using Word = Microsoft.Office.Interop.Word;
using System.IO;
using System.Runtime.InteropServices;

namespace VELVENEX.Project.Doc
{
    /// <summary>
    /// Values reported by WordVersion; Undefined is the not-yet-checked state that getWordVersion
    /// replaces on its first call, and the check never produces Word2003.
    /// </summary>
    public enum WordVersion
    {
        Word2003,
        Word2007,
        Word2010,
        NotInstalled,
        Undefined
    }

    /// <summary>
    /// Format zapisu pliku
    /// </summary>
    public enum WordXmlFileFormat
    {
        /// <summary>
        /// Target formats for ConvertToXML: DOCX saves in Word's default document format with a
        /// .docx extension, and WORDML saves as Word XML with an .xml extension, matching the
        /// Description values.
        /// </summary>
        [System.ComponentModel.Description("docx")]
        DOCX,
        [System.ComponentModel.Description("xml")]
        WORDML
    }

    public static class ConverterController
    {
        public const string KEY = "<LICENSE-KEY>";

        /// <summary>
        /// Type.Missing is passed for optional COM parameters so Word applies its own defaults; it
        /// is held as an object because the interop methods take every argument by ref.
        /// </summary>
        private static object missing = System.Type.Missing;
        /// <summary>
        /// Boxed false, needed because the interop signatures take ref object rather than a bool
        /// literal.
        /// </summary>
        private static object False = false;

        private static WordVersion m_WordVersion = WordVersion.Undefined;
        public static WordVersion WordVersion { get { return getWordVersion(); } }
        /// <summary>
        /// Checks only once: Office12 (Word 2007) is checked before Office14 (Word 2010), so when
        /// both exist the result is Word2007, and the answer stays cached in the static field for
        /// the rest of the process.
        /// </summary>
        private static WordVersion getWordVersion()
        {
            if (m_WordVersion == WordVersion.Undefined)
            {
                string path2007 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Microsoft Office\Office12\Winword.exe");
                string path2010 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Microsoft Office\Office14\Winword.exe");

                if (File.Exists(path2007)) { m_WordVersion = WordVersion.Word2007; }
                else if (File.Exists(path2010)) { m_WordVersion = WordVersion.Word2010; }
                else { m_WordVersion = WordVersion.NotInstalled; }
            }

            return m_WordVersion;
        }



        /// <summary>
        /// Sprawdzenie czy Word 2007/2010 jest zainstalowany
        /// </summary>
        /// <returns></returns>
        public static bool WordIsInstalled()
        {
            // True for Word2007 or Word2010, since the check yields only those or NotInstalled.
            return WordVersion != WordVersion.NotInstalled;
        }

        /// <summary>
        /// Sprawdzenie czy Microsoft Zapisz_jako_PDF jest zainstalowany
        /// </summary>
        /// <returns></returns>
        public static bool PluginInstalled()
        {
            // Looks for the export add-in DLL in the Office 12 shared folder first, then in the
            // Office 14 one; either is enough, whichever Word version the check found.
            string path2007 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Common Files\Microsoft Shared\OFFICE12\EXP_XPS.DLL");
            if (File.Exists(path2007)) return true;
            string path2010 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Common Files\Microsoft Shared\OFFICE14\EXP_XPS.DLL");
            if (File.Exists(path2010)) return true;
            return false;
        }


        /// <summary>
        /// Throws before starting Word if either Word or the PDF export add-in is missing; returns
        /// the destination path it used, which is the derived one when none was given.
        /// </summary>
        public static string ConvertDocToPdf(string sourceFilePath, string destinationFilePath)
        {
            if (!WordIsInstalled()) throw new Exception("Aplikacja Microsoft Office Word 2007 / 2010 nie została zainstalowana.");
            if (!PluginInstalled()) throw new Exception("Dodatek pakietu Microsoft Office 2007 / 2010 'Microsoft Zapisz jako PDF' nie został zainstalowany.");

            Word.ApplicationClass word = null;
            Word.Document doc = null;
            try
            {
                word = new Word.ApplicationClass();

                if (word != null)
                {
                    ///Ustawienia konfiguracyjne
                    word.Visible = false;

                    // The four proofing options are saved here, switched off while the document is
                    // processed, and written back after it is closed.
                    bool config1 = word.Options.CheckGrammarAsYouType;
                    bool config2 = word.Options.CheckGrammarWithSpelling;
                    bool config3 = word.Options.CheckHangulEndings;
                    bool config4 = word.Options.CheckSpellingAsYouType;

                    word.Options.CheckGrammarAsYouType = false;
                    word.Options.CheckGrammarWithSpelling = false;
                    word.Options.CheckHangulEndings = false;
                    word.Options.CheckSpellingAsYouType = false;

                    //Otwarcie dokumentu
                    object filePath = sourceFilePath;
                    // Opens with ReadOnly and AddToRecentFiles set to false; every other optional
                    // argument is left to Word.
                    doc = word.Documents.Open(ref filePath,
                                                ref missing, ref False, ref False, ref missing,
                                                ref missing, ref missing, ref missing, ref missing,
                                                ref missing, ref missing, ref missing, ref missing,
                                                ref missing, ref missing, ref missing);
                    //ConfirmConversions, ReadOnly, AddToRecentFiles, PasswordDocument, PasswordTemplate,
                    //Revert, WritePasswordDocument, WritePasswordTemplate, Format, Encoding,
                    //Visible, OpenAndRepair, DocumentDirection, NoEncodingDialog, XMLTransform 

                    if (doc != null)
                    {
                        //Zmiana formatu zapisu
                        Word.WdSaveFormat PdfFormat = Word.WdSaveFormat.wdFormatPDF;

                        //Ustawienie nazwy pliku i zapis
                        if (String.IsNullOrEmpty(destinationFilePath))
                        {
                            // With no destination the PDF goes next to the source, so
                            // C:\in\report.doc becomes C:\in\report.pdf.
                            destinationFilePath = Path.ChangeExtension(sourceFilePath, ".pdf");
                        }
                        object newFile = destinationFilePath;
                        object format = PdfFormat;
                        // The format argument selects PDF output; the file name and format are
                        // boxed into locals because SaveAs takes them by ref.
                        doc.SaveAs(ref newFile, ref format, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing);

                        doc.Close(ref missing, ref missing, ref missing);
                    }

                    word.Options.CheckGrammarAsYouType = config1;
                    word.Options.CheckGrammarWithSpelling = config2;
                    word.Options.CheckHangulEndings = config3;
                    word.Options.CheckSpellingAsYouType = config4;
                }
                else { throw new Exception("Nie udało się utworzyć instancji dokumentu Word."); }
            }
            finally
            {
                try
                {
                    // Quit passes false for SaveChanges so any pending changes are discarded; the
                    // COM references are then released so the Word process can end, and any error
                    // during this cleanup is swallowed.
                    word.Quit(ref False, ref missing, ref missing);
                    Marshal.FinalReleaseComObject(doc);
                    Marshal.FinalReleaseComObject(word);
                    word = null;
                    doc = null;
                }
                catch { }
            }

            return destinationFilePath;
        }



        /// <summary>
        /// Saves a copy of the source in the chosen format beside it and returns the new path, or
        /// null when Open returns no document; unlike ConvertDocToPdf it does not require the
        /// export add-in.
        /// </summary>
        public static string ConvertToXML(string sourceFilePath, WordXmlFileFormat format)
        {
            if (!WordIsInstalled()) throw new Exception("Aplikacja Microsoft Office Word 2007 / 2010 nie została zainstalowana.");

            Word.ApplicationClass word = null;
            Word.Document doc = null;
            string fileXML = null;
            try
            {
                word = new Word.ApplicationClass();

                if (word != null)
                {
                    ///Ustawienia konfiguracyjne
                    word.Visible = false;

                    bool config1 = word.Options.CheckGrammarAsYouType;
                    bool config2 = word.Options.CheckGrammarWithSpelling;
                    bool config3 = word.Options.CheckHangulEndings;
                    bool config4 = word.Options.CheckSpellingAsYouType;

                    word.Options.CheckGrammarAsYouType = false;
                    word.Options.CheckGrammarWithSpelling = false;
                    word.Options.CheckHangulEndings = false;
                    word.Options.CheckSpellingAsYouType = false;

                    //Otwarcie dokumentu
                    object filePath = sourceFilePath;
                    doc = word.Documents.Open(ref filePath,
                                                ref missing, ref False, ref False, ref missing,
                                                ref missing, ref missing, ref missing, ref missing,
                                                ref missing, ref missing, ref missing, ref missing,
                                                ref missing, ref missing, ref missing);

                    if (doc != null)
                    {
                        // Zmiana na wordXml
                        Word.WdSaveFormat outputFormat = (format == WordXmlFileFormat.DOCX) ? Word.WdSaveFormat.wdFormatDocumentDefault : Word.WdSaveFormat.wdFormatXML;

                        // The output keeps the source folder and base name and swaps the
                        // extension, so C:\in\report.doc becomes C:\in\report.docx with DOCX and
                        // C:\in\report.xml with WORDML.
                        fileXML = Path.Combine(Path.GetDirectoryName(sourceFilePath), Path.GetFileNameWithoutExtension(sourceFilePath) + "." + (format == WordXmlFileFormat.DOCX ? "docx" : "xml"));
                        object newFile = fileXML;
                        object outputFormatCopy = outputFormat;
                        doc.SaveAs(ref newFile, ref outputFormatCopy, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing, ref missing,
                                                    ref missing, ref missing, ref missing);

                        doc.Close(ref missing, ref missing, ref missing);
                    }

                    word.Options.CheckGrammarAsYouType = config1;
                    word.Options.CheckGrammarWithSpelling = config2;
                    word.Options.CheckHangulEndings = config3;
                    word.Options.CheckSpellingAsYouType = config4;
                }
                else
                {
                    throw new Exception("Nie udało się utworzyć instancji dokumentu Word.");
                }
            }
            finally
            {
                try
                {
                    // Same cleanup as the PDF path: Word quits without saving, both COM objects
                    // are released, and failures here are ignored.
                    word.Quit(ref False, ref missing, ref missing);
                    Marshal.FinalReleaseComObject(doc);
                    Marshal.FinalReleaseComObject(word);
                    word = null;
                    doc = null;
                }
                catch { }
            }

            return fileXML;
        }
        
    }
}
