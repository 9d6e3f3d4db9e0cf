/*
 * Numeric codes for sync categories, the processes that start a sync, and the queue types the
 * device media queue keys barcodes by.
 */
namespace TorviDex {
    /// <summary>
    /// Numbering starts at 1, so default(SyncType), 0, matches no member.
    /// </summary>
    public enum SyncType {
        StartUp = 1,
        Main = 2,
        DocumentStore = 3,
        GetDocumentStore = 4,
        SkyTouch = 5,
        SyncLog = 6,
        Support = 7,
        Location = 8,
        User = 9,
        Error = 10,
        Members = 11,
        MemberItems = 12,
        SchedulesAvailaility = 13,
        Lookups = 14,
        LocalBookings = 15,
        CentralSync = 16,
        UploadSync = 17,
        UploadDel = 18,
        UserPrefs = 19,
        Documents = 20
    }

    public enum SyncProcesses {
        None = 0,
        Creation = 1,
        Login = 2,
        Timer = 3,
        Prebooking = 4,
        Edit = 5,
        CheckIn = 6,
        CheckOut = 7,
        Deletion = 8,
        Filter = 9,
        ManualRefresh = 10,
        /// <summary>
        /// Cancel reuses 10, so it equals ManualRefresh and formatting 10 can yield either name.
        /// </summary>
        Cancel = 10,
        Provision = 11,
        Download = 16,
        Upload = 32,
        PullFromCloud = 64
    }
}

namespace TorviDex.DeviceMedia {
    /// <summary>
    /// USER and ISSUABLE_ITEM alias UserBarcode and IssuableItemBarcode; Unknown is 0, the default.
    /// </summary>
    public enum DeviceMediaInternalQueueTypes { Unknown, Barcode, PassBarcode, VisitUserBarcode, UserBarcode, IssuableItemBarcode, IssuableItemIssueBarcode, JobBarcode, AccessBarcode, PermitBarcode, USER = UserBarcode, ISSUABLE_ITEM = IssuableItemBarcode }
}
