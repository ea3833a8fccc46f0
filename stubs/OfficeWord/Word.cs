// Stand-in for the Microsoft Office Word interop library (Microsoft.Office.Interop.Word), written for this project:
// only the members VELVENEX.Project.Doc's ConverterController calls. It stands for a machine on which Word is not
// installed: starting the Word application fails the way COM does when the class is not registered, so nothing is
// opened or saved.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatXML = 11,
        wdFormatDocumentDefault = 16,
        wdFormatPDF = 17
    }

    public interface Options
    {
        bool CheckGrammarAsYouType { get; set; }
        bool CheckGrammarWithSpelling { get; set; }
        bool CheckHangulEndings { get; set; }
        bool CheckSpellingAsYouType { get; set; }
    }

    public interface Document
    {
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public class ApplicationClass
    {
        /// <summary>REGDB_E_CLASSNOTREG: the Word.Application class is not registered on this machine.</summary>
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        public ApplicationClass()
        {
            throw new COMException("Microsoft Office Word is not installed: class Word.Application is not registered.", ClassNotRegistered);
        }

        public bool Visible { get; set; }
        public Options Options { get; }
        public Documents Documents { get; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }
}
