/*
 * Starts sessions against the LegislatorLogin REST controller in three ways: a version probe, a
 * credential login and an anonymous login. Each call takes an HttpClient from the provider and
 * blocks on the task. After a successful login, CreateNewClientWithToken is called on the
 * provider. A credential login passes the server-issued token, and an anonymous login passes an
 * empty string.
 */
namespace VELVENEX.Editor.Services.RestApi
{
    using Solmeren.Common.Cryptography;
    using VELVENEX.Editor.Services;
    using VELVENEX.Editor.Services.DALDADOR.JoinService;
    using VELVENEX.Editor.Services.RestApi.FileTransfer.Model;
    using ServiceStack;
    using ServiceStack.Text;
    using System;
    using System.Net.Http;
    using System.Text;

    public class JoinServiceRestApi : IJoinServicProxyClient
    {
        private const string ControllerName = "Api/LegislatorLogin";
        private IServerAddresManager addressManager;
        private IHttpClientProvider httpClientProvider;

        /// <summary>
        /// This constructor leaves the provider null, so any network method on an instance built
        /// this way throws NullReferenceException at GetClient.
        /// </summary>
        public JoinServiceRestApi()
        {
        }

        public JoinServiceRestApi(IHttpClientProvider httpClientProvider, IServerAddresManager addresManager)
        {
            this.httpClientProvider = httpClientProvider;
            this.addressManager = addresManager;
        }

        public bool IsRestApiAvailable()
        {
            var client = this.httpClientProvider.GetClient();
            var info = string.Format("{0}/GetVersion", ControllerName);
            var result = client.GetAsync(info);
            try
            {
                // A connection failure or timeout faults the task, and Wait rethrows it as
                // AggregateException. This method turns that into false instead of letting the
                // error propagate.
                result.Wait();
            }
            catch (AggregateException)
            {
                return false;
            }

            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                var version = r.FromJson<VersionModel>();

                // The API counts as available only when the status is a success and the body
                // deserializes to a non-null VersionModel. Any other status or body gives false.
                if (version != null)
                {
                    return true;
                }
            }

            return false;
        }

        public Guid Login(LoginData login, ServicesVersion versions)
        {
            ValidateConnectInput(login);

            var client = this.httpClientProvider.GetClient();
            // Decryption must happen before ToJson, so that the serialized body carries the
            // decrypted password.
            login.Password = CryptographyProvider.Decrypt(login.Password);
            var json = login.ToJson();

            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var endpoint = string.Format("{0}/Login", ControllerName);
            var result = client.PostAsync(endpoint, content);
            result.Wait();
            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                var resultLogin = r.FromJson<JoinResultDTOLogin>();
                var g = resultLogin.Value;
                // The BarrelToken is handed to the provider before the Guid is returned, so the
                // replacement client already exists when the caller continues.
                this.httpClientProvider.CreateNewClientWithToken(resultLogin.BarrelToken);
                return g;
            }
            else
            {
                if (result.Exception == null)
                {
                    // Covers a non-success status with no task exception. Unlike the anonymous
                    // path, this message does not include the status code.
                    throw new Exception("Nie uddało się zalogować");
                }

                var ex = result.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        public Guid LoginAsAnonymous(LoginData login, ServicesVersion versions)
        {
            var instId = login.InstitutionId;
            // Zero or negative institution ids are rejected before any request is sent.
            if (instId > 0)
            {
                var anonymousLoginResult = this.GetLoginAnnonymous(instId);
                if (!anonymousLoginResult.Success)
                {
                    // Failure reporting prefers the server's Message. The Exception text becomes
                    // the thrown message only when Message is null or empty.
                    if (!string.IsNullOrEmpty(anonymousLoginResult.Message))
                    {
                        throw new Exception(anonymousLoginResult.Message);
                    }
                    else
                    {
                        throw new Exception(anonymousLoginResult.Exception);
                    }
                }

                return anonymousLoginResult.Value;
            }
            else
            {
                throw new Exception("Brak instytucji w pliku konfiguracyjnym");
            }
        }

        /// <summary>
        /// Login and password may be empty only when UseActiveDirectory is true, while a zero
        /// institution id is rejected in every case. For example, an empty Login with
        /// UseActiveDirectory false throws for login, and an InstitutionId of -1 passes this check.
        /// </summary>
        public void ValidateConnectInput(LoginData loginData)
        {
            if (loginData == null)
            {
                throw new ArgumentNullException("LoginData");
            }

            if (string.IsNullOrEmpty(loginData.Login) && !loginData.UseActiveDirectory)
            {
                throw new ArgumentNullException("login");
            }

            if (string.IsNullOrEmpty(loginData.Password) && !loginData.UseActiveDirectory)
            {
                throw new ArgumentNullException("password");
            }

            if (loginData.InstitutionId == 0)
            {
                throw new ArgumentNullException("institutionId");
            }
        }

        private JoinResult GetLoginAnnonymous(int institutionId)
        {
            var login = new LoginData { InstitutionId = institutionId };
            // The anonymous request carries only the institution id and this fixed login name,
            // with no password set.
            login.Login = "Annonymous";

            var client = this.httpClientProvider.GetClient();
            var content = new StringContent(
                login.ToJson(),
                Encoding.UTF8,
                "application/json");

            var endpoint = string.Format("{0}/LoginAnonymous", ControllerName);
            var result = client.PostAsync(endpoint, content);
            result.Wait();
            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                var code = r.FromJson<JoinResult>();
                // Unlike Login, this rebuilds the client with an empty token string instead of a
                // server-issued one.
                this.httpClientProvider.CreateNewClientWithToken(string.Empty);
                return code;
            }

            if (result.Exception == null)
            {
                throw new Exception(string.Format("Błąd serwera: {0}", result.Result.StatusCode));
            }

            var ex = result.Exception.Flatten();
            throw new Exception(ex.ToString());
        }

        /// <summary>
        /// Matches the shape of the Login response JSON. Value is the session Guid returned to the
        /// caller, and BarrelToken is passed to the provider.
        /// </summary>
        private class JoinResultDTOLogin
        {
            public string BarrelToken { get; set; }

            public int InstitutionId { get; private set; }

            public Guid Value { get; set; }
        }

        public class LoginUserModel
        {
            public int InstitutionId { get; set; }

            public string Login { get; set; }

            public string Password { get; set; }
        }
    }
}
