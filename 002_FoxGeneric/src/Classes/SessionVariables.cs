/*
 * Holds process-wide static session state: connection strings, the logged-in user and its location
 * ids, domain details, image caches, Paxton access-control objects and user settings. Most members
 * are lazy getters that open a BriroTo on ActiveConnectionString on first access, store the result
 * in a private static field, and return that field afterwards until a refresh flag or reset clears
 * it. ActiveConnectionString and LoggedInUserId must be set before the user, settings, pane
 * headings or location lists are read, because every query here filters on them. The Paxton
 * members create one OemClient, log the operator on with a bounded retry, and cache the access
 * levels and third-party ids read through it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Transactions;
using Fox.ORM;
using FoxMessage;
using FenraFen;
using Paxton.Net2.OemClientLibrary;
namespace FoxGeneric.Classes
{
    /// <summary>
    /// All state is static, so every caller in the process shares one session; creating an instance
    /// only runs the sound setup in the constructor.
    /// </summary>
    public class SessionVariables
    {
        // 03/09/19 - Thread Sync - Begin
        // Threaded Database Sync
        public static string SyncStats = string.Empty;
        // 03/09/19 - Thread Sync - End

        public static string CloudConnectionStringFormat
        {
            get => _CloudConnectionStringFormat;
            set
            {
                if (_CloudConnectionStringFormat != value)
                {
                    _CloudConnectionStringFormat = value;
                }
            }
        }
        /// <summary>
        /// Entity Framework connection string with metadata and provider; {0} receives the provider
        /// part, such as server and credentials, and the rest fixes a 20 second timeout and MARS.
        /// </summary>
        private static string _CloudConnectionStringFormat = "metadata=res://*/;provider=System.Data.SqlClient;provider connection string=\"{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True\"";

        /// <summary>
        /// Plain SQL connection strings: {0} is the data source and {1} the catalog; the creation
        /// format uses Windows integrated security and the local format turns it off.
        /// </summary>
        public static readonly string CreationConnectionStringFormat = "Data Source={0};Integrated Security=true;Initial Catalog={1};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True";
        public static readonly string LocalConnectionStringFormat = "Data Source={0};Integrated Security=false;Initial Catalog={1};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True";

        // 21/05/18 - Only Email After Sync - Begin
        public static DatabaseMode UsingDatabaseMode = DatabaseMode.Cloud;

        public static bool OnlyEmailAfterSuccessfulSync
        {
            // Cloud mode always reports false, whatever was assigned; in any other mode the stored
            // flag is returned.
            get => (UsingDatabaseMode == DatabaseMode.Cloud ? false : _onlyEmailAfterSuccessfulSync);
            set => _onlyEmailAfterSuccessfulSync = value;
        }

        #region Variables
        private static string _ActiveConnectionString = string.Empty;
        /// <summary>
        /// Entity connection string that every lazy query in this class opens its BriroTo with, so
        /// it must be set before those members are read.
        /// </summary>
        public static string ActiveConnectionString
        {
            get => _ActiveConnectionString;
            set
            {
                if (_ActiveConnectionString != value)
                {
                    _ActiveConnectionString = value;
                }
            }
        }

        public static string _CloudConnectionString = string.Empty;
        public static string CloudConnectionString
        {
            get => _CloudConnectionString;
            set
            {
                if (_CloudConnectionString != value)
                {
                    _CloudConnectionString = value;
                }
            }
        }

        /// <summary>
        /// Unwraps the provider (plain SQL) part from the entity connection string. For example,
        /// metadata=...;provider=System.Data.SqlClient;provider connection string="Data
        /// Source=x;..." yields Data Source=x;...
        /// </summary>
        public static string ActiveSQLConnectionString
        {
            get
            {
                EntityConnectionStringBuilder entityStringBuilder = new EntityConnectionStringBuilder(ActiveConnectionString);
                return entityStringBuilder.ProviderConnectionString;
            }
        }

        public static string CloudSQLConnectionString
        {
            get
            {
                EntityConnectionStringBuilder entityStringBuilder = new EntityConnectionStringBuilder(CloudConnectionString);
                return entityStringBuilder.ProviderConnectionString;
            }
        }

        /// <summary>
        /// Stays null until set; IsDatabaseFeature then returns false and WebServerURL skips the
        /// domain URL.
        /// </summary>
        public static DomainDetails ActiveDomainDetails = null;

        public static bool SyncDatabase = true;
        #endregion

        #region Settings
        public static string LoggedInDomain
        {
            // Returns the text before the first dot of the domain user name, so "site1.jdoe" gives
            // "site1"; the name is expected to contain a dot.
            get => LoggedInDomainUserName.Substring(0, LoggedInDomainUserName.IndexOf("."));
        }

        private static bool _onlyEmailAfterSuccessfulSync = false;
        #endregion

        #region Session Variables
        public static int? LicenceDaysLeft { get; set; }
        public static DateTime? LicenceEndDate { get; set; }
        // 18/01/19 - Shopping Basket v4.2 - Begin
        // hide shopping basket for licences less than 4.2
        public static bool HideShoppingBasket = false;
        // 18/01/19 - Shopping Basket v4.2 - End

        public static bool SuggestedVisitDuplicateNames;

        /// <summary>
        /// Logged in user's domain username
        /// </summary>
        public static string LoggedInDomainUserName = string.Empty;

        /// <summary>
        /// Users logged in user id
        /// </summary>
        public static Guid LoggedInUserId { get; set; }
        private static object _loggedInUserMutexObj = new object();
        private static User _loggedInUser = null;
        /// <summary>
        /// Returns the cached user, reloading it under the lock when the cache is empty, its
        /// context connection is broken or cannot be reached, or its UserLocations were not loaded.
        /// </summary>
        public static User LoggedInUser
        {
            get
            {
                lock (_loggedInUserMutexObj)
                {
                    // Starts as true so a null cache skips the connection probe; the reload
                    // condition below then catches the null.
                    bool connected = true;
                    if (_loggedInUser != null)
                    {
                        try
                        {
                            var ec = ORMTierHelper.GetContext(_loggedInUser);
                            if (ec != null)
                            {
                                var entCon = ec.Connection;
                                // http://msdn.microsoft.com/en-us/library/system.data.common.dbconnection.state.aspx#Y1373
                                // This state can occur only after a connection is open; that is, after Connecting.
                                // You cannot restore a closed connection to the Broken state without first closing it.
                                if (entCon.State == System.Data.ConnectionState.Broken)
                                {
                                    connected = false;
                                }
                            }
                        }
                        catch
                        {
                            connected = false;
                        }
                    }

                    // Short-circuit matters here: when _loggedInUser is null the left part is
                    // already true, so UserLocations is never read on a null reference.
                    if (!(connected && _loggedInUser != null) || _loggedInUser.UserLocations == null)
                    {
                        BriroTo db = new BriroTo(ActiveConnectionString);
                        // Loads with locations and permissions so the UserLocations check above
                        // passes on the next call, then refreshes both location-id caches from the
                        // same load so they match this user.
                        _loggedInUser = GetLoggedInUser(db, true); // USE THIS FOR IMPORTS ETC...
                        if (_loggedInUser != null)
                        {
                            // Expands the user's directly assigned locations downward through the
                            // hierarchy of all locations, so a user given a parent location also
                            // gets every child location id.
                            _loggedInUserAllUserLocationIds =
                                (from l in Location.FullLocationListFromTopLevel(Location.All(db),
                                        _loggedInUser.UserLocations, default(LocationTypes), HierarchicalDirection.Down)
                                    select l.LocationId).ToList();
                            _loggedInUserLocationIds = (from l in _loggedInUser.UserLocations select l.LocationId).ToList();
                        }
                    }
                }
                return _loggedInUser;
            }
        }
        private static List<int> _loggedInUserLocationIds = null;
        /// <summary>
        /// Lazily holds only the directly assigned location ids; the LoggedInUser getter also
        /// overwrites it on every reload.
        /// </summary>
        public static List<int> LoggedInUserLocationIds
        {
            get
            {
                if (_loggedInUserLocationIds == null)
                {
                    using (new BriroTo(ActiveConnectionString))
                    {
                        User user = null;
                        // Monitor locks are reentrant, so taking the lock here and again inside
                        // LoggedInUser on the same thread does not deadlock.
                        lock (_loggedInUserMutexObj)
                        {
                            user = LoggedInUser;
                        }
                        // When no user is found the field stays null, so the next read tries again
                        // and callers can receive null.
                        if (user != null)
                        {
                            _loggedInUserLocationIds = (from l in user.UserLocations select l.LocationId).ToList();
                        }
                    }
                }
                return _loggedInUserLocationIds;
            }
        }
        // locations derived by hierarchy
        private static List<int> _loggedInUserAllUserLocationIds = null;
        /// <summary>
        /// Same lazy pattern as LoggedInUserLocationIds, but the ids include every location below
        /// the assigned ones, computed with the db opened here.
        /// </summary>
        public static List<int> LoggedInUserAllUserLocationIds
        {
            get
            {
                if (_loggedInUserAllUserLocationIds == null)
                {
                    using (BriroTo db = new BriroTo(ActiveConnectionString))
                    {
                        User user = null;
                        lock (_loggedInUserMutexObj)
                        {
                            user = LoggedInUser;
                        }
                        if (user != null)
                        {
                            _loggedInUserAllUserLocationIds =
                                (from l in Location.FullLocationListFromTopLevel(Location.All(db),
                                        user.UserLocations, default(LocationTypes), HierarchicalDirection.Down)
                                    select l.LocationId).ToList();
                        }
                    }
                }
                return _loggedInUserAllUserLocationIds;
            }
        }

        public static List<LocationInfo> LocationImages = new List<LocationInfo>();
        public static List<UserPhoto> Photos = new List<UserPhoto>();
        public static List<CompanyLogo> CompanyLogos = new List<CompanyLogo>();
        public static List<Signature> Signatures = new List<Signature>();
        public static List<ImageCache> Images = new List<ImageCache>();

        public static int DefaultAccessLevelId { get; set; }
        public static int PaxtonDepartment { get; set; }

        public static List<UnprocessedPaxtonCard> PaxtonItemCache { get; set; }
        public static List<UnprocessedPaxtonPIN> PaxtonPINCache { get; set; }
        public static List<UnprocessedPaxtonToken> PaxtonTokenCache { get; set; }

        public static Machine LoggedInMachine { get; set; }
        public static Guid MachineProfileId { get; set; }

        public static int ShowExpected { get; set; }
        public static int ShowVisitor { get; set; }
        public static int ShowOnsite { get; set; }
        public static int ShowHost { get; set; }
        public static int ShowCompany { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Copies the check-in and check-out sound file paths from settings into
        /// MessageDialog.Sounds; static members of this class work without it.
        /// </summary>
        public SessionVariables()
        {
            MessageDialog.Sounds.CheckinSoundSuccessfulFile = SettingsManager.CheckinSoundSuccessful;
            MessageDialog.Sounds.CheckinSoundUnsuccessfulFile = SettingsManager.CheckinSoundUnsuccessful;
            MessageDialog.Sounds.CheckoutSoundSuccessfulFile = SettingsManager.CheckoutSoundSuccessful;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Checks given version against the version of the database
        /// </summary>
        /// <param name="Version"></param>
        /// <param name="CloudDatabaseFeature">if false and the domain is provisioned, it will check the provision version.</param>
        /// <returns></returns>
        public static bool IsDatabaseFeature(string Version, bool CloudDatabaseFeature = true)
        {
            // Without domain details no version is known, so every feature check returns false.
            if (ActiveDomainDetails != null)
            {
                // Cloud mode compares against the domain's database version unless the caller asks
                // for the provision version and the domain is provisioned; other modes always use
                // the provision version. Example: DatabaseVersion 4.2 and Version "4.1" gives
                // CompareTo 1, so true; "4.3" gives -1, so false.
                if (UsingDatabaseMode == DatabaseMode.Cloud)
                {
                    if (CloudDatabaseFeature == false && ActiveDomainDetails.IsProvisioned == true)
                        return ActiveDomainDetails.ProvisionVersion.CompareTo(new Version(Version)) >= 0;
                    else
                        return ActiveDomainDetails.DatabaseVersion.CompareTo(new Version(Version)) >= 0;
                }
                return ActiveDomainDetails.ProvisionVersion.CompareTo(new Version(Version)) >= 0;
            }
            return false;
        }

        /// <summary>
        /// Builds the local database name from the configured template, or returns Domain unchanged
        /// when no template is set.
        /// </summary>
        public static string LocalDatabaseName(string Domain)
        {
            if (SettingsManager.LocalDatabaseName != string.Empty)
            {
                string localdbname = SettingsManager.LocalDatabaseName;
                // Upper-casing only the search copy makes the placeholder match in any case, while
                // Remove and Insert work on the original text at the same position.
                int pos = localdbname.ToUpper().IndexOf("[VERSION]");
                if (pos >= 0)
                {
                    // 9 is the length of "[VERSION]". Example: template "Fox_[domain]_[Version]",
                    // minimum version 4.2 and domain "site1" give "Fox_[domain]_4.2", then
                    // "Fox_SITE1_4.2".
                    localdbname = localdbname.Remove(pos, 9);
                    localdbname = localdbname.Insert(pos, SettingsManager.MinDatabaseVersion.Major.ToString() + "." + SettingsManager.MinDatabaseVersion.Minor.ToString());
                }

                pos = localdbname.ToUpper().IndexOf("[DOMAIN]");
                if (pos >= 0)
                {
                    // 8 is the length of "[DOMAIN]"; only the first occurrence of each placeholder
                    // is replaced.
                    localdbname = localdbname.Remove(pos, 8);
                    localdbname = localdbname.Insert(pos, Domain.ToUpper());
                }

                return localdbname;
            }

            return Domain;
        }

        /// <summary>
        /// Same placeholder substitution as LocalDatabaseName, driven by the CentralDatabaseName
        /// setting.
        /// </summary>
        public static string CentralDatabaseName(string Domain)
        {
            if (SettingsManager.CentralDatabaseName != string.Empty)
            {
                string centraldbname = SettingsManager.CentralDatabaseName;
                int pos = centraldbname.ToUpper().IndexOf("[VERSION]");
                if (pos >= 0)
                {
                    centraldbname = centraldbname.Remove(pos, 9);
                    centraldbname = centraldbname.Insert(pos, SettingsManager.MinDatabaseVersion.Major.ToString() + "." + SettingsManager.MinDatabaseVersion.Minor.ToString());
                }

                pos = centraldbname.ToUpper().IndexOf("[DOMAIN]");
                if (pos >= 0)
                {
                    centraldbname = centraldbname.Remove(pos, 8);
                    centraldbname = centraldbname.Insert(pos, Domain.ToUpper());
                }

                return centraldbname;
            }

            return Domain;
        }

        /// <summary>
        /// Calls the internal query up to five times while it returns null. Trace: retryCount goes
        /// 5 to 4 before the first call, and the loop continues while the user is null and the
        /// count is above zero, giving calls at 4, 3, 2, 1 and 0.
        /// </summary>
        public static User GetLoggedInUser(BriroTo db, bool IncludeUserLocations = false, bool IncludePermissions = true)
        {
            const int TRY_AGAIN_AMOUNT = 5;
            User LoggedInUser = null;

            int retryCount = TRY_AGAIN_AMOUNT;
            do
            {
                retryCount--;
                // The internal call swallows exceptions and returns null, so a failed query and a
                // missing user both lead to another attempt.
                LoggedInUser = GetLoggedInUserInternal(db, IncludeUserLocations, IncludePermissions);
            }
            while (LoggedInUser == null && retryCount > 0);

            return LoggedInUser;
        }
        
        /// <summary>
        /// Reads one user by LoggedInUserId with optional eager loading, inside a read-uncommitted
        /// transaction scope that is never completed; only reads happen in it, and disposal ends
        /// it.
        /// </summary>
        private static User GetLoggedInUserInternal(BriroTo db, bool IncludeUserLocations = false, bool IncludePermissions = true)
        {
            IQueryable<User> users = null;
            User LoggedInUser = null;
            using (TransactionScope tScope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted}))
            {
                try
                {
                    if (IncludeUserLocations)
                    {
                        // Without permissions only UserLocations are loaded; with them, location
                        // configurations, groups, the user setting and group permissions are
                        // loaded in the same query.
                        if (!IncludePermissions)
                        {
                            users = db.Users
                                .Include(u => u.UserLocations)
                                .Select(u => u);
                        }
                        else
                        {
                            users = db.Users
                                .Include(u => u.UserLocations)
                                .Include(u => u.UserLocations.Select(c => c.Configurations))
                                .Include(u => u.UserGroups)
                                .Include(u => u.UserSetting)
                                .Include(u => u.UserGroups.Select(c => c.UserGroupPermissions))
                                .Select(u => u);
                        }
                    }
                    else
                    {
                        // IncludePermissions has no effect on this branch; nothing is
                        // eager-loaded.
                        users = db.Users
                            .Select(u => u);
                    }

                    users = users.Where(u => u.UserId == LoggedInUserId);
                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one matches; that exception is caught below, so the method returns null.
                    LoggedInUser = users.SingleOrDefault();
                }
                catch (System.Data.SqlClient.SqlException SQLEx)
                {
                    Console.WriteLine($"GetLoggedInUser SqlException: {SQLEx}");
                }
                catch (Exception Ex)
                {
                    Console.WriteLine($"GetLoggedInUser Exception: {Ex}");
                }
            }
            return LoggedInUser;
        }

        /// <summary>
        /// Loads the user with locations and their configurations only; unlike
        /// GetLoggedInUserInternal there is no catch, so query errors reach the caller.
        /// </summary>
        public static User GetLoggedInUserLocations(BriroTo db)
        {
            IQueryable<User> users = null;
            User LoggedInUser = null;
            using (new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted}))
            {
                users = db.Users
                    .Include(u => u.UserLocations)
                    .Include(u => u.UserLocations.Select(c => c.Configurations))
                    .Where(u => u.UserId == LoggedInUserId);

                LoggedInUser = users.SingleOrDefault();
            }
            return LoggedInUser;
        }

        /// <summary>
        /// Returns true when at least one permit or one job type is enabled; both queries run in
        /// the same read-uncommitted scope.
        /// </summary>
        public static bool HasPermitOrJob(BriroTo db)
        {
            using (new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted}))
            {
                bool HasPermits = db.Permits.Any(p => p.IsEnabled == true);
                bool HasJobs = db.JobTypes.Any(j => j.IsEnabled == true);
                return HasPermits || HasJobs;
            }
        }

        public static bool HasPermit(BriroTo db)
        {
            using (new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted}))
            {
                return db.Permits.Any(p => p.IsEnabled == true);
            }
        }

        public static bool HasJob(BriroTo db)
        {
            using (new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted}))
            {
                return db.JobTypes.Any(j => j.IsEnabled == true);
            }
        }

        /// <summary>
        /// Counts enabled group permissions whose id is one of the requested values and whose group
        /// contains the logged-in user; any match, even one of several requested, returns true.
        /// </summary>
        public static bool CheckLoggedInUserPermissions(BriroTo db, List<UserPermissions> RequestedPermissions)
        {
            bool HasAllPermissions = false;
            if (db != null && LoggedInUserId != null)
            {
                var permissions = from ugp in db.UserGroupPermissions
                    join p in RequestedPermissions.Cast<int>() on ugp.UserPermissionId equals p
                    where ugp.UserGroup.Users.Select(u => u.UserId).Contains(LoggedInUserId)
                          && ugp.IsEnabled == true
                    select ugp.UserPermissionId;

                int permissionCount = permissions.Count();
                if (permissionCount > 0) HasAllPermissions = true;
            }

            return HasAllPermissions;
        }
        #endregion

        #region Visitor Panes Heading
        private static string _visitorPane1Heading = null;

        /// <summary>
        /// Cached heading for the first visitor pane; pass Refresh to rebuild it after the pane
        /// settings change. AllExpected takes priority over AllOffSite, and both skip the database.
        /// </summary>
        public static string VisitorPane1Heading(bool Refresh = false)
        {
            if (_visitorPane1Heading == null || Refresh)
            {
                if (SettingsManager.AllExpected)
                {
                    _visitorPane1Heading = "Expected Visitors";
                }
                else if (SettingsManager.AllOffSite)
                {
                    _visitorPane1Heading = "Visitors Off Site";
                }
                else
                {
                    using (BriroTo db = new BriroTo(ActiveConnectionString))
                    {
                        // Collects the descriptions of check-in stages whose ids are in the
                        // VisitorPane1 setting.
                        List<string> paneList = (from cs in db.CheckinStages
                            where SettingsManager.VisitorPane1.Contains(cs.CheckinStageId)
                            select cs.Description).ToList();

                        if (paneList.Count > 0)
                        {
                            // Descriptions are joined with a comma, so stages "Expected" and
                            // "Booked" give "Expected, Booked"; an empty result, as from a single
                            // stage with an empty description, falls back to the default heading.
                            _visitorPane1Heading = string.Join(", ", paneList.Select(s => s.ToString()).ToArray());
                            if (_visitorPane1Heading == string.Empty)
                                _visitorPane1Heading = "Expected Visitors";
                        }
                        else
                        {
                            // No configured stage matched, so the setting is reset to stage id 0
                            // and the default heading is used.
                            SettingsManager.VisitorPane1 = new List<int> { 0 };
                            _visitorPane1Heading = "Expected Visitors";
                        }
                    }
                }
            }
            return _visitorPane1Heading;
        }

        private static string _visitorPane2Heading = null;

        /// <summary>
        /// Same caching and refresh rules as VisitorPane1Heading, with AllOnSite as the short cut
        /// and stage id 1 as the fallback setting; there is no fallback for an empty joined heading
        /// here.
        /// </summary>
        public static string VisitorPane2Heading(bool Refresh = false)
        {
            if (_visitorPane2Heading == null || Refresh)
            {
                using (BriroTo db = new BriroTo(ActiveConnectionString))
                {
                    if (SettingsManager.AllOnSite)
                    {
                        _visitorPane2Heading = "Visitors On Site";
                    }
                    else
                    {
                        List<string> paneList = (from cs in db.CheckinStages
                            where SettingsManager.VisitorPane2.Contains(cs.CheckinStageId)
                            select cs.Description).ToList();

                        if (paneList.Count > 0)
                        {
                            _visitorPane2Heading = string.Join(", ", paneList.Select(s => s.ToString()).ToArray());
                        }
                        else
                        {
                            SettingsManager.VisitorPane2 = new List<int> { 1 };
                            _visitorPane2Heading = "Visitors On Site";
                        }
                    }
                }
            }
            return _visitorPane2Heading;
        }
        #endregion

        #region Web Server
        /// <summary>
        /// Returns the web server URL of the active domain
        /// </summary>
        public static string WebServerURL
        {
            get
            {
                // Order of choice: the first cloud URL when PrimaryURL is set, then the active
                // domain's URL, then the first cloud URL anyway, otherwise an empty string.
                if (SettingsManager.PrimaryURL && SettingsManager.CloudURLs.Count > 0) 
                    return SettingsManager.CloudURLs[0];
                if (ActiveDomainDetails != null)
                    return ActiveDomainDetails.Url;
                if (SettingsManager.CloudURLs.Count > 0)
                    return SettingsManager.CloudURLs[0];
                return string.Empty;
            }
        }
        #endregion

        #region Paxton
        public static bool DBUsePaxton = false;

        public static bool UsePaxton
        {
            // Paxton is used only when both the database flag and the local setting are on.
            get => (DBUsePaxton == true && SettingsManager.UsePaxton == true);
        }

        private static IDictionary<int, string> accessLevelSet = null;

        /// <summary>
        /// Loaded once from the OEM client while the operator is logged on and then kept; when
        /// Paxton is off or the operator is not logged on, null is returned but an earlier cached
        /// set is kept.
        /// </summary>
        public static IDictionary<int, string> AccessLevelSet
        {
            get
            {
                if (UsePaxton && PaxtonOemClient.IsOperatorLoggedOn)
                {
                    if(accessLevelSet == null )
                        accessLevelSet = PaxtonOemClient.ViewAccessLevels().AccessLevelsDictionary();
                    return accessLevelSet;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the shared OEM client, creating it from the server and port settings on first
        /// use and trying to log the operator on with each access; an externally supplied client is
        /// returned as it is, without these steps.
        /// </summary>
        public static OemClient PaxtonOemClient
        {
            get
            {
                if (!_ExternalOEMClientSet)
                {
                    // Returns null before creating anything when Paxton is not in use.
                    if (!UsePaxton)
                        return null;

                    Dictionary<string, int> result = null;

                    if (_paxtonOemClient == null)
                    {
                        _paxtonOemClient = new OemClient(SettingsManager.PaxtonServer, SettingsManager.PaxtonPort);
                    }
                    int retries = 4;
                    // Authenticate does nothing more when the operator is already logged on, so
                    // calling it on every access only costs work after a logout.
                    result = Authenticate(ref retries, SettingsManager.PaxtonOperatorUsername, SettingsManager.PaxtonOperatorPassword);
                }
                return _paxtonOemClient;
            }
            
        }


        private static bool _ExternalOEMClientSet = false;

        /// <summary>
        /// Replaces the shared client with one supplied from outside and stops the getter from
        /// creating or authenticating its own; the same instance or null is ignored.
        /// </summary>
        public static OemClient ExternalPaxtonOemClient
        {
            set
            {
                if (value != null && value != _paxtonOemClient)
                {
                    _ExternalOEMClientSet = true;
                    _paxtonOemClient = value;
                }
   
            }
        }

        /// <summary>
        /// Logs the operator on by name and fills DefaultAccessLevelId and PaxtonDepartment from
        /// that operator's user record. retries is passed by ref, so each nested attempt lowers the
        /// same counter.
        /// </summary>
        private static Dictionary<string, int> Authenticate(ref int retries, string Username, string Password)
        {
            Dictionary<string, int> result = null;
            // The recursion ends here: with retries starting at 4 the attempts run at 4, 3, 2 and
            // 1, and the call at 0 returns null before any login work.
            if (retries < 1)
                return result;
            if (string.IsNullOrEmpty(Username))
                return result;
            if (string.IsNullOrEmpty(Password))
                return result;
            try
            {
                if (_paxtonOemClient != null && !_paxtonOemClient.IsOperatorLoggedOn && _paxtonOemClient.CanAuthenticate)
                {
                    int? operatorUserID = null;

                    Dictionary<int, string> operatorsList = _paxtonOemClient.GetListOfOperators()?.UsersDictionary();
                    if (operatorsList != null)
                    {
                        // Operator names are matched ignoring case, and the first matching id is
                        // used; no match leaves operatorUserID null and skips the login.
                        operatorUserID =
                                operatorsList.Where(op => op.Value != null && string.Compare(op.Value, Username, true) == 0)
                                    .Select(op => (int?)op.Key).FirstOrDefault();
                    }

                    if (operatorUserID != null)
                    {
                        result = _paxtonOemClient.AuthenticateUser(operatorUserID.Value, Password);
                        if (result != null)
                        {
                            // The department is cleared first so a login whose user record cannot
                            // be read leaves 0 instead of a stale value.
                            PaxtonDepartment = 0;
                            IUsers users = _paxtonOemClient.ViewUserRecords($"UserID = '{operatorUserID.Value}'");
                            if (users != null)
                            {
                                var dicusers = users.UsersList();
                                if (dicusers != null && dicusers.Count > 0)
                                {
                                    var user = dicusers.First().Value;
                                    if (user != null)
                                    {
                                        DefaultAccessLevelId = user.AccessLevelId;
                                        PaxtonDepartment = user.DepartmentId;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                // Errors are written to the database error log with the domain user name, and the
                // finally block below still retries.
                BriroTo db = new BriroTo(ActiveConnectionString);
                using (db)
                {
                    Error.LogErrorInDatabase(db, Ex, LoggedInDomainUserName);
                }
            }
            finally
            {
                // Runs after success, failure and exception alike: while the operator is still not
                // logged on and the client can authenticate, it lowers the counter and retries,
                // and the nested result replaces this one.
                if (_paxtonOemClient != null && !_paxtonOemClient.IsOperatorLoggedOn && _paxtonOemClient.CanAuthenticate)
                {
                    retries--;
                    result = Authenticate( ref retries, Username, Password);
                }
            }

            return result;
        }

        /// <summary>
        /// Disposes and drops the shared client so the next PaxtonOemClient read creates a new one
        /// when no external client has been set; the cached access levels and ids are left as they
        /// are.
        /// </summary>
        public static void ResetPaxtonOemClient()
        {
            if (_paxtonOemClient != null)
            {
                _paxtonOemClient.Dispose();
                _paxtonOemClient = null;
            }
        }

        private static OemClient _paxtonOemClient = null;
        private static int? _paxtonApplicationId = null;
        private static int? _paxtonItemId = null;

        /// <summary>
        /// Finds the third-party application whose name equals PaxtonHelper.ThirdPartyAppName,
        /// registers it when none matches, and caches the id for later reads.
        /// </summary>
        public static int PaxtonApplicationId
        {
            get
            {
                if (!_paxtonApplicationId.HasValue)
                {
                    foreach (KeyValuePair<int, string> ThirdPartyApplications in PaxtonOemClient.ViewThirdPartyApplications())
                        if (ThirdPartyApplications.Value == PaxtonHelper.ThirdPartyAppName)
                        {
                            _paxtonApplicationId = ThirdPartyApplications.Key;
                            break;
                        }

                    if (!_paxtonApplicationId.HasValue)
                        _paxtonApplicationId = PaxtonOemClient.AddThirdPartyApplication(PaxtonHelper.ThirdPartyAppName);

                }

                // The cast reads the cached value; it is set by the loop or by
                // AddThirdPartyApplication above.
                return (int) _paxtonApplicationId;
            }
        }

        /// <summary>
        /// Same lookup-or-register pattern as PaxtonApplicationId, keyed on the third-party item
        /// name and using AddThirdPartyApplication as well.
        /// </summary>
        public static int PaxtonItemId
        {
            get
            {
                if (!_paxtonItemId.HasValue)
                {
                    foreach (KeyValuePair<int, string> ThirdPartyApplications in PaxtonOemClient.ViewThirdPartyApplications())
                        if (ThirdPartyApplications.Value == PaxtonHelper.ThirdPartyItemName)
                        {
                            _paxtonItemId = ThirdPartyApplications.Key;
                            break;
                        }

                    if (!_paxtonItemId.HasValue)
                        _paxtonItemId = PaxtonOemClient.AddThirdPartyApplication(PaxtonHelper.ThirdPartyItemName);

                }

                return (int) _paxtonItemId;
            }
        }
        #endregion

        #region Settings
        private static Settings _Settings;

        /// <summary>
        /// Built once from the logged-in user loaded without locations, then cached for the rest of
        /// the session.
        /// </summary>
        public static Settings Settings
        {
            get
            {
                if (_Settings == null)
                {
                    BriroTo db = new BriroTo(ActiveConnectionString);
                    User user = GetLoggedInUser(db);
                    // A missing user setting is replaced by a new empty one so Settings always
                    // receives a UserSetting.
                    if (user.UserSetting == null)
                    {
                        user.UserSetting = new UserSetting();
                    }
                    _Settings = new Settings(user);
                }
                return _Settings;
            }
        }

        #endregion
    }
}
