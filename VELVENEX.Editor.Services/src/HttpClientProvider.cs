/*
 * Hands out one HttpClient shared by every instance through the static Client property, aimed at
 * the base address passed to the constructor and sending the current Windows credentials.
 * GetClient builds it only on first use, while CreateNewClientWithToken replaces it on every call
 * and may attach a token cookie. PostAsync sends through whichever client was stored last, so one
 * of those two methods must run before it.
 */
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Services
{
    public class HttpClientProvider : IHttpClientProvider
    {
        public const string BEARER_TOKEN_COOKIE_NAME = "BearerTokenCookieName";
        private string baseUrl;
        /// <summary>
        /// Static, so a token stored through one instance is returned by GetBarrelToken on all of
        /// them; CreateNewClientWithToken uses its own parameter, not this field.
        /// </summary>
        private static string barrelToken;

        /// <summary>
        /// After the first call the stored client is returned as is, even to an instance built with
        /// another base address.
        /// </summary>
        public HttpClient GetClient()
        {
            if (Client == null)
            {
                HttpClientHandler handler = new HttpClientHandler();
                handler.UseDefaultCredentials = true;
                Client = new HttpClient(handler);
                
                Client.BaseAddress = new Uri(baseUrl);
            }
            return Client;
        }
        public HttpClient CreateNewClientWithToken(string barrelToken)
        {
            HttpClientHandler handler = new HttpClientHandler();
            if (barrelToken != "" && barrelToken != null)
            {
                handler.CookieContainer.Add(
                new Uri(baseUrl),
                new Cookie(BEARER_TOKEN_COOKIE_NAME, barrelToken));
            }
            handler.UseDefaultCredentials = true;
            Client = new HttpClient(handler);
       
            Client.BaseAddress = new Uri(baseUrl);
            return Client;
        }
      
        private static HttpClient Client { get; set; }

        public void SetBearerToken(string token)
        {
            barrelToken = token;
        }

        public string GetBarrelToken()
        {
            return barrelToken;
        }

        public HttpClientProvider(string baseHttpAddres)
        {
            this.baseUrl = baseHttpAddres;
        }

        public Task<HttpResponseMessage> PostAsync(string requestEndpoint, HttpContent httpContent)
        {
            HttpRequestMessage ss = new HttpRequestMessage(HttpMethod.Post, requestEndpoint);
            ss.Content = httpContent;
            try
            {
                return Client.PostAsync(requestEndpoint, httpContent);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
