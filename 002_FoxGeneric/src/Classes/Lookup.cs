/*
 * Keeps static lookup state for visitors, on-site people, permits and reference dictionaries, and
 * runs the user and custom-field queries that the rest of the program calls. Custom-field values
 * are resolved through a per-VisitUserId cache. The whole cache is cleared whenever the
 * CustomField table's last-update time moves past the one recorded here. On a cache miss the
 * logged-in user's custom fields are loaded and cached, then picked by owner priority. User
 * lookups run inside ReadUncommitted transaction scopes. GetUserDefaultVisitDetails combines
 * suggested hosts, host locations and defaults into prefilled visit values returned through ref
 * parameters.
 */
using Fox;
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows;
using System.Data.Entity;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        /// <summary>
        /// Result cap that GetFilteredUsersDictionary passes to GetFilteredUsers, and the default
        /// MaxResults of the short GetFilteredUsers overload.
        /// </summary>
        private const int FILTER_MAX_RESULTS_LARGE = 20;
        private const int FILTER_MAX_RESULTS_SMALL = 5;
        /// <summary>
        /// Public so callers can share the same minimum input length that
        /// GetFilteredUsersDictionary passes on.
        /// </summary>
        public const int FILTER_MIN_SEARCH_LENGTH = 1;

        private static DateTime LastVisitorUpdate;
        private static DateTime LastOnsiteUpdate;
        private static DateTime LastOnsiteUpdateFilteredByLocation;
        private static DateTime LastVisitorUpdateFilteredByLocation;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first CheckLastCustomFieldUpdate call that sees any
        /// real table timestamp clears the custom-field cache.
        /// </summary>
        private static DateTime LastCustomFieldUpdate;

        private static List<ExpectedObject> _visitors;
        private static List<ExpectedObject> _expectedList;
        private static List<OnSiteObject> _onSiteList;
        private static List<PermitObject> _pendingPermitList;
        private static List<PermitObject> _issuedPermitList;
        private static DateTime _selectedDate;
        private static DateTime _selectedDateForFilteredLocation;
        private static List<OnSiteObject> _onSiteListFilteredByLocation;
        private static List<ExpectedObject> _visitorsFilteredByLocation;
        private static List<ExpectedObject> _expectedListFilteredByLocation;

        /// <summary>
        /// Read under _expectedListMutexObj, the same lock ExpectedVisitors takes, so the context
        /// and the expected list are read under one mutual-exclusion object.
        /// </summary>
        public static BriroTo ExpectedListContext
        {
            get
            {
                BriroTo rez = null;
                lock (_expectedListMutexObj)
                {
                    rez = _expectedListContext;
                }
                return rez;
            }

        }

        public static BriroTo OnSiteListContext
        {
            get
            {
                BriroTo rez = null;
                lock (_onSiteListMutexObj)
                {
                    rez = _onSiteListContext;
                }
                return rez;
            }
        }

        /// <summary>
        /// Unlike ExpectedListContext and OnSiteListContext, this getter takes no lock.
        /// </summary>
        public static BriroTo FilterVisitorsContext
        {
            get
            {
                return _FilterVisitorsContext;
            }
          
        }

        private const bool USE_LAZY_LOADING = true;

        public static DateTime SelectedDate
        {
            get
            {
                return _selectedDate;
            }
        }

        /// <summary>
        /// Returns the live list reference, not a copy, so callers see the same object the class
        /// holds.
        /// </summary>
        public static List<ExpectedObject> Visitors
        {
            get
            {
                return _visitors;
            }

        }

        public static List<ExpectedObject> ExpectedVisitors
        {
            get
            {
                List<ExpectedObject> rez = null;
                lock (_expectedListMutexObj)
                {
                    rez = _expectedList;
                }
                return rez;
            }
        }

        /// <summary>
        /// Uses its own lock object, separate from _expectedListMutexObj used by the unfiltered
        /// list.
        /// </summary>
        public static List<ExpectedObject> ExpectedVisitorsFilteredByLocation
        {
            get
            {
                List<ExpectedObject> rez = null;
                lock (_expectedListFilteredByLocationMutexObj)
                {
                    rez = _expectedListFilteredByLocation;
                }
                return rez;
            }

        }

        public static List<OnSiteObject> OnSiteVisitors
        {
            get
            { 
                return _onSiteList;
            }
        }

        public static List<OnSiteObject> OnSiteVisitorsFilteredByLocation
        {
            get
            {
                return _onSiteListFilteredByLocation;
            }
        }

        public static List<PermitObject> PendingPermits
        {
            get
            {
                return _pendingPermitList;
            }
        }

        public static List<PermitObject> IssuedPermits
        {
            get
            {
                return _issuedPermitList;
            }
        }

        public static Dictionary<Guid, string> Companies
        {
            get
            {
                return _companies;
            }
        }

        public static Dictionary<int, string> Nationalities
        {
            get
            {
                return _nationalities;
            }
        }

        public static Dictionary<Guid, string> Titles
        {
            get
            {
                return _titles;
            }
        }

        public static Dictionary<byte, string> Genders
        {
            get
            {
                return _genders;
            }
        }

        public delegate void UserListRefreshedEvent();
        public static event UserListRefreshedEvent OnUserListRefreshed;

        /// <summary>
        /// The refresh delegates carry the date the refreshed list was built for.
        /// </summary>
        public delegate void VisitorListRefreshedEvent(DateTime Selected);
        public static event VisitorListRefreshedEvent OnVisitorListRefreshed;

        public delegate void ExpectedListRefreshedEvent(DateTime Selected);
        public static event ExpectedListRefreshedEvent OnExpectedListRefreshed;

        public delegate void OnSiteListRefreshedEvent(DateTime Selected);
        public static event OnSiteListRefreshedEvent OnSiteListRefreshed;

        /// <summary>
        /// Compares the CustomField table's last-update time with the stored one. If it is newer,
        /// it records the time, empties the whole cache under _CustomFieldMutexObj and returns
        /// true; otherwise it returns false and leaves the cache as it is. The comparison and the
        /// timestamp assignment run outside the lock.
        /// </summary>
        private static bool CheckLastCustomFieldUpdate()
        {
            DateTime dtLast = TorviDex.SQLServer.LastUpdate(SessionVariables.ActiveSQLConnectionString, "CustomField");
            if (dtLast > LastCustomFieldUpdate)
            {
                LastCustomFieldUpdate = dtLast;
                lock(_CustomFieldMutexObj)
                {
                    _cachedCustomFieldValues.Clear();
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// A null item is ignored. An existing entry under the same Guid is replaced, not merged.
        /// </summary>
        private static void AddCachedCustomField(Guid guidId, Dictionary<int, string> newCacheItem)
        {
            if (newCacheItem != null)
            {
                lock (_CustomFieldMutexObj)
                {
                    _cachedCustomFieldValues[guidId] = newCacheItem;
                }
            }
        }

        /// <summary>
        /// Takes the first cache entry whose key appears in inClause. It returns true as soon as
        /// such an entry exists, even if that entry lacks customFieldTypeId, in which case szData
        /// stays "". For example, an entry holding only type 3 gives true and "" for a request for
        /// type 5.
        /// </summary>
        private static bool CheckCustomFieldCache(Guid?[] inClause, int customFieldTypeId, out string szData)
        {
            bool result = false;
            szData = "";
            
                lock (_CustomFieldMutexObj)
                {
                    
                    var cachedInfo = _cachedCustomFieldValues.Where(c => inClause.Contains(c.Key)).Select(c => c.Value).FirstOrDefault();
                    
                    string szDataCache;
                    if (cachedInfo != null)
                    {
                       
                        if (cachedInfo.TryGetValue(customFieldTypeId, out szDataCache))
                        {
                            szData = szDataCache;
                        }
                        result = true;
                    }

                }
           
            return result;
        }

        /// <summary>
        /// Ignores inClause and matches only the key equal to VisitUserId; dictionary keys are
        /// unique, so the loop sees at most one entry. Returns true only when that entry holds
        /// customFieldTypeId. A cached VisitUserId without that type therefore falls through to the
        /// database path in GetCustomFieldValue.
        /// </summary>
        private static bool CheckCustomFieldCacheGroupByVisitUserId(Guid?[] inClause, Guid VisitUserId,int customFieldTypeId, out string szData)
        {
            bool result = false;
            szData = "";

            lock (_CustomFieldMutexObj)
            {
                var cachedInfo = _cachedCustomFieldValues.Where(c => VisitUserId == c.Key).Select(c => c.Value).ToList();
                string szDataCache;
                foreach(var info in cachedInfo)
                {
                    if (info.TryGetValue(customFieldTypeId, out szDataCache))
                    {
                        szData = szDataCache;
                        return true;
                    }

                }
                

            }

            return result;
        }

        /// <summary>
        /// Caches the rows just loaded under VisitUserId. When no row has a non-blank value,
        /// CreateCachedCustomField returns an empty dictionary, FirstOrDefault gives a default pair
        /// with a null Value, and AddCachedCustomField skips it.
        /// </summary>
        private static void InsertCachedCustomField(List<CustomField> customFieldInClause, Guid VisitUserId)
        {
           
                var dicCustomField = CreateCachedCustomField(customFieldInClause, VisitUserId);

            if (dicCustomField != null)
            {
                AddCachedCustomField(VisitUserId, dicCustomField.FirstOrDefault().Value);
            }
            

        }
        /// <summary>
        /// Drops rows whose trimmed DataValue is empty, groups the rest by CustomFieldTypeId and
        /// keeps the trimmed value of the first row in each group. GroupBy keeps source order, and
        /// GetCustomFieldValue passes rows newest first, so the newest value wins. For example,
        /// type 3 rows " A " (newer) and "B" (older) become {3: "A"}.
        /// </summary>
        private static Dictionary<Guid,Dictionary<int, string>> CreateCachedCustomField(List<CustomField> customFieldInClause, Guid visitUserId)
        {
           
                var itemData = customFieldInClause.Where(cf => !string.IsNullOrEmpty(cf.DataValue.Trim())).GroupBy(cf => cf.CustomFieldTypeId).Select(g => g).ToDictionary(x => x.Key, x => x.FirstOrDefault().DataValue.Trim());


            // Ends up either empty or holding the single key visitUserId, depending on whether any
            // non-blank value survived the filter.
            var itemCache = new Dictionary<Guid, Dictionary<int, string>>();
            if (itemData.Count() > 0)
                {

                    Dictionary<int, string> CurrentItem = new Dictionary<int, string>();
                    if (itemCache.TryGetValue(visitUserId, out itemData))
                    {
                        
                        CurrentItem.Concat(itemData);
                        itemCache[visitUserId] = CurrentItem;

                    }
                    else
                    {
                        itemCache[visitUserId] = itemData;

                    }
                   
                }



            return itemCache;
           
        }

        /// <summary>
        /// Runs on the thread pool. It first lets CheckLastCustomFieldUpdate invalidate stale data,
        /// then tries the cache for VisitUserId. On a miss it loads the logged-in user's custom
        /// fields whose DetailId is any of the four ids, caches them and resolves the requested
        /// type. Returns null when nothing matches.
        /// </summary>
        public static async Task<string> GetCustomFieldValue(int customFieldTypeId, Guid UserId, Guid VisitId, Guid? CompanyId,Guid VisitUserId)
        {
          
            string szReturn = "";
            var cfTask = Task.Run(() =>
            {

                 CheckLastCustomFieldUpdate();

                    // Guid?[] so the nullable CompanyId can sit with the three plain Guids; a null
                    // CompanyId simply matches no DetailId.
                    var guidList = new Guid?[] { UserId, VisitId, CompanyId, VisitUserId };

                bool CheckCache = false;
                string szDataCache;
                    CheckCache = CheckCustomFieldCacheGroupByVisitUserId(guidList, VisitUserId,customFieldTypeId, out szDataCache);
                    if (CheckCache)
                    {
                        return szDataCache;
                    }

                var qt = SessionVariables.LoggedInUser.CustomField
                   .Where(cf => guidList.Contains(cf.DetailId));
                   

                // Newest first, so each FirstOrDefault below picks the most recently added value
                // for its owner.
                var result = qt.OrderByDescending(cf => cf.AddedAt).ToList<CustomField>();
                InsertCachedCustomField(result, VisitUserId);
                // Priority is UserId, then VisitId, then CompanyId (only when it has a value),
                // then VisitUserId. For example, if both the visit and the company hold type 5,
                // the visit's value is returned. Values returned here are untrimmed, while a later
                // cache hit returns the trimmed copy.
                return result
                    .Where(cf => cf.DetailId == UserId && cf.CustomFieldTypeId == customFieldTypeId)
                    .Select(cf => cf.DataValue)
                    .FirstOrDefault() ??
                        result
                        .Where(cf => cf.DetailId == VisitId && cf.CustomFieldTypeId == customFieldTypeId)
                        .Select(cf => cf.DataValue)
                        .FirstOrDefault() ??
                            result
                            .Where(cf => CompanyId.HasValue && cf.DetailId == CompanyId && cf.CustomFieldTypeId == customFieldTypeId)
                            .Select(cf => cf.DataValue)
                            .FirstOrDefault() ??
                                result
                                .Where(cf => cf.DetailId == VisitUserId && cf.CustomFieldTypeId == customFieldTypeId)
                                .Select(cf => cf.DataValue)
                                .FirstOrDefault() ??
                                null;
                
            });

            // The lookup body runs off the caller's thread; only the result comes back here.
            szReturn = await cfTask;
            return szReturn;
        }

        /// <summary>
        /// Reads at ReadUncommitted, so the query neither waits on nor honours uncommitted writes.
        /// The scope is disposed without Complete, and only a read runs inside it. SingleOrDefault
        /// gives null when no user matches and throws if more than one does.
        /// </summary>
        public static User GetUserByID(BriroTo db, Guid guidCheck)
        {
            User rez = null;
            using (var tsc = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                rez = db.Users.Where(u => u.UserId == guidCheck).SingleOrDefault();
            }
            return rez;
        }

        /// <summary>
        /// Calls GetFilteredUsers with the shared minimum length, a cap of 20 and a score of 0.0,
        /// then maps each user to a UserId/NameCompany pair. ToList runs the projection once here.
        /// Returns null when GetFilteredUsers returns null.
        /// </summary>
        public static IEnumerable<KeyValuePair<Guid, string>> GetFilteredUsersDictionary(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize)
        {
            IEnumerable<KeyValuePair<Guid, string>> returnUser = null;
            IEnumerable<User> users = Lookup.GetFilteredUsers(db, userIds, szInput, ApplyMinSearchSize, Lookup.FILTER_MIN_SEARCH_LENGTH, Lookup.FILTER_MAX_RESULTS_LARGE, 0.0);
            if (users != null)
            {
                returnUser = users
                    .Select<User, KeyValuePair<Guid, string>>(o => new KeyValuePair<Guid, string>(o.UserId, o.NameCompany))
                    .ToList<KeyValuePair<Guid, string>>();
            }
            return returnUser;
        }
        /// <summary>
        /// Splits FullName; if the first-name part contains '@', the whole search switches to
        /// matching that text against the user's email addresses instead of first and last name.
        /// Monitor.TryEnter does not wait: if another thread holds _SearchLock, the method returns
        /// null without querying. Exceptions are written to the console and also yield null.
        /// </summary>
        public static User GetFilteredUser(BriroTo db,string FullName,string CompanyName,Guid? CompanyId=null)
        {
            User rez = null;
            UserNamePart names = User.SplitUserFullName(FullName);
            User archivedUser = new User();
            
            bool EmailSearch = false;
            bool NameSearch = true;
            if (names.FirstName.Contains("@"))
            {
                EmailSearch = true;
                NameSearch = false;
            }
            if (Monitor.TryEnter(_SearchLock))
            {
                try
                {
                    using (var tsc = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {

                        // The !NameSearch and !EmailSearch guards switch off whichever filter does
                        // not apply. Company matching uses CompanyId when given; otherwise it uses
                        // the company name, and an empty CompanyName matches users with no
                        // company. Disabled and template users are excluded.
                        rez = db.Users
                            .Where(u => !NameSearch || (u.FirstName == names.FirstName && u.LastName == names.LastName))
                            .Where(u => !EmailSearch || u.Emails.Any(e => e.EmailAddress == names.FirstName))
                            .Where(u => CompanyId == null ? ((u.Company == null && CompanyName == string.Empty) || (u.Company != null && u.Company.Name == CompanyName)) : u.CompanyId == CompanyId)
                            .Where(u => u.IsEnabled)
                            .Where(u => u.IsTemplate == null || u.IsTemplate == false)
                            .FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("GetFilteredUser error: {0}", ex.Message);
                }
                finally
                {
                    System.Threading.Monitor.Exit(_SearchLock);
                }
            }
           
            return rez;
        }

        /// <summary>
        /// Forwards to the longer overload with three flags set to true and an empty string as the
        /// last argument.
        /// </summary>
        public static IEnumerable<User> GetFilteredUsers(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize, int MinSearchLength = FILTER_MIN_SEARCH_LENGTH, int MaxResults = FILTER_MAX_RESULTS_LARGE, double levenshteinMinScore = 0.0)
        {
            return GetFilteredUsers(db, userIds, szInput, ApplyMinSearchSize, MinSearchLength, MaxResults, levenshteinMinScore, true, true, true, "");
        }

        /// <summary>
        /// Reads SessionVariables.LoggedInUser on the thread pool. ConfigureAwait(true) resumes on
        /// the captured context, and any exception yields null.
        /// </summary>
        public async static Task<User> RefreshLoggedInUser()
        {
            User loggedinUser = null;
            try
            {
                loggedinUser = await Task.Run(() =>
                {
                   
                        return SessionVariables.LoggedInUser;
                    })
                        .ConfigureAwait(true);
            }
            catch
            {
                loggedinUser = null;
            }
            return loggedinUser;
        }

        /// <summary>
        /// Returns false at once for a null, banned or disabled user, leaving the ref values
        /// untouched. Otherwise it fills Host, VisitLocation, defaultVisitUserType and
        /// defaultVisitType, and returns true only when both Host and VisitLocation end up
        /// non-null.
        /// </summary>
        public static bool GetUserDefaultVisitDetails(BriroTo db, User user,
            ref Location VisitLocation,
            ref User Host,
            ref VisitUserType defaultVisitUserType,
            ref VisitType defaultVisitType,
            IEnumerable<int> LoggedInUserLocationIds = null
            )
        {
            bool BaseReturn = false;
            if (user != null)
            {
                if (user.IsBanned || !user.IsEnabled)
                {
                    return BaseReturn;
                }
            }
            else
            {
                return BaseReturn;
            }

            // This call is outside the try, so its exceptions reach the caller; the first
            // suggested host is only a fallback for the default host below.
            Host = GetSuggestedHosts(db, user.UserId,LoggedInUserLocationIds).FirstOrDefault();
                
            try
            {

                using (var tsc = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {

                    // An enabled, unbanned default host from UserHosts overrides the suggestion.
                    // SingleOrDefault throws if the user has more than one such row; the catch
                    // below then returns false, with Host possibly already set.
                    User DefaultHost = (from uh in db.UserHosts
                            join u in db.Users on uh.HostUserId equals u.UserId
                            where uh.UserId == user.UserId
                            where u.IsEnabled==true
                            where u.IsBanned==false
                            select u).SingleOrDefault();
                    if (DefaultHost != null)
                    {
                        Host = DefaultHost;
                    }
                    if (Host != null)
                    {
                        List<Location> LocL = Host.GetHostLocations(db, null);
                        if (LocL != null && LocL.Count > 0)
                        {
                            if (LoggedInUserLocationIds != null)
                            {
                                // Takes the host's location with the lowest LocationId among the
                                // logged-in user's locations. For example, host locations 7, 3 and
                                // 12 with logged-in ids {7, 12} give 7; no overlap gives null.
                                VisitLocation = LocL.Where(l => LoggedInUserLocationIds.Contains(l.LocationId))
                                    .OrderBy(l => l.LocationId)
                                    .FirstOrDefault();
                            }
                            else
                            {
                                VisitLocation = LocL.OrderBy(l => l.LocationId).FirstOrDefault();
                            }
                        }
                        else
                        {
                            // A host with no locations falls back to the lowest-id location the
                            // logged-in user has. With no location ids, VisitLocation keeps the
                            // caller's value.
                            if (LoggedInUserLocationIds != null)
                            {
                                VisitLocation = db.Locations.Where(l => LoggedInUserLocationIds.Contains(l.LocationId)).OrderBy(l => l.LocationId).FirstOrDefault();
                            }
                        }


                        defaultVisitUserType = (from u in db.Users
                                                join vut in db.VisitUserTypes on u.DefaultVisitUserTypeId equals vut.VisitUserTypeId
                                                where u.UserId == user.UserId
                                                select vut).SingleOrDefault();
                        // The user's own default visit user type wins; the chosen location's
                        // default is used only when the user has none.
                        if (defaultVisitUserType == null && VisitLocation!=null)
                        {
                            defaultVisitUserType = VisitLocation.DefaultVisitUserType;
                        }

                        // Throws if more than one enabled default visit type exists, which ends in
                        // the catch and a false result.
                        defaultVisitType = db.VisitTypes.Where(vt => vt.IsEnabled == true && vt.IsDefault == true).SingleOrDefault();
                    }
                    
                }
                // defaultVisitType and defaultVisitUserType may still be null when this returns
                // true.
                if (Host != null && VisitLocation != null)
                    BaseReturn = true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("GetUserDefaultVisitDetails Exception: {0}", ex.Message);
                BaseReturn = false;
            }


            return BaseReturn;
        }


        /// <summary>
        /// Passes the four table names User, Company, UserLocation and UserGroup to one LastUpdate
        /// call as a comma-separated string.
        /// </summary>
        private static DateTime GetLastUsersUpdate()
        {

            return TorviDex.SQLServer.LastUpdate(SessionVariables.ActiveSQLConnectionString, "User,Company,UserLocation,UserGroup");
        }
    }
}
