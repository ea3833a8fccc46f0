using System;
using System.Collections.Generic;

namespace VELVENEX.UI.CommandLine.Model
{
    /// <summary>
    /// What the main program was asked to do at start: one command file (XML, root CommandLineFile)
    /// in the temp folder, written from the arguments and read back by the running instance.
    /// </summary>
    public interface ICommandLineFile
    {
        string ExistingFilePath { get; set; }
        string PrefferedFilePath { get; set; }
        List<string> FilesToOpen { get; set; }
        List<string> FilesToPublish { get; set; }

        bool OpenFile { get; set; }
        bool OpenFileInTrackingChangesMode { get; set; }
        bool BlockDocument { get; set; }
        bool SignDocument { get; set; }
        bool ConvertToLegislatorMagicFile { get; set; }
        bool CreateNewFile { get; set; }
        bool CreateNewAmendmentFile { get; set; }
        bool CreateNewConsolidationFile { get; set; }
        bool CreateNewTechnicalAmandmentFile { get; set; }
        bool CreateNewFileBasedOnExisting { get; set; }
        bool CreateNewMagicFile { get; set; }
        bool OpenSollalorManager { get; set; }
        bool OpenUpeWizard { get; set; }
        bool CreateRequest { get; set; }
        bool PublishInSollalor { get; set; }
        bool CreateHtml { get; set; }
        bool CreatePdf { get; set; }
        bool ShowFile { get; set; }

        string DocumentNumber { get; set; }
        DateTime DocumentDate { get; set; }
        string DocumentTitle { get; set; }
        string LegalActId { get; set; }
        string UserId { get; set; }

        /// <summary>
        /// Moves the existing file into the temp folder and points ExistingFilePath at the copy.
        /// </summary>
        void MoveExistingFileToTemp();

        void RemoveReadOnlyAttribute();
    }
}
