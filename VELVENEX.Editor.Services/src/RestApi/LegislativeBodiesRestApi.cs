/*
 * Loads the list of legislative bodies from the LegislatorLegislativeBody REST controller with a
 * session token. It follows the same blocking GET and ServiceStack JSON pattern as the collection
 * proxy above.
 */
using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VELVENEX.Editor.Services.RestApi
{
    public class LegislativeBodiesRestApi : ILegislativeBodiesServiceProxy
    {
        private ServerAddresManager addresManager;
        private IHttpClientProvider httpClient;
        /// <summary>
        /// Session token placed as the final path segment of the GetAll request.
        /// </summary>
        private Guid _token;

        private const string ControllerNameLegislatorUsers = "Api/LegislatorLegislativeBody";

        public LegislativeBodiesRestApi(IHttpClientProvider httpClient, ServerAddresManager addresManager, Guid _token)
        {
            this.httpClient = httpClient;
            this.addresManager = addresManager;
            this._token = _token;
        }

        public Solmeren.Common.Responses.ActionResult Create(LegislativeBody legislativeBody)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Delete(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Blocks both on the GET and on reading the body. A successful response yields a read-only
        /// list, which may be empty; any other status throws.
        /// </summary>
        public ReadOnlyCollection<LegislativeBody> GetAll()
        {
            var client = this.httpClient.GetClient();

            var relativePath = string.Format("{0}/GetAll/{1}", ControllerNameLegislatorUsers, _token.ToString());
            var taskHttpResponse = client.GetAsync(relativePath);
            taskHttpResponse.Wait();


            if (taskHttpResponse.Result.IsSuccessStatusCode)
            {
                var taskGetContent = taskHttpResponse.Result.Content.ReadAsStringAsync();
                var content = taskGetContent.Result;

                // A body under three characters, for example "[]", returns an empty list before
                // deserialization.
                if (content == null || content.Length < 3)
                {
                    return new List<LegislativeBody>().AsReadOnly();
                }

                var lstResult = content.FromJson<List<LegislativeBody>>();

                return lstResult.AsReadOnly();
            }
            else
            {
                // When the task holds no exception, a fixed error message is thrown instead of the
                // response text.
                if (taskHttpResponse.Exception == null)
                {
                    throw new Exception("Wystąpił wyjątek przy pobieraniu organów");
                }

                // Flatten merges nested AggregateExceptions so that the message lists each inner
                // exception.
                var aggregateException = taskHttpResponse.Exception.Flatten();
                throw new Exception(aggregateException.ToString());

            }
        }

        public TermType? GetLegislativeBodyType(int legislativeBodyId)
        {
            throw new NotImplementedException();
        }

        public Solmeren.Common.Responses.ActionResult Update(LegislativeBody legislativeBody)
        {
            throw new NotImplementedException();
        }
    }
}
