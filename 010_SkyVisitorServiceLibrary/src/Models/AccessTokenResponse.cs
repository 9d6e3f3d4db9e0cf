/*
 * Holds a token response as Json.NET binds it. refresh_token is typed object, so any JSON value
 * binds to it, including null, along with token text, type, lifetime and expiry_datetime.
 */
using Newtonsoft.Json;
using System;

namespace SkyVisitorServiceLibrary.Models
{
    public class AccessTokenResponse
    {
        [JsonProperty]
        public string access_token { get; set; }
        [JsonProperty]
        public string token_type { get; set; }
        [JsonProperty]
        public int expires_in { get; set; }
        [JsonProperty]
        public object refresh_token { get; set; }

        [JsonProperty]
        public DateTime expiry_datetime { get; set; }
    }
}
