/*
 * Defines the client contract for the legal acts service. It covers package upload and update,
 * existence checks, reading acts with their marks, previews, amendments and relations, searching
 * and deleting. It also covers downloading HTML or LAPX files to a local path. Synchronous calls
 * return ActionResult or read-only collections, while GetMark, GetPreviewInfosAsync and
 * GetAmendments return tasks that callers must await. Most members are documented to throw
 * EndpointNotFoundException and FaultException. The file download methods document a second
 * EndpointNotFoundException case for the HTTP REST connection.
 */
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// Existence checks come in several overloads: by id with xmlId, optionally with an isProject
    /// flag, or by a LegalActExistFilter, again optionally with isProject. Delete takes the same
    /// id, xmlId and isProject triple.
    /// </summary>
    public interface ILegalActsServiceProxyClient
    {
        /// <summary>
        /// Takes the local file path first and the act id second, the reverse of the order used by
        /// SaveLegalActPackage and UpdateLegalActPackage in FileTransferRestBaseService, so
        /// arguments must not be passed through positionally between the two.
        /// </summary>
        ActionResult InsertLegalActPackage(string filePath, string legalActId);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        event EventHandler<EventArgs<string, long, long>> ProgressChanged;
        /// <summary>
        /// Takes the same path-then-id arguments as InsertLegalActPackage.
        /// </summary>
        ActionResult UpdateLegalActPackage(string filePath, string legalActId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        ActionResult Exist(string id, string xmlId);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception>
        ActionResult Exist(LegalActExistFilter filter);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        ActionResult Exist(LegalActExistFilter filter, bool isProject);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        ActionResult<LegalActPreview> GetLegalAct(int? institutionId, int id);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        Task<XElement> GetMark(int id);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        Task<List<LegalActPreviewInfo>> GetPreviewInfosAsync(LegalActPreview defaultLegalAct);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        ActionResult<ReadOnlyCollection<LegalActRelationPreview>> GetAllLegalActRelationsForInstitution();

        /// <summary>
        /// Returns the collection directly, with no ActionResult, so an error can reach the caller
        /// only as an exception.
        /// </summary>
        ReadOnlyCollection<LegalActPreviewAdvanced> SearchAdvanced(LegalActSearchFilterAdvanced filter);

        /// <summary>
        /// Unlike most lookups here it is keyed by a keyword Guid rather than an int act id.
        /// </summary>
        ActionResult<ReadOnlyCollection<LegalActPreview>> GetLegalActsByKeyword(Guid keywordGuid);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception>
        ActionResult Delete(string legalActId, string legalActXmlId, bool isProject);


        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception>
        ActionResult Exist(string id, string xmlId, bool isProject);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception>
        ReadOnlyCollection<LegalActPreview> Search(LegalActSearchFilter filter,
                                                   LegalActRole requiredRole, 
                                                   bool resolveAccess = true);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception>
        ActionResult Update(XElement xml);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="EndpointNotFoundException">Nie udało się połączyć z usługą HTTP Rest.</exception>
        ActionResult GetLegalActHtml(int legalActId, string destinationFilePath);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        Task<ReadOnlyCollection<LegalActPreview>> GetAmendments(int legalActId);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="FaultException">FaultException</exception> 
        void RecognizeLegalActsKeywords(int legalActId);

        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="EndpointNotFoundException">Nie udało się połączyć z usługą HTTP Rest.</exception>
        ActionResult GetUnifiedLegalActLapx(int legalActId, string destinationFilePath);

        /// <summary>
        /// Returns the single preview matching the filter as a plain object, with no ActionResult
        /// to carry an error message.
        /// </summary>
        LegalActPreview GetLegalBase(LegalBaseSearchFilter filter);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        /// <exception cref="EndpointNotFoundException">Nie udało się połączyć z usługą HTTP Rest.</exception>
        ActionResult GetLegalActLapx(int legalActId, string destinationFilePath);
    }
}
