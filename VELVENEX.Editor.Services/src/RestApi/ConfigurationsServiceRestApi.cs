/*
 * Implements the configurations proxy interface over HTTP, but only IsActiveDirectoryUsed calls
 * the server. The other members answer locally with a fixed success, a fixed false, or an
 * exception. Each call takes its HttpClient from the injected provider and blocks on the task, so
 * every call here is synchronous.
 */
namespace VELVENEX.Editor.Services.RestApi
{
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services;
    using VELVENEX.Editor.Services.DALDADOR.ConfigurationsService;
    using System;

    public class ConfigurationsServiceRestApi : IConfigurationsServiceProxyClient
    {
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        private const string ControllerName = "Api/LegislatorConfiguration";

        public ConfigurationsServiceRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
        }

        /// <summary>
        /// Always throws, telling the user to go to the web application, because user creation is
        /// not offered through this client.
        /// </summary>
        public ActionResult CreateFirstUser(string passwordKey, UserCommon user, bool isActiveDirectoryUsed)
        {
            throw new Exception("Przejdz do aplikacji WWW aby utorzyć nowego użytkownika. Legislator nie obsługuje tej funkconalność.");
        }

        public bool IsActiveDirectoryUsed()
        {
            var client = this.httpClient.GetClient();
            // This is a relative path, so it resolves against the BaseAddress of the HttpClient
            // that the provider returns.
            var info = string.Format("{0}/IsActiveDirectoryUsed/", ControllerName);
            var result = client.GetAsync(info);
            result.Wait();

            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var sr = jsonResult.Result;

                // bool.TryParse accepts true or False in any case, with surrounding whitespace.
                // Any other body, including a JSON-quoted "true", leaves the out value false, so
                // an unparsable reply reads as Active Directory not used.
                bool.TryParse(sr, out var isActiveDirectoryUsed);
                return isActiveDirectoryUsed;
            }
            else
            {
                if (result.Exception == null)
                {
                    // Reached on a non-success status such as 500, and the thrown message includes
                    // that status code.
                    throw new Exception(string.Format("Błąd serwera: {0}", result.Result.StatusCode));
                }

                var ex = result.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        public ActionResult<bool> IsAnyUserExist(int institutionId)
        {
            return ActionResult<bool>.CreateSuccess(true);
        }

        public bool IsBasicSollalor()
        {
            return false;
        }

        public ActionResult<bool> IsInstitutionAdmin(string login, string password, int institutionId)
        {
            throw new NotSupportedException();
        }

        public ActionResult<bool> IsInstitutionExist(int institutionId)
        {
            return ActionResult<bool>.CreateSuccess(true);
        }

        public ActionResult ValidateKey(string passwordKey)
        {
            return ActionResult.CreateSuccess();
        }
    }
}
