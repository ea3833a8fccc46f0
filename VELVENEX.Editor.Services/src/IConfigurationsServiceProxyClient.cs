/*
 * Declares the client calls to the configuration service: checking whether Active Directory is
 * used, whether an institution exists or already has users, whether a login is an institution
 * admin, and validating a password key before creating the first user. Methods returning
 * ActionResult report failures inside the result, while the bool-returning ones can signal trouble
 * only by throwing.
 */
using System.ServiceModel;
using VELVENEX.Editor.Services.DALDADOR.ConfigurationsService;
using Solmeren.Common.Responses;

namespace VELVENEX.Editor.Services
{
    public interface IConfigurationsServiceProxyClient
    {
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        bool IsActiveDirectoryUsed();
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception>
        ActionResult<bool> IsAnyUserExist(int institutionId);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult ValidateKey(string passwordKey);
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult CreateFirstUser(string passwordKey, UserCommon user, bool isActiveDirectoryUsed);

        ActionResult<bool> IsInstitutionAdmin(string login, string password, int institutionId);
        ActionResult<bool> IsInstitutionExist(int institutionId);
        bool IsBasicSollalor();
    }
}
