/*
 * Binds a department's name and nullable id; a missing id stays null.
 */
using Newtonsoft.Json;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetDepartmentModel
    {
        [JsonProperty]
        public string name { get; set; }
        [JsonProperty]
        public int? id { get; set; }
    }
}
