/*
 * Defines two JSON shapes. AddTokenModel describes a token by type, value and lost flag, with an
 * optional id. TokenTypeModel pairs a token type's key text with its integer value.
 */
using Newtonsoft.Json;

namespace SkyVisitorServiceLibrary.Models
{
    public class AddTokenModel
    {
        [JsonProperty]
        public int? id { get; set; }
        [JsonProperty]
        public string tokenType { get; set; }
        [JsonProperty]
        public string tokenValue { get; set; }
        [JsonProperty]
        public bool isLost { get; set; }
    }

    public class TokenTypeModel
    {
        [JsonProperty]
        public string key { get; set; }
        [JsonProperty]
        public int value { get; set; }
    }

}
