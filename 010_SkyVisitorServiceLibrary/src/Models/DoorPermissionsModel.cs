/*
 * Describes door permissions as a list of access-level ids plus individual permissions, each
 * pairing an Id with a TimezoneId. Either list stays null when the payload omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SkyVisitorServiceLibrary.Models
{
    public class DoorPermissionsModel
    {
        [JsonProperty]
        public List<int> AccessLevels { get; set; }
        [JsonProperty]
        public List<IndividualPermission> IndividualPermissions { get; set; }
    }

    public class IndividualPermission
    {
        [JsonProperty]
        public int Id { get; set; }
        [JsonProperty]
        public int TimezoneId { get; set; }
    }
}
