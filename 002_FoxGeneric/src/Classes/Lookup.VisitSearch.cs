/*
 * Looks up users, custom field values, visits and stock for callers elsewhere in the program,
 * mostly through the context type BriroTo. User search runs two stored procedures and joins their
 * results into one list. GetCustomFieldValue first asks CheckCustomFieldCacheGroupByVisitUserId
 * for a value held in SessionVariables.ApplicationCache. On a miss it loads the matching rows,
 * passes them to InsertCachedCustomField and returns the value it needs. The two visit methods
 * pick visits by the user's locations and then filter and sort them by date.
 * GetStockValidityExpiryDateOK keeps only those items whose issued quantity is still below the
 * quantity on the item.
 */
using IxvaVio;
using FenraFen;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using Fox.ORM;
using System.Transactions;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        #region UserSearch
        /// <summary>
        /// Builds one list from up to two stored procedure results, emails first and then company
        /// matches, without removing users found by both.
        /// </summary>
        public static List<User> FuzzyUserSearch(BriroTo db, SearchCriteria criteria)
        {
            List<User> users = new List<User>();

            // Only the email search needs more than two characters of search text. The company
            // search below runs whatever the length.
            if (criteria.SearchText.Length > 2)
            {
                if (criteria.SearchEmails)
                {
                    #region Stored Procedure - [FuzzyUserSearch]
                    var sqlParams = new[] {
                         new System.Data.SqlClient.SqlParameter("@SearchText",criteria.SearchText),
                         new System.Data.SqlClient.SqlParameter("@LocationIds","1,2")
                    };

                    var matchingUsers = db.Database.SqlQuery<FuzzyUserWithRawLevenshtein>(@"
                           Execute FuzzyUserSearch @SearchText,@LocationIds", sqlParams);

                    if (matchingUsers != null && matchingUsers.Count() > 0)
                    {
                        // Each result row wraps its user in the property u, and only that user is
                        // kept.
                        users.AddRange(matchingUsers.Select(m => m.u).ToList());
                    }
                    #endregion
                }
            }

            // Runs on its own flag, so it can add users even when the email search was skipped.
            if (criteria.SearchCompanyNames)
            {
                          #region Stored Procedure - [FuzzyCompanyUserSearch]
                            var matchingComapnyResults = db.Database.SqlQuery<FuzzyCompanySearch>(@"
                                Execute FuzzyCompanyUserSearch @SearchText", new System.Data.SqlClient.SqlParameter("@SearchText", criteria.SearchText));
                            if (matchingComapnyResults != null && matchingComapnyResults.Count() > 0)
                            {
                                foreach (var u in matchingComapnyResults.ToList())
                                {
                                    // Each company row wraps the user one level deeper, as
                                    // CompanyUser.u.
                                    users.Add(u.CompanyUser.u);
                                }
                            }
                          #endregion
            }
            return users;
        }
        #endregion

        #region Visits
        /// <summary>
        /// Returns true only when the cache holds an entry for the key and that entry has a
        /// non-null Value for the requested CustomFieldTypeId. In that case szValue carries the
        /// value. Any other outcome, including an exception, returns false, and szValue is then
        /// either empty or null.
        /// </summary>
        public static bool CheckCustomFieldCacheGroupByVisitUserId(Guid?[] InClause, Guid VisitUserId, int iCustomFieldType, out string szValue)
        {
            szValue = "";
            bool searchDatabase = false;
            try
            {
                using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                {

                    #region Add caching check
                    // The key joins the four ids with commas, and a null id becomes an empty slot.
                    // For ids A, B, null and D with VisitUserId D, the key is "A,B,,D,VUG-D".
                    var Key = string.Join(",", InClause) + ",VUG-" + VisitUserId;

                    if (SessionVariables.ApplicationCache.ContainsKey(Key))
                    {
                        object cachedObject = SessionVariables.ApplicationCache[Key];
                        if (cachedObject != null)
                        {
                            // The cache entry is cast to List<CustomField>. If it holds another
                            // type, the cast throws and the catch below turns that into a false
                            // result.
                            szValue = (from CustomField cf in ((List<CustomField>)SessionVariables.ApplicationCache[Key]).FindAll(cf => cf.CustomFieldTypeId == iCustomFieldType) select cf.Value).FirstOrDefault();
                            if (szValue != null)
                            {
                                //no need to search database - we can use this instead
                                searchDatabase = true;
                            }
                            else
                            {
                                searchDatabase = false;
                            }
                            // A present but null entry falls past this block and reaches the final
                            // return with false.
                            return searchDatabase;
                        }
                    }
                    else
                    {
                        searchDatabase = false;
                    }
                    #endregion

                }

            }
            catch (Exception ex)
            {

                // Errors are only written to the console, so the caller sees a plain cache miss.
                Console.WriteLine(string.Format("Cache Search Error: {0}", ex.Message));
            }
            return searchDatabase;
        }

        /// <summary>
        /// Returns the trimmed Value of the first custom field of the given type whose GuidId is
        /// one of the user, visit, company or visit-user ids. It returns an empty string when
        /// nothing matches or an error occurs.
        /// </summary>
        public static string GetCustomFieldValue(Guid UserId, Guid VisitId, Guid? CompanyId, int customFieldTypeId, Guid VisitUserId)
        {
            string szResult = "";

            try
            {
                using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                {

                    #region Check for VisitUser
                    #region Add caching check
                    // Reads at ReadUncommitted inside an ambient transaction scope, so the query
                    // may see rows from other transactions that have not committed.
                    using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {
                        // The same id array drives both the cache key and the database filter, so
                        // both describe the same set of rows.
                        Guid?[] InClause = new Guid?[] { UserId, VisitId, CompanyId, VisitUserId };
                        var ReturnValue = "";
                        if (Lookup.CheckCustomFieldCacheGroupByVisitUserId(InClause, VisitUserId, customFieldTypeId, out ReturnValue))
                        {
                            szResult = ReturnValue;
                            // On a cache hit the value is returned as stored, without the Trim
                            // applied on the database path.
                            return szResult;
                        }

                        #region Alwasy search database
                        // Loads every custom field for all four ids, not just the requested type.
                        // The whole set goes to the cache so later calls for other types can hit.
                        var CustomFieldsList = (from cf in db.CustomFields
                                                where cf.GuidId != null
                                                where InClause.Contains(cf.GuidId)
                                                select cf).ToList();
                        
                        if (CustomFieldsList.Count() > 0)
                        {
                            // The cache is only filled when at least one row was found, so ids
                            // with no fields are queried again on every call.
                            Lookup.InsertCachedCustomField(CustomFieldsList, VisitUserId);
                            var szValue = (from cf in CustomFieldsList.Where(cf => cf.CustomFieldTypeId == customFieldTypeId) select cf.Value).FirstOrDefault();
                            if (szValue != null)
                            {
                                szResult = szValue.Trim();
                            }
                        }

                        #endregion

                    }
                    #endregion

                    #endregion
                }

            }
            catch (Exception ex)
            {

                // Errors are logged to the console and the method falls back to the empty string.
                Console.WriteLine(string.Format("GetCustomFieldValue: CustomField Error: {0}", ex.Message));

            }
            return szResult;
        }

        /// <summary>
        /// For visits where LevenshteinDateRange 
        ///     1) not null then select Visits where distance could be exact or close
        ///     2) select visits from current date time
        /// </summary>
        /// <param name="db">Database to open</param>
        /// <param name="UserId">UserId</param>
        /// <param name="showRecurringVisits"></param>
        /// <returns></returns>
        public static async Task<List<VisitUserDate>> GetVisitsFromSpecificStartDateTime(BriroTo db, Guid UserId, List<int> userLocations, bool showRecurringVisits)
        {
            // vudListAll stays empty if the query below throws, and the method then returns an
            // empty list.
            List<VisitUserDate> vudList = new List<VisitUserDate>();
            List<VisitUserDate> vudListAll = new List<VisitUserDate>();

            #region DateTime filters and vars
            DateTime startDate;
            DateTime endDate;
            DateTime todayDate;
            DateTime dayAfterToday;
            DateTime nowTime;
            // The session range supplies the start, the end and the reference time used for
            // sorting. Without it, start and end are both DateTime.MinValue, so the date filter
            // keeps only visits stamped with exactly that value.
            if (SessionVariables.LevenshteinDateRange != null)
            {
                startDate = SessionVariables.LevenshteinDateRange.Item1;
                endDate = SessionVariables.LevenshteinDateRange.Item2;
                todayDate = DateTime.Today;
                dayAfterToday = todayDate.AddDays((int)SessionVariables.ApplicationSetting.VisitDayFilter);
                nowTime = SessionVariables.LevenshteinDateRange.Item3;
            }
            else
            {
                startDate = DateTime.MinValue;
                endDate = DateTime.MinValue;
                todayDate = DateTime.Today;
                dayAfterToday = todayDate.AddDays((int)SessionVariables.ApplicationSetting.VisitDayFilter);
                nowTime = TimeZoneHelper.TimeZones.GetLocalDateTimeByTimeZone(DateTime.Now);
            }
            #endregion

            #region Get visit within TimeRange
            // Async flow is enabled so the ambient ReadUncommitted transaction follows the awaited
            // query onto its continuation.
            using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }, TransactionScopeAsyncFlowOption.Enabled))
            {
                try
                {
                    // Left-joins VisitLocation. A visit with location rows matches when any of
                    // those rows is one of the user's locations. A visit without such rows falls
                    // back to its SiteToVisit. A visit with several matching location rows yields
                    // one result per row.
                    vudListAll = await (from v in db.Visits
                                        join u in db.Users on v.Visitor equals u.UserId
                                        join l in db.Locations on v.SiteToVisit equals l.LocationId
                                        join vl in db.VisitLocation on new { v.VisitId } equals new { vl.VisitId } into visitLocationDefaulted

                                        from virtualVisitId in visitLocationDefaulted.DefaultIfEmpty()
                                        where (visitLocationDefaulted.Count() >= 1 & userLocations.Contains(virtualVisitId.LocationId)) || ((visitLocationDefaulted.Count() == 0) & userLocations.Contains(v.SiteToVisit))
                                        select new VisitUserDate()
                                        {
                                            VisitId = v.VisitId,
                                            User = u,
                                            Location = l,
                                            ExpectedTime = v.ExpectedDate
                                        }).ToListAsync();
                }
                catch (Exception ex)
                {
                    // Query failures are logged and swallowed.
                    Console.WriteLine(ex.Message);
                }
            }
            #endregion

            #region Get visit within date range

            // Both ends of the range are inclusive.
            vudList = vudListAll.Where(vud => (vud.ExpectedTime >= startDate && vud.ExpectedTime <= endDate)).ToList();
            #endregion

            // Orders visits by how far they are from nowTime, in either direction. With nowTime at
            // 10:30, a visit at 11:00 (30 minutes away) comes before one at 9:00 (90 minutes
            // away).
            var sortedVudListByDates = (from vud in vudList orderby Math.Abs((nowTime - vud.ExpectedTime).TotalMinutes) ascending select vud).ToList();

            return sortedVudListByDates;
        }

        /// <summary>
        /// For visits where LevenshteinDateRange is null.
        /// System will opt to utilise it's own function(s). This includes where 
        ///     1) Date is less than startDate
        ///     2) Ex. Today - 0days (Today only) only yields visits with a time either greater than current time. Current time could be 10:24am. Think of the 9:00 am to between 5:00pm.
        ///     3) Ex. Today + 1day (Tomrow only). Dit not filter any other date after this.
        /// </summary>
        /// <param name="db">Database to open</param>
        /// <param name="UserId">UserId</param>
        /// <param name="showRecurringVisits"></param>
        /// <returns></returns>
        public static List<VisitUserDate> GetVisitsFromDaysFilter(BriroTo db, Guid UserId, List<int> userLocations, bool showRecurringVisits)
        {
            List<VisitUserDate> vudList = new List<VisitUserDate>();
            List<VisitUserDate> vudListAll = new List<VisitUserDate>();

            #region DateTime filters and vars
            DateTime todayDate = DateTime.Today;
            // VisitDayFilter sets how many days past today the first window reaches. A value of 0
            // means today only.
            DateTime dayAfterToday = todayDate.AddDays((int)SessionVariables.ApplicationSetting.VisitDayFilter);
            DateTime tomorrowDate = todayDate.AddDays(1);
            DateTime nowTime = TimeZoneHelper.TimeZones.GetLocalDateTimeByTimeZone(DateTime.Now);
            #endregion

            #region Get All from today the days filter plus 1 more day for showing the day after from today's time in the filter
            // Pulls every visit at the user's locations from the start of today onward. The query
            // runs when AddRange enumerates it.
            vudListAll.AddRange(from v in db.Visits
                                join u in db.Users
                                on v.Visitor equals u.UserId
                                join l in db.Locations
                                on v.SiteToVisit equals l.LocationId
                                where userLocations.Contains(l.LocationId)
                                && v.ExpectedDate >= (showRecurringVisits ? todayDate : todayDate)
                                select new VisitUserDate()
                                {
                                    User = u,
                                    Location = l,
                                    ExpectedTime = v.ExpectedDate
                                });
            #endregion


            #region Get valid dates between the filter

            //Get All <= today + 1day (Today only). Sorts again by current time
            if (showRecurringVisits)
            {
                // First window: from today up to one day past dayAfterToday, keeping only times of
                // day at or after the current local time. With a filter of 0 and a current time of
                // 10:24, a 9:00 visit today is dropped, a 14:00 visit today is kept, and the
                // window ends at midnight tomorrow.
                vudList.AddRange(vudListAll.Where(vud => (vud.ExpectedTime >= todayDate && vud.ExpectedTime <= dayAfterToday.AddDays(1) && vud.ExpectedTime.TimeOfDay >= nowTime.TimeOfDay)));
            }
            else
            {
                // The same window as for recurring visits, but only visits whose Expected flag is
                // true are kept.
                vudList.AddRange(vudListAll.Where(vud => (vud.ExpectedTime >= todayDate && vud.ExpectedTime <= dayAfterToday.AddDays(1) && vud.ExpectedTime.TimeOfDay >= nowTime.TimeOfDay && vud.Expected == true)));
            }


            //Get All >= tomorrow (Tomorrow Only)
            if (showRecurringVisits)
            {
                // Second window: everything from midnight tomorrow onward, whatever the time of
                // day. Rows in both windows are added twice before Distinct runs.
                vudList.AddRange(vudListAll.Where(vud => (vud.ExpectedTime >= tomorrowDate)));
            }
            else
            {
                vudList.AddRange(vudListAll.Where(vud => (vud.ExpectedTime >= tomorrowDate && vud.Expected == true)));
            }
            #endregion

            // Applies Distinct, keeps visits from today on, and sorts them earliest first.
            return vudList.Distinct().Where(vud => (vud.ExpectedTime >= todayDate)).OrderBy(vu => vu.ExpectedTime).ToList();
        }
        #endregion

        #region Stock
        /// <summary>
        /// Get Stock validity Expiry Date
        /// </summary>
        /// <param name="iis"></param>
        /// <returns></returns>
        public static async Task<List<IssuableItem>> GetStockValidityExpiryDateOK(List<IssuableItem> iis)
        {
            List<IssuableItem> iisWithValidationOK = new List<IssuableItem>();
            List<IssuableItemIssue> iisRI;
            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // Ids are de-duplicated for the query, but duplicate input items are still checked
                // one by one below.
                var issuableItemIds = iis.Select(x => x.IssuableItemId).Distinct().ToList();

                iisRI = await db.IssuableItemIssues
                    .Where(r => issuableItemIds.Contains(r.IssuableItemId))
                    .ToListAsync();

                // Sums Quantity per item over issue rows whose Status is not zero. Items with no
                // such rows are missing from this result.
                var retrieved = (from ri in iisRI
                                 where ri.Status != 0
                                 group ri by ri.IssuableItemId into g
                                 select new
                                 {
                                     IssuableItemId = g.Key,
                                     Quantity = g.Select(x => x.Quantity).DefaultIfEmpty().Sum(),
                                 }).ToList();

                // The left join gives every requested id a total, using 0 when it had no counted
                // issues.
                var jTotal = (from id in issuableItemIds
                              join ri in retrieved on id equals ri.IssuableItemId into a
                              from b in a.DefaultIfEmpty()
                              select new
                              {
                                  IssuableItemId = id,
                                  totalQuantity = (b != null) ? b.Quantity : 0,
                              }).ToList();

                var Result = ( from iisInput in iis
                               join total in jTotal on iisInput.IssuableItemId equals total.IssuableItemId into a
                               from b in a.DefaultIfEmpty()
                               let totalQuantity = (b != null) ? b.totalQuantity : 0
                               let QuantityOK = totalQuantity < iisInput.Quantity
                               select new
                               {
                                   iisInput, 
                                   QuantityOK,
                               });


                // Result is a lazy query, and this loop is its only enumeration.
                foreach (var r in Result)
                {
                    if (r.QuantityOK)
                    {
                        iisWithValidationOK.Add(r.iisInput);
                    }
                }


                // The list is returned from inside the using block, so the context is disposed
                // after the list is fully built.
                return iisWithValidationOK;
            }
        }
        #endregion
    }
}
