using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace SkyVisitorServiceLibrary.Helpers
{
    /// <summary>
    /// JSON client for one REST resource at {baseUrl}/api/{version}/{resource}{query}, sending the
    /// bearer token when one is given. A reply that is not a success gives default(T) or false.
    /// </summary>
    public class ApiHttpClient<T>
    {
        private static readonly HttpClient _Client = new HttpClient();

        private readonly string _BearerToken;
        private readonly string _Uri;

        public ApiHttpClient(string bearerToken, string baseUrl, string resource, string query, string version)
        {
            _BearerToken = bearerToken;
            _Uri = baseUrl.TrimEnd('/') + "/api/" + version + "/" + resource + query;
        }

        public async Task<T> GetAsync()
        {
            using (var response = await SendAsync(HttpMethod.Get, null))
                return await ReadAsync(response);
        }

        public async Task<T> PostAsync(string json)
        {
            using (var response = await SendAsync(HttpMethod.Post, json))
                return await ReadAsync(response);
        }

        public async Task<bool> PutAsync(string json)
        {
            using (var response = await SendAsync(HttpMethod.Put, json))
                return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// With sendBody false the request goes without the json.
        /// </summary>
        public async Task<bool> DeleteAsync(string json, bool sendBody)
        {
            using (var response = await SendAsync(HttpMethod.Delete, sendBody ? json : null))
                return response.IsSuccessStatusCode;
        }

        private Task<HttpResponseMessage> SendAsync(HttpMethod method, string json)
        {
            var request = new HttpRequestMessage(method, _Uri);
            if (!string.IsNullOrEmpty(_BearerToken))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _BearerToken);
            if (!string.IsNullOrEmpty(json))
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return _Client.SendAsync(request);
        }

        private static async Task<T> ReadAsync(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
                return default(T);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
