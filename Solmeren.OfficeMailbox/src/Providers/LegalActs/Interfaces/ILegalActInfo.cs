namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Solmeren.Common.Enumerations.LegalAct;

    public interface ILegalActInfo
    {
        /// <summary>
        /// Gets the id of the legal act
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the legal act type
        /// </summary>
        LegalActType Type { get; }

        /// <summary>
        /// Gets the display name
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the date of the document
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Gets the legislative body genetive
        /// </summary>
        string LegislativeBodyGenetive { get; }

        /// <summary>
        /// Gets the legislative body nominative
        /// </summary>
        string LegislativeBodyNominative { get; }

        /// <summary>
        /// Gets the number of the document
        /// </summary>
        string Number { get; }

        /// <summary>
        /// Gets the title of the document
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the main file of the legalAct
        /// </summary>
        ILegalActFileInfo MainFile { get; }

        /// <summary>
        /// Gets the collection of attachments of the legalAct
        /// </summary>
        IEnumerable<ILegalActFileInfo> Attachments { get; }

        /// <summary>
        /// Gets the value indicating whether the legalAct is signed
        /// </summary>
        bool IsSigned { get; }

        /// <summary>
        /// Gets the total size of files
        /// </summary>
        double FilesSize { get; }

        /// <summary>
        /// Prefix for attachment file names. How it is used is decided by the implementation.
        /// </summary>
        string FileNamePrefix { get; }

        /// <summary>
        /// Saves the attachments to the specified directory
        /// </summary>
        /// <param name="directoryPath">Specifies the directory path</param>
        void SaveAttachments(string directoryPath);

        /// <summary>
        /// Gets the file name for the specified file duty to the settings
        /// </summary>
        /// <param name="fileInfo">Specifies the file info details</param>
        /// <returns>Returns the file name duty to the settings</returns>
        string GetFileName(ILegalActFileInfo fileInfo);
    }
}
