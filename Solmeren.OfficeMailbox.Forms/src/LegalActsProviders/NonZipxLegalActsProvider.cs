/*
 * Supplies legal acts by having the user fill in an edit dialog instead of reading files.
 * SelectLegalActs creates a new NonLapxLegalActInfo and shows it in the form built by GetEditForm,
 * while ShowLegalAct opens the same kind of form for an existing act. The controller passed to the
 * constructor is handed to every form, and adding acts by path throws.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.Security;
using DevExpress.XtraEditors;


namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public class NonZipxLegalActsProvider : ILegalActsProvider
	{

        #region ILegalActsProvider Members

        protected IOfficeMailboxController Controller { get; private set; }
        public virtual LegalActsProviderTypes Type
		{
			get { return LegalActsProviderTypes.NonZipx; }
        } 
		public NonZipxLegalActsProvider(IOfficeMailboxController controller)
		{
            Controller = controller;
		}


		public IEnumerable<ILegalActInfo> SelectLegalActs()
		{
            var legalActs = new List<ILegalActInfo>();
            var legalAct = new NonLapxLegalActInfo();
            var editForm = GetEditForm(legalAct);
            var result = editForm.ShowDialog();
            // The returned list holds the single new act only when the dialog closes with OK; any
            // other result gives an empty list.
            if ( result == System.Windows.Forms.DialogResult.OK )
            {
                legalActs.Add(legalAct);
            }
           return legalActs; 
        }

		public void ShowLegalAct(ILegalActInfo legalAct)
        {
            var editForm = GetEditForm(legalAct);
            editForm.ShowDialog();
        }

		public void AddLegalActs(params string[] legalActFullPaths)
		{
			throw new NotSupportedException();
		}

        #endregion

        XtraForm GetEditForm(ILegalActInfo legalAct)
        {
            // The act is cast with as, so an act of any other type reaches the form as null.
            return new LegalActInfoForm(Controller, legalAct as NonLapxLegalActInfo, Type);
        }

	}
}
