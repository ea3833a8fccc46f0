using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonShared.Models.Recognition;
using CommonShared.Models.SIP;

namespace VELVENEX.Legalis.Controllers
{
    /// <summary>
    /// Access to the legal information system (SIP Legalis): recognising a legal basis, finding acts
    /// by title, a unit's history and the dialog that picks an act for a legal basis.
    /// </summary>
    public interface ICurrentLegalRegulationsControllerSingleton
    {
        /// <summary>
        /// Lets the user find an act (as in force on the given date) and name its units; null when
        /// the dialog is cancelled.
        /// </summary>
        LegalBasisFindDialogFormResult ShowSearchDialog(DateTime date);

        Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom, string journalSymbol);

        Task<List<LegalActSipModel>> SearchByTitle(string title, DateTime signDate);

        Task<string> GetUnitHistoryHtmlForAmendmentId(int solmerenSipId, bool darkMode, bool darkBackground);
    }
}
