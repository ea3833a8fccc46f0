/*
 * Asynchronous lookups for legal acts: similar acts and decisions for an act, article number and
 * symbol, and a full check of a legal-basis text valid from a date. It also turns a check result
 * into Zipx metadata.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition;
using System;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Core.Common
{
    public interface IRegulationAndUsagesController : IDisposable
    {
        Task<SolmerenSimilarLegalActUnit> GetSimilarLegalActs(SolmerenLegalBasisAct legalAct, string acticleNum, string symbol, MetaFileSize size = MetaFileSize.Size50);
        Task<SolmerenSimilarLegalActUnit> GetDecisions(SolmerenLegalBasisAct legalAct, string acticleNum, string symbol);
        Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom);
        SolmerenLegalBasis GetZipxMetadata(LegalBasisFullCheckModel model);
    }
}
