/*
 * Wraps calls to a JSON web service behind typed async methods and one search dialog. The
 * constructor reads the base address from the application settings once, and the ServiceUrl setter
 * keeps it ending in a slash. Every request is therefore built by simple concatenation of that
 * address and a relative path. GetAsync and PostAsync each create their own HttpClient, throw on a
 * non-success status through EnsureSuccessStatusCode and deserialize the body with Json.NET.
 * GetUnitHistoryHtmlForAmendmentId returns the raw body instead. Dates are always sent in the
 * invariant yyyy-MM-dd form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonShared.Models.Recognition;
using CommonShared.Models.SIP;
using Newtonsoft.Json;
using VELVENEX.Legalis.Forms;
using VELVENEX.Legalis.Model;

namespace VELVENEX.Legalis.Controllers
{
    /// <summary>
    /// Talks to the SIP Legalis web service. Its address is the application setting
    /// "LegalisServiceUrl" (the service on this machine when the setting is missing).
    /// </summary>
    public class CurrentLegalRegulationsControllerSingleton : ICurrentLegalRegulationsControllerSingleton
    {
        public const string ServiceUrlSetting = "LegalisServiceUrl";

        private const string DefaultServiceUrl = "http://localhost:5077/";

        public CurrentLegalRegulationsControllerSingleton()
        {
            string url = ConfigurationManager.AppSettings[ServiceUrlSetting];
            // A missing or blank setting falls back to the default address.
            ServiceUrl = string.IsNullOrWhiteSpace(url) ? DefaultServiceUrl : url;
        }

        /// <summary>
        /// Base address of the service, ending with "/".
        /// </summary>
        public string ServiceUrl
        {
            get { return serviceUrl; }
            // Appending "/" when missing turns, for example, ".../service" into ".../service/", so
            // paths such as "api/Search" join correctly.
            set { serviceUrl = value.EndsWith("/") ? value : value + "/"; }
        }
        private string serviceUrl;

        public LegalBasisFindDialogFormResult ShowSearchDialog(DateTime date)
        {
            using (var form = new LegalBasisFindDialogForm(this, date))
            {
                // Returns form.Result only on OK, and null otherwise.
                return form.ShowDialog() == DialogResult.OK ? form.Result : null;
            }
        }

        public Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom, string journalSymbol)
        {
            // Serialized as JSON with exactly these property names; the invariant date format
            // keeps the machine's culture from changing the value.
            var data = new
            {
                legalBasis = legalBasis,
                validFrom = validFrom.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                journal = journalSymbol
            };
            return PostAsync<LegalBasisFullCheckModel>("api/LegalBasisFullCheck", data);
        }

        public Task<List<LegalActSipModel>> SearchByTitle(string title, DateTime signDate)
        {
            // The title is URL-escaped, and a null title is sent as an empty one.
            return GetAsync<List<LegalActSipModel>>("api/Search?title=" + Uri.EscapeDataString(title ?? string.Empty)
                + "&signDate=" + signDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        public async Task<string> GetUnitHistoryHtmlForAmendmentId(int solmerenSipId, bool darkMode, bool darkBackground)
        {
            using (var client = new HttpClient())
            {
                // bool.ToString gives "True" or "False"; lowercasing sends "true" or "false" in
                // the query.
                var response = await client.GetAsync(ServiceUrl + "api/UnitHistory/" + solmerenSipId
                    + "?darkMode=" + darkMode.ToString().ToLower() + "&darkBackground=" + darkBackground.ToString().ToLower()).ConfigureAwait(false);
                // A non-success status throws HttpRequestException instead of returning the error
                // body as HTML.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The act with its publication and later amendments as in force on the given date.
        /// </summary>
        public Task<LegalisProduct> GetProduct(int solmerenSipId, DateTime date)
        {
            return GetAsync<LegalisProduct>("api/Product/" + solmerenSipId + "?date=" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        private async Task<T> GetAsync<T>(string path)
        {
            using (var client = new HttpClient())
            {
                // ConfigureAwait(false) keeps continuations off the caller's synchronization
                // context, so a UI thread waiting on the task does not deadlock.
                var response = await client.GetAsync(ServiceUrl + path).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(json);
            }
        }

        private async Task<T> PostAsync<T>(string path, object data)
        {
            using (var client = new HttpClient())
            {
                // The body is the JSON of data, sent as UTF-8 with content type application/json.
                HttpContent content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                var response = await client.PostAsync(ServiceUrl + path, content).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
}
