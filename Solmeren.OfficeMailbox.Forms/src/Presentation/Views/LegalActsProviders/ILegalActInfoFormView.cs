/*
 * Defines a form for editing one legal act's details and its files. The presenter supplies the
 * type and legislative-body choices and the file list through write-only properties. It reads back
 * the title, number, date, body and type. The form reports submit, cancel, dictionary loading,
 * value setting, and adding or removing files through events.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders
{
    using System;
    using System.Collections.Generic;
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

    public interface ILegalActInfoFormView
    {
        event EventHandler<System.EventArgs> Submit;
        event EventHandler<System.EventArgs> Cancel;
        event EventHandler<System.EventArgs> LoadDictionaries;
        event EventHandler<System.EventArgs> SetValues;
        event EventHandler<System.EventArgs> AddFile;
        /// <summary>
        /// Carries a list of file entries, so one event can remove several files at once.
        /// </summary>
        event EventHandler<CommonClasses.EventArgs<List<ILegalActFileInfo>>> RemoveFile;

        bool CanAddMainFile
        {
            set;
        }

        bool CanAddAttachmentFile
        {
            set;
        }

        string Title
        {
            get; set;
        }

        string Number
        {
            get; set;
        }

        DateTime Date
        {
            get; set;
        }

        LegislativeBody LegislativeBody
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so a form where no type has been chosen reports null.
        /// </summary>
        LegalActType? Type
        {
            get; set;
        }

        IEnumerable<LegalActType> Types
        {
            set;
        }

        IEnumerable<LegislativeBody> LegislativeBodies
        {
            set;
        }

        IEnumerable<ILegalActFileInfo> Files
        {
            set;
        }
        
        void Close();

        /// <summary>
        /// Returns the chosen paths; the flag allows more than one file to be selected.
        /// </summary>
        IEnumerable<string> ShowSelectFileForm(bool isMultiselect);

        void ShowErrorMessage(string message);
    }
}
