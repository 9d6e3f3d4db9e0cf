/*
 * Pairs an access level's numeric Id with its Name for Json.NET binding.
 */
using Newtonsoft.Json;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetAccessLevelsModel
    {
        [JsonProperty]
        public int Id { get; set; }
        [JsonProperty]
        public string Name { get; set; }
    }
}
