/*
 * Defines the contract through which the editor reads and changes institution data on the remote
 * institutions service. It covers creating institutions and reading the institution, its settings,
 * notify mails and names. It also covers updating settings, logo and notification flags. Every
 * member is documented to throw FaultException for a service fault and EndpointNotFoundException
 * when the service cannot be reached, so callers must catch both even where an ActionResult is
 * returned. Writes and lookups by id report their outcome through ActionResult, while
 * GetInstitution, GetSettings, GetInstitutionNotifyMails and GetUsersNotify return raw values with
 * no error message of their own.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Services.DALDADOR.InstitutionsService;

namespace VELVENEX.Editor.Services
{
    /// <summary>
    /// Members come in pairs that differ only in how the institution is chosen. Parameterless forms
    /// such as GetSettings, SetSettings, UpdateLogo and Update() take no id, so the implementation
    /// decides which institution they touch. The ByInstitutionId forms and Update(Institution) name
    /// it explicitly. The four CreateNewInstitution overloads combine an optional Guid key with an
    /// optional administrator plus adminSid string. GetInstitutionsNames maps each requested id to
    /// a name as key-value pairs, and GetInstitutionsForUserGuid lists the institutions linked to
    /// one user guid.
    /// </summary>
    public interface IInstitutionsService 
    {
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult CreateNewInstitution(Institution institution);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult CreateNewInstitution(Institution institution, Guid key);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult CreateNewInstitution(Institution institution, UserCommon admin, string adminSid);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult CreateNewInstitution(Institution institution, UserCommon admin, Guid key, string adminSid);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        Institution GetInstitution();

        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        InstitutionNotifyMail GetInstitutionNotifyMails();

        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult<Institution[]> GetInstitutionsForUserGuid(Guid userGuid);

        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult<KeyValuePair<int, string>[]> GetInstitutionsNames(int[] ids);

        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        InstitutionSettings GetSettings();
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        InstitutionSettings GetSettingsByInstitutionId(int institutionId);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        bool GetUsersNotify();
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult SetInstitutionNotifyMails(InstitutionNotifyMail notifyMail);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult SetSettings(InstitutionSettings settings);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult SetSettingsByInstitutionId(int institutionId, InstitutionSettings settings);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult SetUsersNotify(bool notify);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult Update();
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult Update(Institution sollalorInstitution);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult UpdateLogo(byte[] logo);
        /// <exception cref="FaultException">Joint criticall exception</exception>
        /// <exception cref="EndpointNotFoundException">Usługa uczestnicząca nie mogła zostać znaleziona.</exception> 
        ActionResult UpdateLogoByInstitutionId(int institutionId, byte[] logo);
    }
}
