using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    /// <summary>
    /// Dostawca aktów do wycofania. Akty wybiera się w oknie LegalActInfoWithdrawForm spośród spraw
    /// wysłanych wcześniej do UPE, więc dostawca nie wybiera ich sam.
    /// </summary>
    public class WithdrawLegalActsProvider : ILegalActsProvider
    {
        public LegalActsProviderTypes Type
        {
            get { return LegalActsProviderTypes.Withdraw; }
        }

        public IEnumerable<ILegalActInfo> SelectLegalActs()
        {
            return new List<ILegalActInfo>();
        }

        public void ShowLegalAct(ILegalActInfo legalAct)
        {
        }

        public void AddLegalActs(params string[] legalActFullPaths)
        {
            throw new NotSupportedException();
        }
    }
}
