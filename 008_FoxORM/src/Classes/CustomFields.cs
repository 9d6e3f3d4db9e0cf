/*
 * Expands custom-field placeholders in a text template and lists the custom field types a template
 * refers to. A placeholder has the form +CUSTOMFIELD.<id>+ and may carry a QRCODE., PKPASSLINK.,
 * SHORTPKPASSLINK., PKPASSDOWNLOAD. or SHORTPKPASSDOWNLOAD. qualifier before the numeric id. An
 * older form puts the qualifier in front of CUSTOMFIELD. ParseTemplate replaces each placeholder
 * with one of three things: a stored field value found through the visit user, visit, user or
 * company passed in; a QR code image URL; or a PKPass link built by GetPKPassURL and optionally
 * shortened through GoogleShortURL. ParseCustomFieldTypeList walks the same placeholders without
 * changing the text, and all database access goes through the BriroTo context supplied by the
 * caller.
 */
using System;
using FenraFen;
using System.Linq;
using System.Collections.Generic;

namespace Fox.ORM.Classes
{
    public class CustomFields
    {
        /// <summary>
        /// Returns the enabled CustomFieldType rows named by the template's +CUSTOMFIELD.
        /// placeholders, in order of first appearance, and never changes the template. A
        /// placeholder is skipped when its id does not parse, its type does not exist or is
        /// disabled, or it has no closing '+'. An empty template gives an empty list.
        /// </summary>
        public static List<CustomFieldType> ParseCustomFieldTypeList(string Template, BriroTo db)
        {
            List<CustomFieldType> CustomFieldTypes = new List<CustomFieldType>();
            int Offset = 0;
            // The search runs on an upper-cased copy so the prefix matches in any case, but the
            // positions are used on the original string; Offset is where the prefix's '+' sits.
            while ((Offset = Template.ToUpper().IndexOf("+CUSTOMFIELD.", Offset)) != -1)
            {
                // The closing '+' is the next one after the opening one, so the id text is
                // everything between the 13-character '+CUSTOMFIELD.' prefix and that '+'. With no
                // later '+', the placeholder is ignored.
                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    int FragmentOffset = 0;
                    // Example: for '+CUSTOMFIELD.QRCODE.12+' at Offset 0, End is 22 and
                    // FieldTypeId is 'QRCODE.12'.
                    string FieldTypeId = Template.Substring(Offset + 13, End - (Offset + 13)).ToUpper();

                    // At most one qualifier is stripped: FragmentOffset becomes its length
                    // including the trailing dot, or stays 0 for a bare id. For 'QRCODE.12' it
                    // becomes 7, leaving '12'.
                    bool blnPKPassLink = FieldTypeId.StartsWith("QRCODE.");
                    if (blnPKPassLink) FragmentOffset += 7;
                    else
                    {
                        bool blnPKPassDownload = FieldTypeId.StartsWith("PKPASSLINK.");
                        if (blnPKPassDownload) FragmentOffset += 11;
                        else
                        {
                            bool blnShortPKPassLink = FieldTypeId.StartsWith("SHORTPKPASSLINK.");
                            if (blnShortPKPassLink) FragmentOffset += 16;
                            else
                            {
                                bool blnShortPKPassDownload = FieldTypeId.StartsWith("PKPASSDOWNLOAD.");
                                if (blnShortPKPassDownload) FragmentOffset += 15;
                                else
                                {
                                    bool blnShortPKPassDownloadSubStr = FieldTypeId.StartsWith("SHORTPKPASSDOWNLOAD.");
                                    if (blnShortPKPassDownloadSubStr) FragmentOffset += 20;
                                }
                            }
                        }
                    }

                    // A qualifier not listed above, or any extra text around the number, makes
                    // TryParse fail and the placeholder is skipped.
                    if (Int32.TryParse(FieldTypeId.Substring(FragmentOffset), out CustomFieldTypeId))
                    {
                        // Unlike the lookup in GetPKPassURL, this one also requires IsEnabled, so
                        // disabled types never reach the result.
                        CustomFieldType ct = db.CustomFieldTypes
                            .Where(cft => cft.CustomFieldTypeId == CustomFieldTypeId)
                            .Where(cft => cft.IsEnabled)
                            .FirstOrDefault();

                        if (ct != null)
                        {
                            // Contains checks with Equals before adding, so a type equal to one
                            // already listed is not added again.
                            if (!CustomFieldTypes.Contains(ct)) 
                            {
                                CustomFieldTypes.Add(ct);
                            }
                        }
                    }
                }
                // Moving one past the opening '+' always makes progress. The next match can only
                // start at End or later, because no '+' lies between the two.
                Offset++;
            }

            return CustomFieldTypes;
        }

        /// <summary>
        /// Returns the template with its placeholders expanded in two stages: first every
        /// '+CUSTOMFIELD.[qualifier.]&lt;id&gt;+' placeholder, then the older
        /// '+&lt;qualifier&gt;.CUSTOMFIELD.&lt;id&gt;+' forms in four further passes. Plain and
        /// QRCODE placeholders take their value from the first CustomField found through VisitUser,
        /// then Visit, then User, then Company, and any null entity is skipped in that chain. The
        /// PKPass forms become links from GetPKPassURL.
        /// </summary>
        public static String ParseTemplate(string Template, VisitEvent VisitEvent, VisitUser VisitUser, Visit Visit, User User, Company Company, string WebServerURL, string Domain, BriroTo db)
        {
            int Offset = 0;
            // One shortener instance serves every short-link placeholder in both stages.
            GoogleShortURL googleShortURL = new GoogleShortURL();

            // Template is rebuilt with Remove and Insert inside the loop, so each search
            // upper-cases the current text again and Offset always refers to the latest version.
            while ((Offset = Template.ToUpper().IndexOf("+CUSTOMFIELD.", Offset)) != -1)
            {
                CustomField customField = null;

                // The flags record which qualifier this placeholder carries. They are reset on
                // every iteration, so a qualifier never carries over to the next placeholder.
                bool blnQRCode = false;
                bool blnPKPassLink = false;
                bool blnShortPKPassLink = false;
                bool blnPKPassDownload = false;
                bool blnShortPKPassDownload = false;

                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    int FragmentOffset = 0;

                    string FieldTypeId = Template.Substring(Offset + 13, End - (Offset + 13)).ToUpper();
                    // The assignments inside the conditions set at most one flag and set
                    // FragmentOffset to that qualifier's length with its dot; for example
                    // 'PKPASSDOWNLOAD.7' gives 15 and the id '7'.
                    if (blnQRCode = FieldTypeId.StartsWith("QRCODE.")) FragmentOffset += 7;
                    else if (blnPKPassLink = FieldTypeId.StartsWith("PKPASSLINK.")) FragmentOffset += 11;
                    else if (blnShortPKPassLink = FieldTypeId.StartsWith("SHORTPKPASSLINK.")) FragmentOffset += 16;
                    else if (blnPKPassDownload = FieldTypeId.StartsWith("PKPASSDOWNLOAD.")) FragmentOffset += 15;
                    else if (blnShortPKPassDownload = FieldTypeId.StartsWith("SHORTPKPASSDOWNLOAD.")) FragmentOffset += 20;

                    // If the id does not parse, the placeholder is left in the text unchanged and
                    // the loop moves on.
                    if (Int32.TryParse(FieldTypeId.Substring(FragmentOffset), out CustomFieldTypeId))
                    {
                        // PKPass placeholders need no stored field value. The placeholder is
                        // removed first and a link is inserted at the same position.
                        if (blnPKPassLink || blnShortPKPassLink || blnPKPassDownload || blnShortPKPassDownload)
                        {
                            Template = Template.Remove(Offset, End - Offset + 1);
                            if (blnPKPassLink || blnPKPassDownload)
                            {
                                // When WebServerURL or Domain is empty, the placeholder is removed
                                // and nothing is inserted in its place.
                                if (WebServerURL != String.Empty && Domain != String.Empty)
                                {
                                    string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db);
                                    // The download variants differ from the link variants only by
                                    // the '&dl=1' query suffix.
                                    if (blnPKPassDownload) value += "&dl=1";
                                    Template = Template.Insert(Offset, value);
                                }
                            }
                            else if (blnShortPKPassLink || blnShortPKPassDownload)
                            {
                                if (WebServerURL != String.Empty && Domain != String.Empty)
                                {
                                    string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db);
                                    if (blnShortPKPassDownload) value += "&dl=1";
                                    // ShortURL writes its result back into value, so the short
                                    // form is what gets inserted.
                                    googleShortURL.ShortURL(value, out value);
                                    Template = Template.Insert(Offset, value);
                                }
                            }
                        }
                        else
                        {
                            // The stored value is looked up through each available entity in turn:
                            // VisitUser, Visit, User, then Company. The first match wins, and
                            // later lookups run only while customField is still null.
                            if (VisitUser != null)
                            {
                                // A stored value can belong to the entity itself (GuidId) or to a
                                // location (IntId). The location used is the youngest common
                                // ancestor of the entity's locations, computed against all of
                                // db.Locations.
                                Location CommonLocation = Location.GetYoungestCommonAncestor(VisitUser.Visit.Locations.ToList(), db.Locations.ToList());
                                // For a visit user, a field stored against the user, against the
                                // visit user, or against the common location all qualify.
                                // FirstOrDefault runs with no ordering applied, so when several
                                // rows match, the query decides which one is used.
                                customField = db.CustomFields
                                        .Where(cf => ((cf.GuidId == VisitUser.UserId && cf.CustomFieldTypeId == CustomFieldTypeId) ||
                                                (cf.GuidId == VisitUser.VisitUserId && cf.CustomFieldTypeId == CustomFieldTypeId) ||
                                                (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == CustomFieldTypeId)
                                        )).FirstOrDefault();
                                if (customField != null)
                                {
                                    // The whole placeholder, from its '+' to the closing '+', is
                                    // End - Offset + 1 characters long. Removing it before
                                    // inserting puts the value exactly where the placeholder was.
                                    Template = Template.Remove(Offset, End - Offset + 1);
                                    if (blnQRCode)
                                    {
                                        if (WebServerURL != String.Empty && Domain != String.Empty)
                                        {
                                            // A QRCODE placeholder becomes a URL to GetQrCode.aspx
                                            // under WebServerURL, with domain and Data query
                                            // values; the stored value itself is not inserted.
                                            // Without WebServerURL and Domain the placeholder is
                                            // only removed.
                                            string tmp = UrlHelper.UrlCombine(WebServerURL, "ImageGetters/GetQrCode.aspx?");
                                            tmp += String.Format("domain={0}&Data={1}", Domain, String.Format("{0}", customField.DataValue));
                                            Template = Template.Insert(Offset, tmp);
                                        }
                                    }
                                    else Template = Template.Insert(Offset, customField.DataValue);
                                }
                            }
                            if (customField == null && Visit != null)
                            {
                                // Same lookup as for the visit user, but only fields stored
                                // against the visit or its common location qualify.
                                Location CommonLocation = Location.GetYoungestCommonAncestor(Visit.Locations.ToList(), db.Locations.ToList());
                                customField = db.CustomFields
                                        .Where(cf => ((cf.GuidId == Visit.VisitId && cf.CustomFieldTypeId == CustomFieldTypeId) ||
                                            (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == CustomFieldTypeId)
                                    )).FirstOrDefault();
                                if (customField != null)
                                {
                                    Template = Template.Remove(Offset, End - Offset + 1);
                                    if (blnQRCode)
                                    {
                                        if (WebServerURL != String.Empty && Domain != String.Empty)
                                        {
                                            string tmp = UrlHelper.UrlCombine(WebServerURL, "ImageGetters/GetQrCode.aspx?");
                                            tmp += String.Format("domain={0}&Data={1}", Domain, String.Format("{0}", customField.DataValue));
                                            Template = Template.Insert(Offset, tmp);
                                        }
                                    }
                                    else Template = Template.Insert(Offset, customField.DataValue);
                                }                               
                            }
                            if (customField == null && User != null)
                            {
                                // For a user, the common location is taken from UserLocations
                                // rather than from a Locations collection.
                                Location CommonLocation = Location.GetYoungestCommonAncestor(User.UserLocations.ToList(), db.Locations.ToList());
                                customField = db.CustomFields
                                        .Where(cf => ((cf.GuidId == User.UserId && cf.CustomFieldTypeId == CustomFieldTypeId) ||
                                                (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == CustomFieldTypeId)
                                        )).FirstOrDefault();
                                if (customField != null)
                                {
                                    Template = Template.Remove(Offset, End - Offset + 1);
                                    if (blnQRCode)
                                    {
                                        if (WebServerURL != String.Empty && Domain != String.Empty)
                                        {
                                            string tmp = UrlHelper.UrlCombine(WebServerURL, "ImageGetters/GetQrCode.aspx?");
                                            tmp += String.Format("domain={0}&Data={1}", Domain, String.Format("{0}", customField.DataValue));
                                            Template = Template.Insert(Offset, tmp);
                                        }
                                    }
                                    else Template = Template.Insert(Offset, customField.DataValue);
                                }
                            }
                            if (customField == null && Company != null)
                            {
                                // Company is the last source tried; its fields match on CompanyId
                                // or on the company's common location.
                                Location CommonLocation = Location.GetYoungestCommonAncestor(Company.Locations.ToList(), db.Locations.ToList());
                                customField = db.CustomFields
                                        .Where(cf => ((cf.GuidId == Company.CompanyId && cf.CustomFieldTypeId == CustomFieldTypeId) ||
                                                (cf.IntId == CommonLocation.LocationId && cf.CustomFieldTypeId == CustomFieldTypeId)
                                        )).FirstOrDefault();
                                if (customField != null)
                                {
                                    Template = Template.Remove(Offset, End - Offset + 1);
                                    if (blnQRCode)
                                    {
                                        if (WebServerURL != String.Empty && Domain != String.Empty)
                                        {
                                            string tmp = UrlHelper.UrlCombine(WebServerURL, "ImageGetters/GetQrCode.aspx?");
                                            tmp += String.Format("domain={0}&Data={1}", Domain, String.Format("{0}", customField.DataValue));
                                            Template = Template.Insert(Offset, tmp);
                                        }
                                    }
                                    else Template = Template.Insert(Offset, customField.DataValue); ;
                                }
                            }

                            if (customField == null)
                            {
                                //Final tweak to blank out any remaining fields that have not been matched
                                Template = Template.Remove(Offset, End - Offset + 1);
                            }
                        }
                    }
                }
                // The next search starts one character past the placeholder's start. Inserted text
                // is therefore scanned again from its second character, so a stored value that
                // contains a '+CUSTOMFIELD.' placeholder is expanded too.
                Offset++;
            }

            // These later passes handle the older "+PKPASSLINK.CUSTOMFIELD.<id>+" ordering. Here
            // the 24-, 28-, 29- and 33-character offsets are the lengths of each prefix including
            // the leading '+'.
            Offset = 0;
            // The first stage cannot match these forms, because the character before
            // 'CUSTOMFIELD.' is a '.' rather than a '+'. The id must be the whole text up to the
            // next '+'; for example '+PKPASSLINK.CUSTOMFIELD.5+' yields 5.
            while ((Offset = Template.ToUpper().IndexOf("+PKPASSLINK.CUSTOMFIELD.", Offset)) != -1)
            {
                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    if (Int32.TryParse(Template.Substring(Offset + 24, End - (Offset + 24)), out CustomFieldTypeId))
                    {
                        Template = Template.Remove(Offset, End - Offset + 1);
                        // WebServerURL and Domain are not checked in these passes. GetPKPassURL
                        // returns an empty string when either is empty, and the placeholder is
                        // replaced by whatever it returns.
                        string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db);
                        Template = Template.Insert(Offset, value);
                    }
                }
                Offset++;
            }

            Offset = 0;
            while ((Offset = Template.ToUpper().IndexOf("+PKPASSDOWNLOAD.CUSTOMFIELD.", Offset)) != -1)
            {
                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    if (Int32.TryParse(Template.Substring(Offset + 28, End - (Offset + 28)), out CustomFieldTypeId))
                    {
                        Template = Template.Remove(Offset, End - Offset + 1);
                        // '&dl=1' marks the download variant, as in the first stage.
                        string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db) + "&dl=1";
                        Template = Template.Insert(Offset, value);
                    }
                }
                Offset++;
            }

            Offset = 0;
            while ((Offset = Template.ToUpper().IndexOf("+SHORTPKPASSLINK.CUSTOMFIELD.", Offset)) != -1)
            {
                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    if (Int32.TryParse(Template.Substring(Offset + 29, End - (Offset + 29)), out CustomFieldTypeId))
                    {
                        Template = Template.Remove(Offset, End - Offset + 1);
                        string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db);
                        // The link is shortened in place through the same shortener instance used
                        // in the first stage.
                        googleShortURL.ShortURL(value, out value);
                        Template = Template.Insert(Offset, value);
                    }
                }
                Offset++;
            }

            Offset = 0;
            while ((Offset = Template.ToUpper().IndexOf("+SHORTPKPASSDOWNLOAD.CUSTOMFIELD.", Offset)) != -1)
            {
                int End = Template.IndexOf('+', Offset + 1);
                if (End != -1)
                {
                    int CustomFieldTypeId;
                    if (Int32.TryParse(Template.Substring(Offset + 33, End - (Offset + 33)), out CustomFieldTypeId))
                    {
                        Template = Template.Remove(Offset, End - Offset + 1);
                        string value = GetPKPassURL(CustomFieldTypeId, VisitEvent, VisitUser, Visit, User, WebServerURL, Domain, db) + "&dl=1";
                        googleShortURL.ShortURL(value, out value);
                        Template = Template.Insert(Offset, value);
                    }
                }
                Offset++;
            }
            
            return Template;
        }

        /// <summary>
        /// Builds a PKPass link for a custom field type. It uses the type's FieldType to choose the
        /// id of the entity the pass is for, then passes that id as 'cf' and the type id as 'cft'
        /// to CreatePKPassLink. Returns an empty string when the type id is unknown, no id could be
        /// chosen, or WebServerURL or Domain is empty.
        /// </summary>
        private static string GetPKPassURL(int CustomFieldTypeId, VisitEvent VisitEvent, VisitUser VisitUser, Visit Visit, User User, string WebServerURL, string Domain, BriroTo db)
        {
            // This instance is separate from ParseTemplate's and is used here only for
            // CreatePKPassLink.
            GoogleShortURL googleShortURL = new GoogleShortURL();

            // There is no IsEnabled filter here, so a disabled type still produces a link.
            CustomFieldType cft = db.CustomFieldTypes
                .Where(cft1 => cft1.CustomFieldTypeId == CustomFieldTypeId)
                .FirstOrDefault();

            if (cft != null)
            {
                string value = string.Empty;

                // For the user-based types the most specific object wins: the VisitEvent's visit
                // user, then the VisitUser, then the User. For example, with VisitEvent null and
                // VisitUser set, the visit user's UserId is used.
                switch ((CustomFieldFieldType)cft.FieldType)
                {
                    case CustomFieldFieldType.User:
                        if (VisitEvent != null) value = VisitEvent.VisitUser.UserId.ToString();
                        else if (VisitUser != null) value = VisitUser.UserId.ToString();
                        else if (User != null) value = User.UserId.ToString();
                        break;
                    case CustomFieldFieldType.UserAndUserAndNVisitEvents:
                        if (VisitEvent != null) value = VisitEvent.VisitUser.UserId.ToString();
                        else if (VisitUser != null) value = VisitUser.UserId.ToString();
                        else if (User != null) value = User.UserId.ToString();
                        break;
                    // Company needs the user's CompanyId to have a value; without one, value stays
                    // empty and no link is made.
                    case CustomFieldFieldType.Company:
                        if (VisitEvent != null && VisitEvent.VisitUser.User.CompanyId.HasValue) value = VisitEvent.VisitUser.User.Company.CompanyId.ToString();
                        else if (VisitUser != null && VisitUser.User.CompanyId.HasValue) value = VisitUser.User.Company.CompanyId.ToString();
                        else if (User != null && User.CompanyId.HasValue) value = User.Company.CompanyId.ToString();
                        break;
                    // Location uses the youngest common ancestor of the first available entity's
                    // locations. Visit is consulted here, unlike in the user cases.
                    case CustomFieldFieldType.Location:
                        Location CommonLocation = null;
                        if (VisitEvent != null) CommonLocation = Location.GetYoungestCommonAncestor(VisitEvent.VisitUser.Visit.Locations.ToList(), db.Locations.ToList());
                        else if (VisitUser != null) CommonLocation = Location.GetYoungestCommonAncestor(VisitUser.Visit.Locations.ToList(), db.Locations.ToList());
                        else if (Visit != null) CommonLocation = Location.GetYoungestCommonAncestor(Visit.Locations.ToList(), db.Locations.ToList());
                        else if (User != null) CommonLocation = Location.GetYoungestCommonAncestor(User.UserLocations.ToList(), db.Locations.ToList());
                        if (CommonLocation != null) value = CommonLocation.LocationId.ToString();
                        break;
                    // A visit id comes only from the Visit argument, never from VisitUser or
                    // VisitEvent.
                    case CustomFieldFieldType.Visit:
                        if (Visit != null) value = Visit.VisitId.ToString();
                        break;
                    case CustomFieldFieldType.VisitUser:
                        if (VisitEvent != null) value = VisitEvent.VisitUser.VisitUserId.ToString();
                        else if (VisitUser != null) value = VisitUser.VisitUserId.ToString();
                        break;
                    // ACaS types leave value empty, so they never get a link.
                    case CustomFieldFieldType.ACaS:
                        break;
                    // All four visit-event action types identify the pass by the VisitEvent's own
                    // id.
                    case CustomFieldFieldType.VisitEventPreProcessAction:
                    case CustomFieldFieldType.VisitEventAcceptAction:
                    case CustomFieldFieldType.VisitEventRejectAction:
                    case CustomFieldFieldType.VisitEventConfirmAction:
                        if (VisitEvent != null) value = VisitEvent.VisitEventId.ToString();
                        break;
                }

                if (value != string.Empty)
                {
                    if (WebServerURL != String.Empty && Domain != String.Empty)
                    {
                        return googleShortURL.CreatePKPassLink(WebServerURL, Domain, "cf", value, "cft", cft.CustomFieldTypeId.ToString());
                    }
                }

            }

            return string.Empty;
        }
    }
}
