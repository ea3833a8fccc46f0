/*
 * Defines the keyword service contract used to manage a keyword dictionary: creating, updating and
 * deleting keywords, both regular and global, and linking them through merges, references and
 * global references. Read methods return ReadOnlyCollection results filtered in different ways,
 * such as regular keywords only, keywords with children, merged ones, or only those tied to legal
 * acts. Every member is documented to throw EndpointNotFoundException when the service is
 * unreachable, so callers must handle that in addition to any ActionResult errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.DALDADOR.KeywordsService;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// Links between keywords are addressed as one parent guid and child guids. AddMerge,
    /// AddRefrences and AppendGlobalRefrences attach a list of children to one parent and return a
    /// read-only collection of guids. RemoveMerge, RemoveRefrence and RemoveGlobalRefrence detach a
    /// single parent-child pair. Merge operations and AddOrUpdateDisplayName also take a userName,
    /// and Update accepts one optionally with a null default. Create and CreateGlobal return a
    /// Keyword rather than an ActionResult, so a failure surfaces there only as an exception.
    /// HasChild and HasLegalActs answer yes-no checks for a single guid.
    /// </summary>
    public interface IKeywordsServiceProxy
    {
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult AddKeywordsToKeywordsList(List<Keyword> keywords);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<ReadOnlyCollection<Guid>> AddMerge(Guid guid, List<Guid> guids, string userName);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult AddOrUpdateDisplayName(Guid guid, string displayName, string userName);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<ReadOnlyCollection<Guid>> AddRefrences(Guid guid, List<Guid> guids);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<ReadOnlyCollection<Guid>> AppendGlobalRefrences(Guid guid, List<Guid> guids);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        Keyword Create(Keyword keyword);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        Keyword CreateGlobal(Keyword keyword);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult CreateKeywordsList(List<Keyword> keywords);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Delete(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetAll();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetAllKeywordsWithChilds();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetAllRegular();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetKeywordsByMergeGuid(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetKeywordsByReferenceGuid(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetMergedAndRegularWithoutMerged();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetMergingKeywordsByGuid(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetRegularAndMarged();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetRegularAndReferencedWithoutInstitutionId();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetRegularKeywords(bool hasOnlyLegalAct);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ReadOnlyCollection<Keyword> GetSelectedKeywordsFromFile();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        bool HasChild(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        bool HasLegalActs(Guid guid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult RemoveGlobalRefrence(Guid parent, Guid child);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult RemoveMerge(Guid parent, Guid child, string userName);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult RemoveRefrence(Guid parent, Guid child);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult Update(Keyword keyword, string userName = null);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult UpdateGlobal(Keyword keyword);
    }
}
