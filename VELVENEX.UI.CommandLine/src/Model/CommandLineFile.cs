/*
 * Holds command-line instructions serialized as XML under the root CommandLineFile. It carries the
 * existing and preferred file paths, lists of files to open or publish, flags choosing what to do,
 * and document metadata. Two helpers prepare the existing file: one moves it into the temp folder
 * and repoints ExistingFilePath, the other clears its read-only attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace VELVENEX.UI.CommandLine.Model
{
    [XmlRoot("CommandLineFile")]
    public class CommandLineFile : ICommandLineFile
    {
        public string ExistingFilePath { get; set; }
        public string PrefferedFilePath { get; set; }
        /// <summary>
        /// The initializers give empty lists, not null, when the values are not supplied.
        /// </summary>
        public List<string> FilesToOpen { get; set; } = new List<string>();
        public List<string> FilesToPublish { get; set; } = new List<string>();

        public bool OpenFile { get; set; }
        public bool OpenFileInTrackingChangesMode { get; set; }
        public bool BlockDocument { get; set; }
        public bool SignDocument { get; set; }
        public bool ConvertToLegislatorMagicFile { get; set; }
        public bool CreateNewFile { get; set; }
        public bool CreateNewAmendmentFile { get; set; }
        public bool CreateNewConsolidationFile { get; set; }
        public bool CreateNewTechnicalAmandmentFile { get; set; }
        public bool CreateNewFileBasedOnExisting { get; set; }
        public bool CreateNewMagicFile { get; set; }
        public bool OpenSollalorManager { get; set; }
        public bool OpenUpeWizard { get; set; }
        public bool CreateRequest { get; set; }
        public bool PublishInSollalor { get; set; }
        public bool CreateHtml { get; set; }
        public bool CreatePdf { get; set; }
        public bool ShowFile { get; set; }

        public string DocumentNumber { get; set; }
        public DateTime DocumentDate { get; set; }
        public string DocumentTitle { get; set; }
        public string LegalActId { get; set; }
        public string UserId { get; set; }

        /// <summary>
        /// Set when the caller saves the file as the editor closes, so the process that started the
        /// editor knows the result in PrefferedFilePath is final.
        /// </summary>
        public bool Closed { get; set; }

        /// <summary>
        /// Keeps only the file name. For example, C:\docs\a.zipx moves to a.zipx in the temp
        /// folder. A file already there with that name is deleted first, because File.Move fails
        /// when the target exists. Afterwards ExistingFilePath refers to the moved file.
        /// </summary>
        public void MoveExistingFileToTemp()
        {
            string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(ExistingFilePath));

            if (File.Exists(tempFilePath)) File.Delete(tempFilePath);
            File.Move(ExistingFilePath, tempFilePath);
            ExistingFilePath = tempFilePath;
        }

        public void RemoveReadOnlyAttribute()
        {
            // Clears only the ReadOnly bit and keeps the other attributes; the file is left
            // untouched when it is not read-only.
            var attributes = File.GetAttributes(ExistingFilePath);
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                File.SetAttributes(ExistingFilePath, attributes & ~FileAttributes.ReadOnly);
        }
    }
}
