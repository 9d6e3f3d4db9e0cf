/*
 * Wraps two single sign-on web service calls whose replies are kept as XML. Each constructor
 * passes its arguments through SimpleAES().EncryptToString and calls the service from
 * WebServices.SingleSignOnService. It then runs the reply through DecryptString and parses it into
 * Response. A failure inside that try becomes a SingleSignOn document holding an ErrorMessage
 * instead of an exception. The properties read child elements of the SingleSignOn root on every
 * access and return 0, empty, null or an empty list when an element is missing, so a failed call
 * and an empty result differ only in ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FenraFen
{
    public class GetSingleSignOn
    {
        /// <summary>
        /// Returns 0 when the element is missing or its text is not an integer, because TryParse
        /// leaves temp at 0 on failure.
        /// </summary>
        public int IdProvider
        {
            get
            {
                int temp = 0;
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("IdProvider") != null) int.TryParse(Response.Element("SingleSignOn").Element("IdProvider").Value, out temp);
                return temp;
            }
        }
        public int IdProviderBinding
        {
            get
            {
                int temp = 0;
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("IdProviderBinding") != null) int.TryParse(Response.Element("SingleSignOn").Element("IdProviderBinding").Value, out temp);
                return temp;
            }
        }
        public string IdProviderUrl
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("IdProviderUrl") != null) return Response.Element("SingleSignOn").Element("IdProviderUrl").Value;
                else return string.Empty;
            }
        }
        public string IdProviderLogoutUrl
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("IdProviderLogoutUrl") != null) return Response.Element("SingleSignOn").Element("IdProviderLogoutUrl").Value;
                else return string.Empty;
            }
        }
        public string IdProviderField
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("IdProviderField") != null) return Response.Element("SingleSignOn").Element("IdProviderField").Value;
                else return string.Empty;
            }
        }
        public string Mappings
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("Mappings") != null) return Response.Element("SingleSignOn").Element("Mappings").Value;
                else return string.Empty;
            }
        }
        /// <summary>
        /// An empty element gives null, but non-empty text that is not a GUID makes the Guid
        /// constructor throw FormatException from this getter.
        /// </summary>
        public Guid? UserId
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("UserId") != null)
                {
                    string temp = Response.Element("SingleSignOn").Element("UserId").Value;
                    if (temp != string.Empty)
                        return new Guid(temp);
                }
                return null;
            }
        }
        /// <summary>
        /// Reads a comma-separated list and skips empty entries, so "a,,b" becomes two entries. Any
        /// entry that Guid.Parse rejects throws FormatException.
        /// </summary>
        public List<Guid> UserIds
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("UserIds") != null)
                {
                    string temp = Response.Element("SingleSignOn").Element("UserIds").Value;
                    return temp.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Guid.Parse).ToList();
                }
                else return new List<Guid>();
            }
        }
        /// <summary>
        /// The guard checks for a direct child, but the value is read through Descendants. More
        /// than one ErrorMessage anywhere under SingleSignOn makes SingleOrDefault throw
        /// InvalidOperationException.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("ErrorMessage") != null)
                    return Response.Descendants("SingleSignOn").Descendants("ErrorMessage").SingleOrDefault().Value;
                else return string.Empty;
            }
        }
        /// <summary>
        /// Public and settable. Every property above re-reads whatever document is assigned at the
        /// time of the call.
        /// </summary>
        public XDocument Response { get; set; }
        /// <param name="ProfileName">eg FAST</param>
        public GetSingleSignOn(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, string ProfileName, string SignOnKey = "", string Search = "")
        {
            // These encryptions and the service lookup sit outside the try, so their exceptions
            // reach the caller instead of becoming an ErrorMessage.
            string EncryptedEFConnection = new SimpleAES().EncryptToString(EFConnection);
            string EncryptedProfileName = new SimpleAES().EncryptToString(ProfileName);
            var WS = WebServices.SingleSignOnService(WebServerBaseUrl, WebsiteAlias);
            try
            {
                // This local Response shadows the property, which is why the parsed document is
                // assigned through this.Response.
                var Response = WS.GetSingleSignOn(EncryptedEFConnection, EncryptedProfileName, new SimpleAES().EncryptToString(SignOnKey), new SimpleAES().EncryptToString(Search));
                var DecryptedResponse = new SimpleAES().DecryptString(Response);
                this.Response = XDocument.Parse(DecryptedResponse);
            }
            catch (Exception ex)
            {
                // Escape replaces XML-special characters in the exception message, so characters
                // such as < or & in it do not break parsing of the error document.
                this.Response = XDocument.Parse("<?xml version=\"1.0\"?><SingleSignOn><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage></SingleSignOn>");
            }
        }
    }
    /// <summary>
    /// Follows the same request and reply pattern as GetSingleSignOn. It sends the user's GUID in
    /// its default hyphenated string form, plus ID, full name and email, each encrypted separately.
    /// Only ErrorMessage is read back.
    /// </summary>
    public class SetSingleSignOnUser
    {
        public string ErrorMessage
        {
            get
            {
                if (Response.Element("SingleSignOn") != null && Response.Element("SingleSignOn").Element("ErrorMessage") != null)
                    return Response.Descendants("SingleSignOn").Descendants("ErrorMessage").SingleOrDefault().Value;
                else return string.Empty;
            }
        }
        public XDocument Response { get; set; }
        /// <param name="ProfileName">eg FAST</param>
        public SetSingleSignOnUser(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, string ProfileName, Guid UserId, string ID = "", string Fullname = "", string Email = "")
        {
            // As in GetSingleSignOn, exceptions from these lines and the service lookup are not
            // caught.
            string EncryptedEFConnection = new SimpleAES().EncryptToString(EFConnection);
            string EncryptedProfileName = new SimpleAES().EncryptToString(ProfileName);
            var WS = WebServices.SingleSignOnService(WebServerBaseUrl, WebsiteAlias);
            try
            {
                var Response = WS.SetSingleSignOnUser(EncryptedEFConnection, EncryptedProfileName, new SimpleAES().EncryptToString(UserId.ToString()), new SimpleAES().EncryptToString(ID), new SimpleAES().EncryptToString(Fullname), new SimpleAES().EncryptToString(Email));
                var DecryptedResponse = new SimpleAES().DecryptString(Response);
                this.Response = XDocument.Parse(DecryptedResponse);
            }
            catch (Exception ex)
            {
                this.Response = XDocument.Parse("<?xml version=\"1.0\"?><SingleSignOn><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage></SingleSignOn>");
            }
        }
    }
}
