/*
 * Pairs a SolmerenLegalBasis with a SolmerenLegalBasisActs value as two settable properties,
 * without any logic.
 */
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.Core.Controls
{
    class ObservatoryInfo
    {
        public SolmerenLegalBasis LegalBasis { get; set; }
        public SolmerenLegalBasisActs AdditionalLinks { get; set; }
    }
}
