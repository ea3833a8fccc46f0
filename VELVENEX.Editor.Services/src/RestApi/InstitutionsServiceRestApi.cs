/*
 * Implements the institutions service interface over HTTP for one session token given at
 * construction. Only GetInstitution talks to the server: it sends a blocking GET with the token in
 * the path and deserializes the JSON body with ServiceStack's FromJson. Every other member,
 * including all CreateNewInstitution overloads and the settings, notify-mail and logo operations,
 * throws NotSupportedException. Callers that reach those members through the interface get that
 * exception, not a result.
 */
namespace VELVENEX.Editor.Services.RestApi
{
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services;
    using VELVENEX.Editor.Services.DALDADOR.InstitutionsService;
    using ServiceStack;
    using ServiceStack.Text;
    using System;
    using System.Collections.Generic;

    public class InstitutionsServiceRestApi : IInstitutionsService
    {
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        private const string ControllerNameLegislatorUsers = "Api/LegislatorUsers";
        /// <summary>
        /// This session Guid is set only in the constructor and never changed, so a different
        /// session needs a new instance.
        /// </summary>
        private Guid token;

        public InstitutionsServiceRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid token)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
            this.token = token;
        }

        public Institution GetInstitution()
        {
            var client = this.httpClient.GetClient();
            // Guid.ToString gives the hyphenated form, e.g.
            // Api/LegislatorUsers/Insititution/3f2504e0-4f89-11d3-9a0c-0305e82c3301, which
            // resolves against the client's BaseAddress.
            var info = string.Format("{0}/Insititution/{1}", ControllerNameLegislatorUsers, this.token.ToString());
            var result = client.GetAsync(info);
            // Wait blocks the calling thread until the response arrives, and it rethrows a
            // transport failure as AggregateException.
            result.Wait();

            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                // The method returns whatever FromJson yields for the success body, without
                // checking it for null.
                return r.FromJson<Institution>();
            }

            if (result.Exception != null)
            {
                var ex = result.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
            else
            {
                // A non-success status with no task exception, such as 404, ends here with a
                // generic message that leaves out the status code.
                throw new Exception("Wystąpił błąd podczas pobierania danych instytucji");
            }
        }

        public ActionResult CreateNewInstitution(Institution institution)
        {
            throw new NotSupportedException();
        }

        public ActionResult CreateNewInstitution(Institution institution, Guid key)
        {
            throw new NotSupportedException();
        }

        public ActionResult CreateNewInstitution(Institution institution, UserCommon admin, string adminSid)
        {
            throw new NotSupportedException();
        }

        public ActionResult CreateNewInstitution(Institution institution, UserCommon admin, Guid key, string adminSid)
        {
            throw new NotSupportedException();
        }

        public DALDADOR.InstitutionsService.InstitutionNotifyMail GetInstitutionNotifyMails()
        {
            throw new NotSupportedException();
        }

        public ActionResult<Institution[]> GetInstitutionsForUserGuid(Guid userGuid)
        {
            throw new NotSupportedException();
        }
        public ActionResult<KeyValuePair<int, string>[]> GetInstitutionsNames(int[] ids)
        {
            throw new NotSupportedException();
        }

        public DALDADOR.InstitutionsService.InstitutionSettings GetSettings()
        {
            throw new NotSupportedException();
        }

        public DALDADOR.InstitutionsService.InstitutionSettings GetSettingsByInstitutionId(int institutionId)
        {
            throw new NotSupportedException();
        }

        public bool GetUsersNotify()
        {
            throw new NotSupportedException();
        }

        public ActionResult SetInstitutionNotifyMails(DALDADOR.InstitutionsService.InstitutionNotifyMail notifyMail)
        {
            throw new NotSupportedException();
        }

        public ActionResult SetSettings(DALDADOR.InstitutionsService.InstitutionSettings settings)
        {
            throw new NotSupportedException();
        }

        public ActionResult SetSettingsByInstitutionId(int institutionId, DALDADOR.InstitutionsService.InstitutionSettings settings)
        {
            throw new NotSupportedException();
        }

        public ActionResult SetUsersNotify(bool notify)
        {
            throw new NotSupportedException();
        }

        public ActionResult Update()
        {
            throw new NotSupportedException();
        }

        public ActionResult Update(Institution sollalorInstitution)
        {
            throw new NotSupportedException();
        }

        public ActionResult UpdateLogo(byte[] logo)
        {
            throw new NotSupportedException();
        }

        public ActionResult UpdateLogoByInstitutionId(int institutionId, byte[] logo)
        {
            throw new NotSupportedException();
        }
    }
}
