/*
 * Binds one event record from JSON and exposes it through IEvent. Every value-typed member is
 * nullable, so fields missing from the payload stay null instead of becoming 0 or false. Members
 * typed object accept whatever JSON shape arrives, such as a string, a number or null. A consumer
 * must test these for null and check the runtime type of the object members before using them.
 */
using Newtonsoft.Json;
using SkyVisitorServiceLibrary.Interfaces;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetEventModel
         : IEvent
    {
        [JsonProperty]
        public System.DateTime? eventTime { get; set; }
        [JsonProperty]
        public int? id { get; set; }
        [JsonProperty]
        public object deviceName { get; set; }
        [JsonProperty]
        public object cardNo { get; set; }
        [JsonProperty]
        public int? eventType { get; set; }
        [JsonProperty]
        public string eventDescription { get; set; }
        [JsonProperty]
        public int? eventSubType { get; set; }
        [JsonProperty]
        public string eventDetails { get; set; }
        [JsonProperty]
        public object linkedEvent { get; set; }
        [JsonProperty]
        public object firstName { get; set; }
        [JsonProperty]
        public object middleName { get; set; }
        [JsonProperty]
        public string surname { get; set; }
        [JsonProperty]
        public int? userID { get; set; }
        [JsonProperty]
        public int? priority { get; set; }
        [JsonProperty]
        public object address { get; set; }
        [JsonProperty]
        public object peripheralID { get; set; }
        [JsonProperty]
        public object ioBoardID { get; set; }
        [JsonProperty]
        public int? doorGroupID { get; set; }
        [JsonProperty]
        public bool? deviceDeleted { get; set; }
    }
}
