/*
 * Builds the login-redirect address for the new web application from the API base address, the
 * current session token, the document id and the redirect type name. For example, docId 5 produces
 * {AddressApi}/api/LegislatorLogin/LoginRedirect/{token}/5/{type}.
 */
namespace VELVENEX.Editor.Sollalor
{
    public class SollalorUrlRedirectManager
    {
        public string GetUrlToNewSollalor(PageRedirectType redirectType, int docId = 0)
        {
            string url = Services.ServicesProvider.Instance.AddressApi;
            string token = Services.ServicesProvider.Instance.Token.ToString();
            url = $"{url}{"/api/LegislatorLogin/LoginRedirect"}/{token}/{docId}/{redirectType.ToString()}";
            return url;
        }
    }
}
