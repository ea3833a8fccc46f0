/*
 * Defines the contract for creating, listing, updating and deleting legislative bodies and for
 * reading a body's term type. Every member is documented to throw EndpointNotFoundException when
 * the service cannot be reached.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// GetLegislativeBodyType returns a nullable TermType, so callers must handle a null result as
    /// well as a value.
    /// </summary>
    public interface ILegislativeBodiesServiceProxy
    {
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Create(LegislativeBody legislativeBody);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Delete(int id);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<LegislativeBody> GetAll();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        TermType? GetLegislativeBodyType(int legislativeBodyId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Update(LegislativeBody legislativeBody);
    }
}
