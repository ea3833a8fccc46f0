/*
 * Fetches the keyword list from the server with a blocking GET whose path ends in the session
 * Guid, then reads the JSON body into a read-only collection with ServiceStack.Text. Each call
 * takes the HTTP client from the injected provider, so a client that the provider swaps in later,
 * such as one carrying a new bearer token, is used without rebuilding this object. The two backed
 * methods repeat the same request, status check and error handling. Every other interface member
 * throws NotSupportedException without contacting the server.
 */
namespace VELVENEX.Editor.Services.RestApi
{
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
    using ServiceStack;
    using ServiceStack.Text;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// REST keywords client. GetAll and GetRegularAndMarged are the only calls backed by the
    /// server; the rest throw.
    /// </summary>
    public class KeywordsRestApi : IKeywordsServiceProxy
    {
        /// <summary>
        /// Set by the constructor, but no method of this class reads it.
        /// </summary>
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        /// <summary>
        /// Relative path prefix; GetAsync with a relative string only works if the provider's
        /// client has a base address set.
        /// </summary>
        private const string ControllerNameLegislatorUsers = "Api/LegislatorKeywords";
        private Guid token;

        public KeywordsRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid _token)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
            // Sent as the last path segment of each keyword request.
            this.token = _token;
        }

        public ReadOnlyCollection<Keyword> GetAll()
        {
            // The client is fetched on every call rather than cached, so the current client held
            // by the provider is the one used.
            var client = this.httpClient.GetClient();
            var info = string.Format("{0}/GetAll/{1}", ControllerNameLegislatorUsers, this.token.ToString());
            var result = client.GetAsync(info);
            // Blocks the calling thread until the response arrives; a transport failure throws
            // AggregateException here, so the branches below only see completed responses.
            result.Wait();

            // Any 2xx status takes this branch; other statuses, such as 401 after a token expires,
            // fall through to the exceptions below.
            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                // A null or empty body deserialises to null, not to an empty collection.
                return r.FromJson<ReadOnlyCollection<Keyword>>();
            }
            else
            {
                // For a non-success status the task normally completed, so the status code is what
                // gets reported.
                if (result.Exception == null)
                {
                    // For a 404 response the message ends in NotFound, because HttpStatusCode
                    // formats as its enum name.
                    throw new Exception(string.Format("Błąd serwera: {0}", result.Result.StatusCode));
                }

                // Flatten merges nested AggregateExceptions so the message lists every inner
                // error; the new Exception carries only that text, with no InnerException or
                // original type.
                var ex = result.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Like the other stubs below, this throws before any request is sent, so callers using
        /// this client must avoid these members or catch NotSupportedException.
        /// </summary>
        public ActionResult AddKeywordsToKeywordsList(List<Keyword> keywords)
        {
            throw new NotSupportedException();
        }

        public ActionResult<ReadOnlyCollection<Guid>> AddMerge(Guid guid, List<Guid> guids, string userName)
        {
            throw new NotSupportedException();
        }

        public ActionResult AddOrUpdateDisplayName(Guid guid, string displayName, string userName)
        {
            throw new NotSupportedException();
        }

        public ActionResult<ReadOnlyCollection<Guid>> AddRefrences(Guid guid, List<Guid> guids)
        {
            throw new NotSupportedException();
        }

        public ActionResult<ReadOnlyCollection<Guid>> AppendGlobalRefrences(Guid guid, List<Guid> guids)
        {
            throw new NotSupportedException();
        }

        public Keyword Create(Keyword keyword)
        {
            throw new NotSupportedException();
        }

        public Keyword CreateGlobal(Keyword keyword)
        {
            throw new NotSupportedException();
        }

        public ActionResult CreateKeywordsList(List<Keyword> keywords)
        {
            throw new NotSupportedException();
        }

        public ActionResult Delete(Guid guid)
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetAllKeywordsWithChilds()
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetAllRegular()
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetKeywordsByMergeGuid(Guid guid)
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetKeywordsByReferenceGuid(Guid guid)
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetMergedAndRegularWithoutMerged()
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetMergingKeywordsByGuid(Guid guid)
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetRegularAndMarged()
        {
            // Requests the same GetAll route as GetAll, so both methods return the same list.
            var client = this.httpClient.GetClient();
            // Builds the same path string as GetAll, so a route change has to be made in both
            // methods.
            var info = string.Format("{0}/GetAll/{1}", ControllerNameLegislatorUsers, this.token.ToString());
            var result = client.GetAsync(info);
            // Same blocking wait as in GetAll, with the same behaviour on transport failure.
            result.Wait();

            if (result.Result.IsSuccessStatusCode)
            {
                var jsonResult = result.Result.Content.ReadAsStringAsync();
                var r = jsonResult.Result;
                // An empty body yields null here too, so callers should check for null before
                // enumerating.
                return r.FromJson<ReadOnlyCollection<Keyword>>();
            }
            else
            {
                if (result.Exception == null)
                {
                    // A 500 response, for example, is reported as the message ending in
                    // InternalServerError.
                    throw new Exception(string.Format("Błąd serwera: {0}", result.Result.StatusCode));
                }

                var ex = result.Exception.Flatten();
                throw new Exception(ex.ToString());
            }
        }

        public ReadOnlyCollection<Keyword> GetRegularAndReferencedWithoutInstitutionId()
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetRegularKeywords(bool hasOnlyLegalAct)
        {
            throw new NotSupportedException();
        }

        public ReadOnlyCollection<Keyword> GetSelectedKeywordsFromFile()
        {
            throw new NotSupportedException();
        }

        public bool HasChild(Guid guid)
        {
            throw new NotSupportedException();
        }

        public bool HasLegalActs(Guid guid)
        {
            throw new NotSupportedException();
        }

        public ActionResult RemoveGlobalRefrence(Guid parent, Guid child)
        {
            throw new NotSupportedException();
        }

        public ActionResult RemoveMerge(Guid parent, Guid child, string userName)
        {
            throw new NotSupportedException();
        }

        public ActionResult RemoveRefrence(Guid parent, Guid child)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws for every call, including ones that pass the default null userName.
        /// </summary>
        public ActionResult Update(Keyword keyword, String userName = null)
        {
            throw new NotSupportedException();
        }

        public ActionResult UpdateGlobal(Keyword keyword)
        {
            // Global keyword updates are not carried by this client, so this throws
            // NotSupportedException like the other stubs.
            throw new NotSupportedException();
        }
    }
}
