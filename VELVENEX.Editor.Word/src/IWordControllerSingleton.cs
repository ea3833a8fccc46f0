using System.Collections.Generic;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;

namespace VELVENEX.Editor.Word
{
    public interface IWordControllerSingleton
    {
        /// <summary>
        /// The command-line file the current Word work was started from.
        /// </summary>
        string CurrentCommandLineFilePath { get; set; }

        /// <summary>
        /// Makes a Legislator Magic package (the zipx with its Word document) of a zipx file and opens
        /// the document in Word; tempDirectory receives the folder Word works in. Returns the path of
        /// the new package.
        /// </summary>
        string ConvertZipxToWordDocument(string zipxFilePath, ref string tempDirectory, string prefferedFilePath);

        /// <summary>
        /// Writes the text into a new Word document and returns its path.
        /// </summary>
        string CreateWordBestiaDocument(string textToWrite);

        /// <summary>
        /// Called by the Word add-in when the document is saved: the Word working copy is stored back
        /// into its zipx package.
        /// </summary>
        void OnWordDocumentSave(LegislatorInfo legislatorInfo, List<IDocGroupAttribute> attributes, bool autoSave);

        MagicStartResult CanMagicStart();

        /// <summary>
        /// Whether Word holds the file open. With checkOwnerFile Word's owner file (~$name) next to it
        /// counts too.
        /// </summary>
        bool WordDocumentIsOpen(string filePath, bool checkOwnerFile = false);
    }
}
