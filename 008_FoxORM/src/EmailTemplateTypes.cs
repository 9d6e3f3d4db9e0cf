/*
 * Numbers the template kinds for email, SMS and PKPass messages, with alias names for several
 * email kinds.
 */
using System.Data.Entity;

namespace Fox.ORM
{
    /// <summary>
    /// Email kinds use 1 to 77, and each SMS value is 100 above an email value, so PermitCreated 41
    /// pairs with SMSPermitCreated 141. The pairing is not complete in the other direction, because
    /// there is no value 113 to 115 or 120 for VisitRejected, VisitAuthorised, VisitAuthorisation
    /// or NotifyVisitorOfVisitAuthorisation.
    /// </summary>
    public enum EmailTemplateTypes
    {
        VisitorPrebook = 1,
        CheckIn = 2,
        AutoCheckOut = 3,
        HostPrebook = 4,
        GroupCheckIn = 5,
        CompanyPrebook = 6,
        CheckInFailure = 7,
        PrebookToCompany = 8,

        VisitorArrival = 10,
        VisitorCheckout = 11,
        Checkout = 12,

        VisitRejected = 13,
        VisitAuthorised = 14,
        VisitAuthorisation = 15,

        NotifyVisitorOfVisitCancelled = 16,
        NotifyHostOfVisitCancelled = 17,
        NotifyCompanyOfVisitCancelled = 18,

        NotifyHostOfVisitorCancelled = 19,
        NotifyVisitorOfVisitAuthorisation = 20,

        WebsiteAccessUser = 21,
        WebsiteAccessCompany = 22,

        Job = 31,

        PermitCreated = 41,
        PermitAuthorisation = 42,
        PermitAuthorised = 43,
        PermitExpiring = 44,
        PermitAuthorisedVisitor = 45, //visitor applied permit was authorised
        PermitExpiringVisitor = 46, // visitor applied permit will expire soon

        PermitWebsiteAccessVisitor = 51,
        PermitWebsiteAccessCompany = 52,

        UserNewLogin = 61,
        CompanyNewLogin = 62,
        UserChangePassword = 63,
        CompanyChangePassword = 64,

        DocumentExpiring = 74,
        DocumentExpiringVisitor = 76,
        DocumentExpiringCompany = 77,

        SMSVisitorPrebook = 101,
        SMSCheckIn = 102,
        SMSAutoCheckOut = 103,
        SMSHostPrebook = 104,
        SMSGroupCheckIn = 105,
        SMSCompanyPrebook = 106,
        SMSCheckInFailure = 107,
        SMSPrebookToCompany = 108,

        SMSVisitorArrival = 110,
        SMSVisitorCheckout = 111,
        SMSCheckout = 112,

        SMSVisitorOfVisitCancelled = 116,
        SMSHostOfVisitCancelled = 117,
        SMSCompanyOfVisitCancelled = 118,

        SMSHostOfVisitorCancelled = 119,

        SMSWebsiteAccessUser = 121,
        SMSWebsiteAccessCompany = 122,

        SMSJob = 131,

        SMSPermitCreated = 141,
        SMSPermitAuthorisation = 142,
        SMSPermitAuthorised = 143,
        SMSPermitExpiring = 144,
        SMSPermitAuthorisedVisitor = 145, //visitor applied permit was authorised
        SMSPermitExpiringVisitor = 146, // visitor applied permit will expire soon

        SMSPermitWebsiteAccessVisitor = 151,
        SMSPermitWebsiteAccessCompany = 152,

        SMSUserNewLogin = 161,
        SMSCompanyNewLogin = 162,
        SMSUserPassword = 163,
        SMSCompanyPassword = 164,

        SMSDocumentExpiring = 174,
        SMSDocumentExpiringVisitor = 176,
        SMSDocumentExpiringCompany = 177,

        /// <summary>
        /// PKPass kinds take 201 to 203, above every SMS code.
        /// </summary>
        PKPassVisitor = 201,
        PKPassUser = 202,
        PKPassCustomField = 203,
        /// <summary>
        /// The names from here to CanceledVisitorEmailToHost each equal an earlier kind; for
        /// example, VisitorCheckedIn is VisitorArrival (10). A switch therefore cannot list both
        /// names as separate cases, and ToString may return either one.
        /// </summary>
        HostAndVisitorAreCheckedIn = CheckIn,
        VisitorCheckedIn = VisitorArrival,
        VisitorCheckedOut = VisitorCheckout,
        VisitorCheckInFailed = CheckInFailure,
        CanceledVisitEmailToVisitor = NotifyVisitorOfVisitCancelled,
        CanceledVisitEmailToHost = NotifyHostOfVisitCancelled,
        CanceledVisitCompanyEmailToHost = NotifyCompanyOfVisitCancelled,
        CanceledVisitorEmailToHost = NotifyHostOfVisitorCancelled,
        /// <summary>
        /// Permit kinds from 301 group by holder: visit 301-306, user 307-312, company 313-318 and
        /// visit company user 319-322. The request, approve and reject kinds follow at 323-325.
        /// These values are separate from the 41-46 permit kinds.
        /// </summary>
        VisitPermitCreated = 301,
        VisitPermitRequiresAuth = 302,
        VisitPermitAuthorised = 303,
        VisitPermitExpired = 304,
        VisitPermitAuthorised_PermitHolderBeingNotified = 305,
        VisitPermitAuthorised_OtherUsersBeingNotified = 306,
        UserPermitCreated = 307,
        UserPermitRequiresAuth = 308,
        UserPermitAuthorised = 309,
        UserPermitExpired = 310,
        UserPermitAuthorised_PermitHolderBeingNotified = 311,
        UserPermitAuthorised_OtherUsersBeingNotified = 312,
        CompanyPermitCreated = 313,
        CompanyPermitRequiresAuth = 314,
        CompanyPermitAuthorised = 315,
        CompanyPermitExpired = 316,
        CompanyPermitAuthorised_PermitHolderBeingNotified = 317,
        CompanyPermitAuthorised_OtherUsersBeingNotified = 318,
        VisitCompanyUserPermitCreated = 319,
        VisitCompanyUserPermitRequiresAuth = 320,
        VisitCompanyUserPermitAuthorised = 321,
        VisitCompanyUserPermitExpired = 322,
        RequestVisitPermitToHost = 323,
        ApproveVisitPermitToRequestor = 324,
        RejectVisitPermitToRequestor = 325,
        /// <summary>
        /// After the permit block come the check-out failure and smart card kinds, 326 to 328.
        /// </summary>
        VisitorCheckOutFailed = 326,
        SmartCardIssued = 327,
        SmartCardReturned = 328
    }
}
