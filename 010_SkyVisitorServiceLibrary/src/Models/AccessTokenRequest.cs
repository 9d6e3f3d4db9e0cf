/*
 * Holds the fields of a token request for Json.NET to serialize under their lower-case names.
 * [JsonProperty] brings the internal properties into the JSON, and each property starts as an
 * empty string rather than null.
 */
using Newtonsoft.Json;

namespace SkyVisitorServiceLibrary.Models
{
    class AccessTokenRequest
    {
        [JsonProperty]
        internal string username { get; set; } = "";
        [JsonProperty]
        internal string password { get; set; } = "";
        [JsonProperty]
        internal string grant_type { get; set; } = "";
        [JsonProperty]
        internal string refresh_token { get; set; } = "";
        [JsonProperty]
        internal string scope { get; set; } = "";
        [JsonProperty]
        internal string client_id { get; set; } = "";
        [JsonProperty]
        internal string client_secret { get; set; } = "";
    }
}
