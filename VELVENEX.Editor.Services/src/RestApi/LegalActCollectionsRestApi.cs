/*
 * Fetches legal act collections from a REST endpoint over HTTP and exposes them through the
 * collection service proxy interface. Both GetAllBy overloads lead to GetAllBags. GetAllBags
 * builds a relative URL from the controller path and the session token, blocks on the GET, and
 * deserializes the JSON body with ServiceStack. The HTTP client provider, address manager and
 * token are set once in the constructor and shared by every request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using ServiceStack;
using ServiceStack.Text;

namespace VELVENEX.Editor.Services.RestApi
{
    public class LegalActCollectionsRestApi : ILegalActCollectionsServiceProxy
    {
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        /// <summary>
        /// Session token sent as the last URL segment of each request, for example
        /// Api/LegislatorBags/GetAll/{token}.
        /// </summary>
        private Guid _token;

        private const string ControllerNameLegislatorUsers = "Api/LegislatorBags";

        public LegalActCollectionsRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid _token)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
            this._token = _token;
        }
        public Solmeren.Common.Responses.ActionResult Create(LegalActCollection collection)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Create(LegalActCollection collection, List<CollectionAccess> collectionAccesses, int modifierId)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Delete(int id)
        {
            throw new NotImplementedException();
        }

        public ReadOnlyCollection<LegalActCollection> GetAllBy(int legislativeBodyId)
        {
            // Delegates to GetAllBags, which issues the token-based GetAll request.
            return this.GetAllBags();

        }

        public IEnumerable<LegalActCollection> GetAllBy(LegalActCollectionType type)
        {
            //when projects, return empty as such functions on project should not be available yet
            if (type == LegalActCollectionType.Project)
            {
                return new List<LegalActCollection>();
            }

            // Every type other than Project issues the same GetAll request.
            return GetAllBags();
        }

        /// <summary>
        /// Loads all collections synchronously: the GET is waited on with Wait() and the body is
        /// read through .Result, so the calling thread blocks until the server answers. A success
        /// status with a very short body returns an empty read-only list; any other status throws.
        /// </summary>
        private ReadOnlyCollection<LegalActCollection> GetAllBags()
        {
            var client = this.httpClient.GetClient();

            // The path is relative, so the client returned by GetClient must already have a
            // BaseAddress for the request to resolve.
            var relativePath = string.Format("{0}/GetAll/{1}", ControllerNameLegislatorUsers, _token.ToString());
            var taskHttpResponse = client.GetAsync(relativePath);
            taskHttpResponse.Wait();


            if (taskHttpResponse.Result.IsSuccessStatusCode)
            {
                var taskGetContent = taskHttpResponse.Result.Content.ReadAsStringAsync();
                var content = taskGetContent.Result;

                // Bodies under three characters are treated as no collections without calling the
                // deserializer, for example an empty string or the two-character JSON array "[]".
                if (content == null || content.Length < 3)
                {
                    return new List<LegalActCollection>().AsReadOnly();
                }

                return content.FromJson<ReadOnlyCollection<LegalActCollection>>();
            }
            else
            {
                // When the task itself holds no exception, the message of the thrown exception is
                // the response's string form, which carries the status code and headers.
                if (taskHttpResponse.Exception == null)
                {
                    throw new Exception(taskHttpResponse.Result.ToString());
                }

                var aggregateException = taskHttpResponse.Exception.Flatten();
                throw new Exception(aggregateException.ToString());
            }
        }

        public Solmeren.Common.Responses.ActionResult<LegalActCollection> GetById(int id)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult<IEnumerable<LegalActCollection>> GetCollectionsForInstitution(int institutionId)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult SetOrder(LegalActCollectionType type, int[] ids)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Update(int collectionId, string customName, string groupId, bool isPublicDisplay)
        {
            throw new NotImplementedException();
        }
    }
}
