/*
 * Reads and writes two custom-field slots of a UserModel: id 9 holds an email address, and id 10
 * holds a reference formed from THIRD_PARTY_PREFIX and a Guid. CreateCustomFieldList builds these
 * slots for a new user, and GetThirdPartyUsers keeps only users whose slot 10 starts with the
 * prefix. The copying constructor lifts the slots into Email and Position, and their setters write
 * back into CustomFields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkyVisitorServiceLibrary.Models
{
    public class GetThirdPartyRefModel : UserModel
    {
        /// <summary>
        /// These are matched against CustomField.Id, not list positions, so the order of entries
        /// does not matter.
        /// </summary>
        private const int EMAIL_CF_INDEX = 9;
        private const int SKYVISITORID_CF_INDEX = 10;

        private const string THIRD_PARTY_PREFIX = "SkyVisitorId:";

        public GetThirdPartyRefModel()
        {
            CustomFields = new List<CustomField>();
        }

        /// <summary>
        /// CustomFields is assigned, not copied, so later Email or Position writes also change
        /// user's list. With a null user, CustomFields stays null, and Email and Position keep
        /// their empty-string defaults.
        /// </summary>
        public GetThirdPartyRefModel(UserModel user, string thirdPartyRef)
        {
            thirdPartyUserId = thirdPartyRef;
            if (user != null)
            {
                ActivateDate = user.ActivateDate;
                CustomFields = user.CustomFields;
                ExpiryDate = user.ExpiryDate;
                Extension = user.Extension;
                Fax = user.Fax;
                FirstName = user.FirstName;
                HasImage = user.HasImage;
                Id = user.Id;
                IsAlarmUser = user.IsAlarmUser;
                IsAntiPassbackUser = user.IsAntiPassbackUser;
                IsLockdownExempt = user.IsLockdownExempt;
                LastName = user.LastName;
                PIN = user.PIN;
                Telephone = user.Telephone;
            }

            if (CustomFields != null)
            {
                // A missing slot yields null, which the setter then appends as a new entry with a
                // null Value. Example: if slot 10 holds the prefix plus Guid g, Position gets that
                // whole text, while GetThirdPartyUsers passes only g's text as thirdPartyUserId.
                Email = CustomFields.Where(cf => cf.Id == EMAIL_CF_INDEX).Select(cf => cf.Value).FirstOrDefault();
                Position = CustomFields.Where(cf => cf.Id == SKYVISITORID_CF_INDEX).Select(cf => cf.Value).FirstOrDefault();
            }
        }

        private string _Email = "";
        [JsonProperty]
        public string Email
        {
            get { return _Email; }
            // Updates the backing field and the first slot 9 entry together, appending an entry if
            // none exists. CustomFields must be non-null, which the parameterless constructor
            // ensures.
            set
            {
                _Email = value;
                CustomField cf = CustomFields.Where(x => x.Id == EMAIL_CF_INDEX).FirstOrDefault();
                if (cf == null)
                {
                    CustomFields.Add(new CustomField { Id = EMAIL_CF_INDEX, Value = value });
                }
                else
                {
                    cf.Value = value;
                }
            }
        }

        private string _Position = "";
        [JsonProperty]
        public string Position
        {
            get { return _Position; }
            // Same write-back as Email, applied to slot 10.
            set
            {
                _Position = value;
                CustomField cf = CustomFields.Where(x => x.Id == SKYVISITORID_CF_INDEX).FirstOrDefault();
                if (cf == null)
                {
                    CustomFields.Add(new CustomField { Id = SKYVISITORID_CF_INDEX, Value = value });
                }
                else
                {
                    cf.Value = value;
                }
            }
        }

        private static string CreateThirdPartyRef(Guid userId)
        {
            return THIRD_PARTY_PREFIX + userId.ToString();
        }

        public static List<CustomField> CreateCustomFieldList(Guid userId, string emailAddress)
        {
            List<CustomField> newCustomFields = new List<CustomField>();
            // Slot 10 always comes first; slot 9 is added only for a non-empty address, so the
            // list has one or two entries.
            newCustomFields.Add(new CustomField { Id = SKYVISITORID_CF_INDEX, Value = CreateThirdPartyRef(userId) });
            if (!string.IsNullOrEmpty(emailAddress))
            {
                newCustomFields.Add(new CustomField { Id = EMAIL_CF_INDEX, Value = emailAddress });
            }
            return newCustomFields;
        }

        public static List<GetThirdPartyRefModel> GetThirdPartyUsers(List<UserModel> allUsers)
        {
            // Every user needs non-null CustomFields. Users whose slot 10 is absent, empty or
            // lacks the prefix are dropped, and the rest keep their list order.
            List<GetThirdPartyRefModel> thirdPartyUsers = allUsers.Select(u => new { u = u, position = u.CustomFields.Where(x => x.Id == SKYVISITORID_CF_INDEX).FirstOrDefault()?.Value })
                .Where(d => !string.IsNullOrEmpty(d.position)).Where(d => d.position.StartsWith(THIRD_PARTY_PREFIX))
                .Select(d => new GetThirdPartyRefModel(d.u, d.position.Substring(THIRD_PARTY_PREFIX.Length))).ToList();

            return thirdPartyUsers;
        }

        [JsonProperty]
        public string thirdPartyUserId { get; set; }
    }
}
