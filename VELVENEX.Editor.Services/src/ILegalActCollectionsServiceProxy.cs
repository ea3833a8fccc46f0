/*
 * Defines the contract for managing legal-act collections. It covers creating them, optionally
 * with access entries and the id of the modifying user, and deleting them. It also covers reading
 * them by id, type, legislative body or institution, reordering them, and changing their display
 * details. Every member is documented to throw EndpointNotFoundException when the service cannot
 * be reached.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// GetAllBy is overloaded on a LegalActCollectionType versus an int legislative body id, so an
    /// int argument selects the body overload and an enum value the type overload. SetOrder takes a
    /// collection type with ids in their new order. Update changes only the custom name, group id
    /// and public-display flag of an existing collection.
    /// </summary>
    public interface ILegalActCollectionsServiceProxy
    {
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Create(LegalActCollection collection);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Create(LegalActCollection collection, List<CollectionAccess> collectionAccesses, int modifierId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Delete(int id);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        IEnumerable<LegalActCollection> GetAllBy(LegalActCollectionType type);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<LegalActCollection> GetAllBy(int legislativeBodyId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<LegalActCollection> GetById(int id);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<IEnumerable<LegalActCollection>> GetCollectionsForInstitution(int institutionId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult SetOrder(LegalActCollectionType type, int[] ids);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Update(int collectionId, string customName, string groupId, bool isPublicDisplay);
    }
}
