/*
 * Lists configuration setting codes and the kinds of input used to show them.
 */
namespace Fox.ORM
{
    /// <summary>
    /// The values fall into hundreds: 1xx website, 2xx booker and 9xx global. A units digit of 9
    /// sits beside its base code, as WebsiteCompany 131 sits beside WebsiteCompanyFuzzy 139.
    /// </summary>
    public enum ConfigurationTypes { WebsitePrebookingVisit = 101, WebsitePrebookingHost = 102, WebsitePrebookingVisitor = 103, WebsitePrebookingFuzzy = 109
        , WebsiteSystemUser = 121, WebsiteSystemUserFuzzy = 129
        , WebsiteCompany = 131, WebsiteCompanyFuzzy = 139
        , BookerPrebookingVisit = 201, BookerPrebookingHost = 202, BookerPrebookingVisitor = 203, BookerPrebookingConfirmation = 204
        , BookerVisitor = 211, BookerSystemUser = 221, BookerCompany = 231, EditOtherUsersVisit = 241
        , GlobalIssuableItems = 901, GlobalNotifications = 911, GlobalNotificationsEmail = 912, GlobalVisitLocationsUseHost = 921, GlobalLocationsNewUser = 922, GlobalLocationsNewUserRoot = 923, GlobalLocationsNewCompanyRoot = 928
        , GlobalUserPasswordExpires = 931
        , GlobalPrebookingRecurrence = 951
        , GlobalDocumentContentDates = 961
        , GlobalCompanyPasswordExpires = 971
        , GlobalPermitIncludePermitVersionNumberAndLocation = 981,
        /// <summary>
        /// These two continue the 98x numbering of the global permit setting but have no Global
        /// prefix.
        /// </summary>
        DefaultToRootLocation = 982,
        VisitorEmailToMainHostOnly = 983
    }

    /// <summary>
    /// Title is 0, so a default-initialised value reads as Title.
    /// </summary>
    public enum ConfigurationDataTypes { Title = 0, Text = 1, Date = 2, RadioButton = 3, Checkbox = 4, Dropdown = 5 }
}
