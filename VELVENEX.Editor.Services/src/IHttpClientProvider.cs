/*
 * Abstracts HttpClient access: returning a client, posting content to an endpoint, or building a
 * new client bound to a given token.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace VELVENEX.Editor.Services
{
    public interface IHttpClientProvider
    {
        HttpClient GetClient();
        Task<HttpResponseMessage> PostAsync(string requestEndpoint, HttpContent httpContent);

        HttpClient CreateNewClientWithToken(string token);
    }
}
