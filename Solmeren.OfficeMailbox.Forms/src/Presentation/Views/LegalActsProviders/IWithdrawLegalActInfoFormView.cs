/*
 * Defines a form for entering the details of a legal act to be withdrawn. It has the same fields,
 * choice lists and submit, cancel, load and set events as the legal act info form. It has no file
 * events or properties and no error message method.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders
{
    using System;
    using System.Collections.Generic;
    using Solmeren.Common.Enumerations.LegalAct;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;

    public interface IWithdrawLegalActInfoFormView
    {
        event EventHandler<System.EventArgs> Submit;
        event EventHandler<System.EventArgs> Cancel;
        event EventHandler<System.EventArgs> LoadDictionaries;
        event EventHandler<System.EventArgs> SetValues;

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
        /// Nullable, so a form with no type selected returns null.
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

        void Close();
    }
}
