/*
 * Defines the user record that Json.NET binds, its CustomField entries pairing an integer Id with
 * a string Value, and GetUserModel, whose MyArray holds a list of users. Nullable flags and dates
 * stay null when the payload omits them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetUserModel
    {
        [JsonProperty]
        public List<UserModel> MyArray { get; set; }
    }

    public class CustomField
    {
        [JsonProperty]
        public int Id { get; set; }
        [JsonProperty]
        public string Value { get; set; }
    }

    public class UserModel
    {
        [JsonProperty]
        public int Id { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public DateTime? ExpiryDate { get; set; }
        [JsonProperty]
        public DateTime? ActivateDate { get; set; }
        [JsonProperty]
        public string PIN { get; set; }
        [JsonProperty]
        public string Telephone { get; set; }
        [JsonProperty]
        public string Extension { get; set; }
        [JsonProperty]
        public string Fax { get; set; }
        [JsonProperty]
        public bool? IsAntiPassbackUser { get; set; }
        [JsonProperty]
        public bool? IsAlarmUser { get; set; }
        [JsonProperty]
        public bool? IsLockdownExempt { get; set; }
        [JsonProperty]
        public bool? HasImage { get; set; }
        /// <summary>
        /// Null when absent from the payload. GetThirdPartyRefModel reads slots 9 and 10 here, and
        /// GetThirdPartyUsers needs this list non-null for every user.
        /// </summary>
        [JsonProperty]
        public List<CustomField> CustomFields { get; set; }
    }
}
