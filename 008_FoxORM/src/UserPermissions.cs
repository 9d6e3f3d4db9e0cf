/*
 * Numbers every permission a user can hold, grouped by range. Most values from 1001 to 1934 cover
 * logins, prebooking, visits, visitors, system users, reports, contractors, installers and
 * support. 2101 to 2824 cover configuration screens, 3201 covers languages, 5101 to 5503 cover
 * booker settings, and 7301 to 7444 cover field-level edits for system users and companies. Inside
 * a block the last digit often gives the action: 1 view, 2 add or new, 3 delete, 4 edit, as in
 * SystemUserView 1301 through SystemUserEdit 1304. Several names share a value with another name,
 * so one number maps back to more than one name.
 */
using System.Linq;

namespace Fox.ORM
{
  public enum UserPermissions
  {
        /// <summary>
        /// Unlike the other login permissions, this one is 3, outside the 1001 to 1011 login block.
        /// </summary>
        CanLoginToWebsite1_1 = 3,
        CanLoginToWebsite = 1001,
        CanLoginToBooker = 1002,
        CanLoginToBadgeDesigner = 1003,
        CanLoginToSkyTouch = 1004,
        CanLoginToExternal = 1011,

        /// <summary>
        /// Email calendar rights take 1071 and 1072, with view first.
        /// </summary>
        EmailCalendarView = 1071,
        EmailCalendarAmmend = 1072,

        /// <summary>
        /// Prebooking rights run from 1102 to 1133 with gaps such as 1101 and 1104. Casting a gap
        /// number to this type gives an unnamed value, and Enum.IsDefined returns false for it.
        /// </summary>
        PrebookingCreate = 1102,
        PrebookingDelete = 1103,
        PrebookingImportFromEmail = 1105,
        PrebookingImportVisitors = 1107,
        PrebookingCanCreateHosts = 1110,
        // ReSharper disable once InconsistentNaming
        PrebookingCanAddOtherHost = 1112,
    PrebookingCompanies=1113,
        PrebookingOverrideCutOff = 1120,
        PrebookingSkipDuringCheckinSlides = 1131,
        PrebookingSkipAfterCheckinSlides = 1132,
        PrebookingUploadCategoryImage = 1133,


        /// <summary>
        /// Visit rights 1151 to 1153 are the skip and override entries, and the notes and alerts
        /// entries start at 1162.
        /// </summary>
        VisitSkipPhoto = 1151,
        VisitSkipSignature = 1152,
        VisitOverrideMaxVisit = 1153,

        /// <summary>
        /// Notes and pop-up alerts go in steps of three: add is 1162 and 1163, view-other is 1165
        /// and 1166, and edit-other notes is 1168. Company notes repeat this at 2482 to 2488.
        /// </summary>
        VisitNotesAdd = 1162,
        VisitPopUpAlertsAdd = 1163,
        VisitNotesViewOther = 1165,
        VisitPopUpAlertsViewOther = 1166,
        VisitNotesEditOther = 1168,

        /// <summary>
        /// Visit permit rights go in add, delete, edit, undelete order, 1172 to 1175. CompanyPermit
        /// 2422 to 2425 uses the same order.
        /// </summary>
        VisitPermitAdd = 1172,
    VisitPermitDelete = 1173,
    VisitPermitEdit = 1174,
    VisitPermitUndelete = 1175,

        VisitorView = 1201,
        VisitorOtherView = 1202,
        VisitorOtherEdit = 1203,

        HideFromVisitorLists = 1205,

        VisitorVisitView = 1211,

        /// <summary>
        /// These values are plain numbers, not bit flags, so 1223 does not include 1222, and each
        /// right is checked by its own value.
        /// </summary>
        VisitorAuthoriseVisitView = 1221,
        CanAuthoriseBookings = 1222,
        CanAuthoriseAllBookings = 1223,
    /// <summary>
    /// This is declared among the 122x authorisation entries but equals 1209, so any numeric
    /// ordering places it with the 120x visitor entries.
    /// </summary>
    CantSearchVisitorInBooker = 1209,//Not In Website Doc
    CanCreateHostsInBooker = 1232,


        /// <summary>
        /// Column layout rights are reorder 1251, resize 1252 and save 1259. Nothing takes 1253 to
        /// 1258.
        /// </summary>
        VisitorReorderColumns = 1251,
        VisitorResizeColumns = 1252,
        VisitorSaveColumnChanges = 1259,

        /// <summary>
        /// Visitor desk actions fill 1261 to 1269 with no gaps.
        /// </summary>
        VisitorCheckin = 1261,
        VisitorCheckout = 1262,
        VisitorEdit = 1263,
        VisitorPreprintPass = 1264,
        VisitorReprintPass = 1265,
    VisitorCheckinIssueItems = 1266,
        VisitorIssueReturnItems = 1267,
        VisitorExportData = 1268,
        VisitorCancel = 1269,


        /// <summary>
        /// 1281 and 1282 come before the core view, new, delete, edit set at 1301 to 1304, and 1305
        /// to 1309 are further edit rights.
        /// </summary>
        SystemUserTemplate = 1281,
        SystemUserCreateLogins = 1282,
        SystemUserView = 1301,
        SystemUserNew = 1302,
        SystemUserDelete = 1303,
        SystemUserEdit = 1304,

        SystemUserVisitUserTypeEdit = 1305,
        SystemUserRemovePhoto = 1306,
        SystemUserRemoveSignature = 1307,
        SystemUserInheritedEdit = 1308,
        SystemUserBannedEdit = 1309,    
        /// <summary>
        /// This value, LocationEnabledDeleted at 9998 and SetGlobalUserSettings at 10000 sit
        /// outside every block and already take 9998 to 10000.
        /// </summary>
        SystemUserEnabledDeleted = 9999,



        /// <summary>
        /// Field-level edit rights for a system user use 7301 to 7344. The company versions use the
        /// same tens and units one hundred higher, for example SystemUserEditEmailAdd 7332 and
        /// CompanyEditEmailAdd 7432, or photo view 7311 and logo view 7411.
        /// </summary>
        SystemUserEditName = 7301,
        SystemUserEditBeingHostEdit = 7304,
        SystemUserViewSignature = 7305,
        SystemUserEditUserCompanyEdit = 7306,

        //Not in map 7307
        SystemUserEditCustomFields = 7308,

        SystemUserEditPhotoView = 7311,
        SystemUserEditPhotoChange = 7312,
        
        /// <summary>
        /// Nationality, email and phone each take a ten-block with units 1 view, 2 add, 3 delete, 4
        /// edit. So 7321 to 7324 is nationality, 7331 to 7334 is email and 7341 to 7344 is phone.
        /// </summary>
        SystemUserEditNationalityView = 7321,
        SystemUserEditNationalityAdd = 7322,
        SystemUserEditNationalityDelete = 7323,
        SystemUserEditNationalityEdit = 7324,

        SystemUserEditEmailView = 7331,
        SystemUserEditEmailAdd = 7332,
        SystemUserEditEmailDelete = 7333,
        SystemUserEditEmailEdit = 7334,

        SystemUserEditPhoneView = 7341,
        SystemUserEditPhoneAdd = 7342,
        SystemUserEditPhoneDelete = 7343,
        SystemUserEditPhoneEdit = 7344,

       
        /// <summary>
        /// These location rights use only view 1 and edit 4, with no add or delete: 1311 and 1314,
        /// then 1321 and 1324. The self check-in pair at 1325 and 1326 breaks that pattern.
        /// </summary>
        SystemUserLocationView = 1311,
        SystemUserLocationEdit = 1314,
        SystemUserHostLocationView = 1321,
        SystemUserHostLocationEdit = 1324,
        SystemUserSelfCheckinHostLocationView = 1325,
        SystemUserSelfCheckinHostLocationEdit = 1326,


        /// <summary>
        /// Own and other versions sit side by side: 1334 and 1335 for user names, 1344 and 1345 for
        /// passwords, and 1354 and 1355 for permission groups.
        /// </summary>
        SystemUserLoginCredentialsView = 1331,
        SystemUserSafeWorksInvite = 1332,
        SystemUserChangeOwnUserName = 1334,
        SystemUserChangeOtherUserNames = 1335,
        SystemUserChangeOwnPassword = 1344,
        SystemUserChangeOtherPassword = 1345,
        SystemUserChangePermissionGroup = 1354,
        SystemUserChangeLowerPermissionGroup = 1355,

        /// <summary>
        /// Document rights add a fifth step, with download 1364 before edit 1365. CompanyDocument
        /// 2411 to 2415 uses the same order.
        /// </summary>
        SystemUserDocumentView = 1361,
        SystemUserDocumentAdd = 1362,
        SystemUserDocumentDelete = 1363,
        SystemUserDocumentDownload = 1364,
        SystemUserDocumentEdit = 1365,

        SystemUserIssuableItemsView = 1371,
        SystemUserIssuableItemsReserve = 1372,
        SystemUserIssuableItemsIssue = 1373,
        SystemUserIssuableItemsReturn = 1374,
        
        /// <summary>
        /// Permit rights run 1376 to 1379, but undelete is 1382, one above SystemUserVisitView
        /// 1381, which is declared after it. Declaration order therefore doesn't match value order
        /// here.
        /// </summary>
        SystemUserPermitView = 1376,
        SystemUserPermitAdd = 1377,
        SystemUserPermitDelete = 1378,
        SystemUserPermitEdit = 1379,
    SystemUserPermitUndelete = 1382,


    SystemUserVisitView = 1381,
        SystemUserPassesView = 1385,//Not in map

        /// <summary>
        /// This block adds messages to notes and alerts: add is 1388 to 1390, view-other is 1392 to
        /// 1394, and edit-other notes is 1395.
        /// </summary>
        SystemUserNotesView = 1387,
    SystemUserNotesAdd = 1388,
        SystemUserPopUpAlertsAdd = 1389,
    SystemUserMessagesAdd = 1390,
        SystemUserNotesViewOther = 1392,

        SystemUserPopUpAlertsViewOther = 1393,
    SystemUserMessagesViewOther = 1394,
        SystemUserNotesEditOther = 1395,

        SystemUserExcelImport = 1399,

        /// <summary>
        /// Hosts and authorisers use view 1, add 2, delete 3 in their ten-block. The company
        /// versions are these values plus 1000, so 1441 pairs with 2441 and 1451 with 2451.
        /// </summary>
        SystemUserHostsView = 1441,
        SystemUserHostsAdd = 1442,
        SystemUserHostsDelete = 1443,

        SystemUserAuthorisersView = 1451,
        SystemUserAuthorisersAdd = 1452,
        SystemUserAuthorisersDelete = 1453,




        /// <summary>
        /// Report rights use 1401 to 1421 in steps of ten.
        /// </summary>
        ReportBuiltIn = 1401,//Not in map
        ReportGenerator = 1411,
        ReportAccessBeta = 1419,
        ReportFire = 1421,



        /// <summary>
        /// Contractor permit steps follow value order: edit 1514, authorise 1515, issue 1516, hand
        /// back 1517. 1519 and 1521 fall outside that run.
        /// </summary>
        ContractorView = 1501,
        ContractorPermitSelect = 1511,
        ContractorPermitEdit = 1514,     
       ContractorPermitAuthorise = 1515,
        ContractorPermitIssue = 1516,
        ContractorPermitHandBack = 1517,
        ContractorPermitShowInactive = 1519,
        ContractorPermitEditDate = 1521,



        /// <summary>
        /// Meeting rooms and Paxton have one entry each, at 1601 and 1701. Installers follow at
        /// 1801 to 1807 and support at 1901 to 1934.
        /// </summary>
        MeetingRoomView = 1601,
        PaxtonView = 1701,

        InstallerBooker = 1801,
        InstallerBadgeDesigner = 1802,
        InstallerSkyTouch = 1803,
        InstallerPaxtonEventService = 1804,
    InstallerCentralSyncService = 1805,
        InstallerConnectionChecker = 1806,
        InstallerLDAPService = 1807,

        UserGuideView = 1901,
        SupportWebsite = 1921,
        SupportBooker = 1922,
        SupportWebsiteCall = 1931,
        SupportWebsiteLogmein = 1932,
        SupportWebsiteEmail = 1933,
        SupportWebsiteGuides = 1934,


        /// <summary>
        /// Configuration blocks from 2101 on use the same units, for example UserPermissionsView
        /// 2201 through UserPermissionsEdit 2204.
        /// </summary>
        ConfigurationView = 2101,
        ConfigurationEdit = 2104,
        ConfigurationUserGroup = 2105,

        SingleSignOnView = 2121,
        SingleSignOnAdd = 2122,
        SingleSignOnDelete = 2123,
        SingleSignOnEdit = 2124,

        UserPermissionsView = 2201,
        UserPermissionsNew = 2202,
        UserPermissionsDelete = 2203,
        UserPermissionsEdit = 2204,

        /// <summary>
        /// 2214 is the only inheritance entry, and nothing takes 2205 to 2213.
        /// </summary>
        UserInheritance = 2214,

        /// <summary>
        /// Location sub-areas step by tens, from the core entries at 2301 to logo at 2391. Some
        /// keep only view 1 and edit 4, such as day settings at 2371 and 2374.
        /// </summary>
        LocationView = 2301,
        LocationNew = 2302,
        LocationDelete = 2303,
        LocationEdit = 2304,
        LocationAreaNew = 2307,
        LocationAreaDelete = 2308,
        LocationEnabledDeleted = 9998,

        LocationDocumentView = 2311,
        LocationDocumentAdd = 2312,
        LocationDocumentDelete = 2313,
        LocationDocumentEdit = 2314,

        LocationVisitTypeView = 2321,
        LocationVisitTypeAdd = 2322,
        LocationVisitTypeDisable = 2323,
        LocationVisitTypeEdit = 2324,


        LocationVisitUserTypeView = 2331,
        LocationVisitUserTypeAdd = 2332,
        LocationVisitUserTypeDisable = 2333,
        LocationVisitUserTypeEdit = 2334,

        LocationCheckinView = 2338,
        LocationCheckinEdit = 2339,

        LocationCustomFieldView = 2341,
        LocationCustomFieldAdd = 2342,
        LocationCustomFieldDelete = 2343,
        LocationCustomFieldEdit = 2344,

        LocationRequiredFieldView = 2351,
        LocationRequiredFieldEdit = 2354,

        /// <summary>
        /// Import is 2359, just below view at 2361. Category entries 2362 to 2364 come before item
        /// entries 2365 to 2367.
        /// </summary>
        LocationIssuableItemImport = 2359,
        LocationIssuableItemView = 2361,
        LocationIssuableItemCategoryAdd = 2362,
        LocationIssuableItemCategoryDelete = 2363,
        LocationIssuableItemCategoryEdit = 2364,
        LocationIssuableItemAdd = 2365,
        LocationIssuableItemDelete = 2366,
        LocationIssuableItemEdit = 2367,
        LocationIssuableItemBookerAdd = 2368,
        LocationIssuableItemReservationEdit = 2369,


        LocationDaySettingView = 2371,
        LocationDaySettingEdit = 2374,
        LocationEmailTemplateView = 2381,
        LocationEmailTemplateAdd = 2382,
        LocationEmailTemplateEdit = 2384,
        LocationLogoView = 2391,
        LocationLogoEdit = 2394,

   
        CompanyView = 2401,
        CompanyAdd = 2402,
        CompanyDelete = 2403,
        CompanyEdit = 2404,
        CompanyLocationEdit = 2405,
        CompanyBannedEdit = 2407,

        CompanyCreateLogins = 2408, //missed from map
        CompanyTemplate = 2409,

        CompanyEditName = 7401,
        CompanyEditAddress = 7402,
        CompanyEditWebsite = 7407,

        //Not In map 7406
        CompanyEditCustomFields = 7408,


        CompanyEditLogoView = 7411,
        CompanyEditLogoChange = 7412,
        CompanyEditEmailView = 7431,
        CompanyEditEmailAdd = 7432,
        CompanyEditEmailDelete = 7433,
        CompanyEditEmailEdit = 7434,
        CompanyEditPhoneView = 7441,
        CompanyEditPhoneAdd = 7442,
        CompanyEditPhoneDelete = 7443,
        CompanyEditPhoneEdit = 7444,



        CompanyDocumentView = 2411,
        CompanyDocumentAdd = 2412,
        CompanyDocumentDelete = 2413,
        CompanyDocumentDownload = 2414,
        CompanyDocumentEdit = 2415,

        CompanyPermitView = 2421,
        CompanyPermitAdd = 2422,
        CompanyPermitDelete = 2423,
        CompanyPermitEdit = 2424,
    CompanyPermitUndelete = 2425,

        /// <summary>
        /// Credential rights are view 2431 and invite 2432, then own and other password at 2435 and
        /// 2436, and permission groups at 2438 and 2439.
        /// </summary>
        CompanyCredentialsView = 2431,
        CompanySafeWorksInvite = 2432,
        CompanyChangeLoginName = 2434,
        CompanyChangeOwnPassword = 2435,
        CompanyChangeOtherPassword = 2436,
        CompanyPermissionGroup = 2438,
        CompanyLowerPermissionGroup = 2439,



        CompanyHostsView = 2441,
        CompanyHostsAdd = 2442,
        CompanyHostsDelete = 2443,

        CompanyAuthorisersView = 2451,
        CompanyAuthorisersAdd = 2452,
        CompanyAuthorisersDelete = 2453,




        CompanyNotesView = 2481,
        CompanyNotesAdd = 2482,
        CompanyPopUpAlertsAdd = 2483,
        CompanyNotesViewOther = 2485,
        CompanyPopUpAlertsViewOther = 2486,
        CompanyNotesEditOther = 2488,

        CompanyExcelImport = 2499,




        /// <summary>
        /// The 2500s hold type entries 2502 to 2504 and store entries 2512 and 2513. Rights over
        /// documents that belong to neither a user nor a company are 2521 to 2523.
        /// </summary>
        DocumentStoreView = 2501,
        DocumentStoreTypeAdd = 2502,
        DocumentStoreTypeDelete = 2503,
        DocumentStoreTypeEdit = 2504,

        DocumentManagementView = 2506,

        DocumentStoreAdd = 2512,
        DocumentStoreDelete = 2513,

        DocumentManagementEditNonUserDocumentAndNonCompanyDocument = 2521,
        DocumentManagementDeleteNonUserDocumentAndNonCompanyDocument = 2522,
        DocumentManagementDownloadNonUserDocumentAndNonCompanyDocument = 2523,




        /// <summary>
        /// Touch configuration sub-areas step by tens from 2601 to 2683, each using whichever of
        /// the units 1 view, 2 add, 3 delete and 4 edit it has.
        /// </summary>
        TouchConfigurationView = 2601,
        TouchConfigurationAdd = 2602,
        TouchConfigurationDelete = 2603,
        TouchConfigurationEdit = 2604,

        TouchConfigurationAccessCodesView = 2611,
        TouchConfigurationAccessCodesNew = 2612,
        TouchConfigurationAccessCodesManual = 2614,
        TouchConfigurationStylingView = 2621,

        TouchConfigurationLocationsView = 2631,
        TouchConfigurationLocationsEdit = 2634,

        TouchConfigurationHostsView = 2641,
        TouchConfigurationHostsAdd = 2642,
        TouchConfigurationHostsDelete = 2643,

        TouchConfigurationVisitTypesView = 2651,
        TouchConfigurationVisitTypesAdd = 2652,
        TouchConfigurationVisitTypesDelete = 2653,

        TouchConfigurationVisitUserTypesView = 2661,
        TouchConfigurationVisitUserTypesAdd = 2662,
        TouchConfigurationVisitUserTypesDelete = 2663,

        TouchConfigurationScreensView = 2671,
        TouchConfigurationScreensAdd = 2672,
        TouchConfigurationScreensDelete = 2673,
        TouchConfigurationScreensEdit = 2674,

        TouchConfigurationLanguagesView = 2681,
        TouchConfigurationLanguagesAdd = 2682,
        TouchConfigurationLanguagesDelete = 2683,





         /// <summary>
         /// Screen designer entries run 2701 to 2724. Contractor configuration follows at 2811 to
         /// 2824, with job types adding company units 5 and 6.
         /// </summary>
         ScreenDesignerView = 2701,
        ScreenDesignerAdd = 2702,
        ScreenDesignerDelete = 2703,
        ScreenDesignerEdit = 2704,
        
        ScreenDesignerContentAdd = 2712,
        ScreenDesignerContentDelete = 2713,
        ScreenDesignerContentEdit = 2714,

        ScreenDesignerTemplateView = 2721,
        ScreenDesignerTemplateEdit = 2724,
        
        ContractorConfigurationJobTypeView = 2811,
        ContractorConfigurationJobTypeAdd = 2812,
        ContractorConfigurationJobTypeDelete = 2813,
        ContractorConfigurationJobTypeEdit = 2814,
        ContractorConfigurationJobTypeCompanyAdd = 2815,
        ContractorConfigurationJobTypeCompanyDelete = 2816,

          ContractorConfigurationPermitView = 2821,
        ContractorConfigurationPermitAdd = 2822,
        ContractorConfigurationPermitDelete = 2823,
        ContractorConfigurationPermitEdit = 2824,


/// <summary>
/// This is the only language entry, and nothing else is in the 3000s.
/// </summary>
LanguageView=3201,


        /// <summary>
        /// Booker settings run from 5101 to 5503 in steps of fifty per area, with small offsets
        /// inside each area, such as camera through monitor at 5151 to 5155.
        /// </summary>
        BookerSystemLogin = 5101,
        BookerEmailCaching = 5102,
        BookerCamera = 5151,
        BookerPrinters = 5152,
        BookerBarcodeScanner = 5153,
        BookerSignature = 5154,
        BookerMonitor = 5155,
        BookerBarcodeVirtual = 5159,
        BookerSoundUpload = 5181,
        BookerSoundScanning = 5182,
        BookerColours = 5201,
        BookerLocationColours = 5202,
        BookerCheckinHost = 5251,
        BookerCheckinFields = 5252,
        BookerCheckinNotifications = 5253,
        BookerCheckinExpectedVisitor = 5261,
        BookerCheckinOnSiteVisitor = 5271,
        BookerCheckoutIssuedItems = 5301,
        BookerCheckoutFields = 5302,
        BookerCheckoutNotifications = 5303,
        BookerOfflineServer = 5351,
        BookerOfflineConnectionStrings = 5352,
        BookerOfflineSyncStatistics = 5353,
        BookerOfflineLocalDatabase = 5354,
        BookerOfflineLocalDatabaseServer = 5355,
        BookerOfflineCentralDatabaseServer = 5356,
        BookerOfflineMinRefreshRate = 5357,
        /// <summary>
        /// These are second names for 5351 and 5356. Enum.ToString on a shared value may return
        /// either name, so code should not depend on the text of an aliased value.
        /// </summary>
        OfflineData = BookerOfflineServer,
        OfflineDataCentral = BookerOfflineCentralDatabaseServer,
        BookerInputModeFormatting = 5401,
        BookerInputModeFuzzySearch = 5402,
        BookerReportFire = 5451,
        BookerPaxtonServer = 5501,
        BookerPaxtonUser = 5502,
        BookerPaxtonCache = 5503,
        // The names the configuration screen uses for the same permissions.
        CONFIGURATION_SYSTEM_LOGIN = BookerSystemLogin,
        CONFIGURATION_SYSTEM_EMAIL_SETTINGS = BookerEmailCaching,
        CONFIGURATION_PERIPHERAL_CAMERA = BookerCamera,
        CONFIGURATION_PERIPHERAL_PRINTER = BookerPrinters,
        CONFIGURATION_PERIPHERAL_SCANNER = BookerBarcodeScanner,
        CONFIGURATION_PERIPHERAL_SIGNATURE = BookerSignature,
        CONFIGURATION_PERIPHERAL_MONITOR = BookerMonitor,
        CONFIGURATION_VIRTUAL_SCANNER = BookerBarcodeVirtual,
        CONFIGURATION_SOUND_UPLOAD = BookerSoundUpload,
        CONFIGURATION_SOUND_SCANNING = BookerSoundScanning,
        CONFIGURATION_DESIGN = BookerColours,
        /// <summary>
        /// This name and the two CanChange names below don't follow the upper-case pattern, but
        /// they still equal 5202, 5355 and 5356.
        /// </summary>
        ManageLocations = BookerLocationColours,
        CHECKIN_HOST_OPTIONS = BookerCheckinHost,
        CHECKIN_WIZARD_OPTIONS = BookerCheckinFields,
        CHECKIN_NOTIFCATION_OPTIONS = BookerCheckinNotifications,
        CHECKIN_EXPECTED_CHECKIN_OPTIONS = BookerCheckinExpectedVisitor,
        CHECKIN_CURRENT_VISITORS_OPTIONS = BookerCheckinOnSiteVisitor,
        CHECKOUT_ISSUED_ITEMS_OPTIONS = BookerCheckoutIssuedItems,
        CHECKOUT_FIELD_OPTIONS = BookerCheckoutFields,
        CHECKOUT_NOTIFCATION_OPTIONS = BookerCheckoutNotifications,
        CONFIGURATION_OFFLINE_SERVER = BookerOfflineServer,
        CONFIGURATION_OFFLINE_CONNECTION = BookerOfflineConnectionStrings,
        CONFIGURATION_OFFLINE_SYNCHRONISATION = BookerOfflineSyncStatistics,
        CONFIGURATION_OFFLINE_LOCAL_DATABASE = BookerOfflineLocalDatabase,
        CanChangeLocalServer = BookerOfflineLocalDatabaseServer,
        CanChangeCentralServer = BookerOfflineCentralDatabaseServer,
        CONFIGURATION_OFFLINE_SYNCHRONISATION_Manual = BookerOfflineMinRefreshRate,
        CONFIGURATION_INPUT_CAPITALISATION_OPTIONS = BookerInputModeFormatting,
        CONFIGURATION_INPUT_FUZZYLOGIC = BookerInputModeFuzzySearch,
        CONFIGURATION_REPORTS = BookerReportFire,
        CONFIGURATION_PAXTON_CONNECTION_SETTINGS = BookerPaxtonServer,
        CONFIGURATION_PAXTON_USER_RETENTION = BookerPaxtonUser,
        CONFIGURATION_PAXTON_CACHING = BookerPaxtonCache,
        /// <summary>
        /// 10000 is the largest value. A new member should take an unused value unless it is meant
        /// as an alias, because the compiler accepts duplicate values without warning.
        /// </summary>
        SetGlobalUserSettings = 10000
  }
}
