/*
 * Rebuilds the shared pending and issued permit lists from the cached expected visitors and
 * on-site occupants, and reads a user's stored photo. Each visit, user or company permit found is
 * wrapped in a PermitObject, with only the matching one of VisitPermit, UserPermit or
 * CompanyPermit set, so later code can tell the three sources apart. RefreshPermitList does the
 * whole rebuild synchronously under _VisitorsMutexObj, merging expected and on-site entries and
 * splitting them by IsIssued. RefreshPermitListAsync instead runs the expected-list builder and
 * RefreshOnSitePermitListAsync side by side and swaps in both results only when both come back.
 * Both paths replace _pendingPermitList and _issuedPermitList by assignment rather than editing
 * them.
 */
using Fox;
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;


namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        // Task that manages the PermitList refresh
        private static Task<List<PermitObject>> RefreshOnSitePermitListAsync(DateTime dtCutoffDate)
        {
            // The whole build runs on a thread pool thread; the caller gets the task back at once
            // and has to wait on it to obtain the list.
            Task<List<PermitObject>> ptrRefreshOnSitePermitList = Task.Run(() =>
            {
                // Stays null when _visitors is null, which RefreshPermitListAsync treats as a
                // failed refresh, leaving the shared lists unchanged.
                List<PermitObject> onsitePermitList = null;

                if (_visitors != null)
                {
                    // Only permits whose Status is one of these four states are kept for on-site
                    // occupants; any other status, including OnSite, is dropped by all three
                    // queries below.
                    List<int> onsiteExpectedPermitStates = new List<int>
                        { (int)PermitObject.ExpectedState.CANCELLED, (int)PermitObject.ExpectedState.DENIED, (int)PermitObject.ExpectedState.EXPIRED, (int)PermitObject.ExpectedState.EXPECTED };

                    // Build a list of PermitObjects from the OnSite VisitPermits
                    var onsiteVisitPermitList = from ol in _onSiteList.Where(ol => ol.VisitUser != null).Select(ol => ol.VisitUser).Where(ol => ol.Visit != null)
                                     from vp in ol.Visit.VisitPermits.Where(vp => vp.PermitVersion != null).Where(a => onsiteExpectedPermitStates.Contains(a.Status))
                                        select new PermitObject()
                                        {
                                            VisitUser = ol,
                                            VisitCompany = null,
                                            Permit = vp.PermitVersion.Permit,
                                            VisitPermit = vp,
                                            UserPermit = null,
                                            CompanyPermit = null
                                        };

                    // Reused by the user and company queries; on-site entries without a VisitUser
                    // contribute no permits at all.
                    var onsiteVisitUserList = _onSiteList.Where(ol => ol.VisitUser != null).Select(ol => ol.VisitUser);

                    // User permits need a linked User, so an occupant without one can still
                    // contribute visit permits but never user permits.
                    var onsiteUserPermitList = from ol in onsiteVisitUserList.Where(ol => ol.User !=  null)
                                     from up in ol.User.UserPermits.Where(up => up.PermitVersion != null).Where(a => onsiteExpectedPermitStates.Contains(a.Status))
                                        select new PermitObject()
                                        {
                                            VisitUser = ol,
                                            VisitCompany = null,
                                            Permit = up.PermitVersion.Permit,
                                            VisitPermit = null,
                                            UserPermit = up,
                                            CompanyPermit = null
                                        };

                    // Company permits need both a User and that user's Company; either being null
                    // skips the occupant for this query only.
                    var onsiteCompanyPermitList = from ol in onsiteVisitUserList.Where(ol => ol.User != null).Where(ol => ol.User.Company != null)
                                     from cp in ol.User.Company.CompanyPermits.Where(cp => cp.PermitVersion != null).Where(a => onsiteExpectedPermitStates.Contains(a.Status))
                                        select new PermitObject()
                                        {
                                            VisitUser = ol,
                                            VisitCompany = null,
                                            Permit = cp.PermitVersion.Permit,
                                            VisitPermit = null,
                                            UserPermit = null,
                                            CompanyPermit = cp
                                        };

                    // Turn the lists of permit items into a true list of permit items
                    onsitePermitList = onsiteVisitPermitList.Concat(onsiteUserPermitList).Concat(onsiteCompanyPermitList).ToList();
                }
                return onsitePermitList;
            });
            return ptrRefreshOnSitePermitList;
        }

        /// <summary>
        /// Despite the name, this blocks until both builders finish and returns true only when both
        /// lists came back non-null.
        /// </summary>
        public static bool RefreshPermitListAsync(DateTime? dtCutoffDate)
        {
            bool blnRefresh = false;

            // A missing cutoff defaults to midnight at the start of today, local time.
            if (!dtCutoffDate.HasValue)
                dtCutoffDate = DateTime.Now.Date;
            try
            {
                List<PermitObject> pendingPermitList = null;
                List<PermitObject>  issuedPermitList = null;

                // Lock the visitor object for read/write
                lock (_VisitorsMutexObj)
                {
                    // Create an array of awaitable tasks
                    var ptrRefreshExpectedPermitList = Task.Run(() => RefreshExpectedPermitListAsync((DateTime)dtCutoffDate));
                    // Task.Run unwraps the inner task here, so each variable is a Task of the
                    // finished list rather than a task wrapping another task.
                    var ptrRefreshOnSitePermitList = Task.Run(() => RefreshOnSitePermitListAsync((DateTime)dtCutoffDate));
                    var ptrTasks = new List<Task<List<PermitObject>>> { ptrRefreshExpectedPermitList, ptrRefreshOnSitePermitList };
                    var ptrTask = ptrTasks.ToArray();
                    // Wait on the array of tasks to complete
                    Task.WaitAll(ptrTask);
                    // Get the task results
                    pendingPermitList = ptrRefreshExpectedPermitList.Result;
                    // Result cannot block at this point because WaitAll has already returned for
                    // both tasks.
                    issuedPermitList = ptrRefreshOnSitePermitList.Result;
                }

                // If all periemt lists were found {good foundation} then update the global lists
                if (pendingPermitList != null && issuedPermitList != null)
                {
                    // Both lists are replaced together, so pending and issued always come from the
                    // same refresh; if either builder returned null, the old lists stay in place
                    // and false is returned.
                    _pendingPermitList = pendingPermitList;
                    _issuedPermitList = issuedPermitList;
                    blnRefresh = true;
                }
            }
            catch
            {
                // Any exception, including one raised inside either task and rethrown by WaitAll
                // as an AggregateException, yields false and leaves the shared lists untouched.
                return false;
            }
            return blnRefresh;
        }

        /// <summary>
        /// Builds both lists in one pass on the calling thread while holding _VisitorsMutexObj for
        /// the whole rebuild.
        /// </summary>
        public static bool RefreshPermitList()
        {
            // Lock the visitor object for read/write
            lock (_VisitorsMutexObj)
            {
                // If _visitors is null nothing is rebuilt, and the return value only reflects
                // whatever _pendingPermitList already held.
                if (_visitors != null)
                {
                    // IMPORTANT: Future coders, this list is for creating the list of permit states during "Visit ExpectedPermit Period"

                    // Build a list of PermitObjects from the Expected VisitPermits
                    var expectedVisitPermitList =

                        // Turn the list of all expected visits into a list of VisitPermits
                        from el in _visitors.Where(el => el.VisitUserDate != null).Where(el => !el.VisitUserDate.VisitUser.IsOnSite)
                        from vp in el.VisitUserDate.VisitUser.Visit.VisitPermits.Where(a => a.VisitId == el.VisitUserDate.VisitUser.VisitId)
                        .Where(a => a.PermitVersion != null).Where(a => a.Status != (int)PermitObject.ExpectedState.OnSite)
                        select new PermitObject()
                        {
                            // Only visit permits whose VisitId matches the visitor's own visit,
                            // that have a PermitVersion, and whose status is not OnSite are taken
                            // for visitors not yet on site.
                            VisitUser = el.VisitUserDate.VisitUser,
                            VisitCompany = el.VisitCompanyDate.VisitCompany,
                            Permit = vp.PermitVersion.Permit,
                            VisitPermit = vp,
                            UserPermit = null,
                            CompanyPermit = null
                        };

                    // A user permit is kept when its validity range overlaps the visit window,
                    // with a missing start or end treated as open. For example, a permit valid
                    // from day 1 to day 10 overlaps a visit expected on day 9 and ending on day
                    // 12, since 1 <= 12 and 10 >= 9.
                    var expectedUserPermitList =

                        // Turn the list of all expected visits into a list of UserPermits for this visit
                        from el in _visitors.Where(el => el.VisitUserDate != null).Where(el => !el.VisitUserDate.VisitUser.IsOnSite).Where(el => el.VisitUserDate.VisitUser?.User != null)
                        from up in el.VisitUserDate.VisitUser?.User?.UserPermits.Where(a => !a.StartDate.HasValue || a.StartDate.Value <= el.VisitUserDate.EndTime.Value).Where(a => !a.EndDate.HasValue || a.EndDate.Value >= el.VisitUserDate.ExpectedTime)
                        .Where(a => a.PermitVersion != null).Where(a => a.Status != (int)PermitObject.ExpectedState.OnSite)
                        select new PermitObject()
                        {
                            VisitUser = el?.VisitUserDate?.VisitUser,
                            VisitCompany = el?.VisitCompanyDate?.VisitCompany,
                            Permit = up?.PermitVersion?.Permit,
                            VisitPermit = null,
                            UserPermit = up,
                            CompanyPermit = null
                        };

                    // Same overlap test as for user permits, applied to the permits of the
                    // visiting user's Company.
                    var expectedCompanyPermitList =

                        // Turn the list of all expected visits into a list of CompanyPermits for this visit
                        from el in _visitors.Where(el => el.VisitUserDate != null).Where(el => !el.VisitUserDate.VisitUser.IsOnSite).Where(el => el.VisitUserDate?.VisitUser?.User?.Company != null)
                        from cp in el.VisitUserDate?.VisitUser?.User.Company.CompanyPermits.Where(a => !a.StartDate.HasValue || a.StartDate.Value <= el.VisitUserDate.EndTime.Value).Where(a => !a.EndDate.HasValue || a.EndDate.Value >= el.VisitUserDate.ExpectedTime)
                        .Where(a => a.PermitVersion != null).Where(a => a?.Status != (int)PermitObject.ExpectedState.OnSite)
                        select new PermitObject()
                        {
                            VisitUser = el?.VisitUserDate?.VisitUser,
                            VisitCompany = el?.VisitCompanyDate?.VisitCompany,
                            Permit = cp.PermitVersion.Permit,
                            VisitPermit = null,
                            UserPermit = null,
                            CompanyPermit = cp
                        };


                    // On-site visit permits keep every status except OnSite; unlike
                    // RefreshOnSitePermitListAsync there is no fixed set of allowed states.
                    var onsiteVisitPermitList = from ol in _onSiteList.Where(ol => ol.VisitUser != null && ol.VisitUser.Visit != null)
                                    from vp in ol.VisitUser.Visit.VisitPermits.Where(vp => vp.PermitVersion != null).Where(a => a.Status != ((int)PermitObject.ExpectedState.OnSite))
                                    select new PermitObject()
                                    {
                                        VisitUser = ol.VisitUser,
                                        VisitCompany = null,
                                        Permit = vp.PermitVersion.Permit,
                                        VisitPermit = vp,
                                        UserPermit = null,
                                        CompanyPermit = null
                                    };

                    // Each user permit is paired with the date of the occupant's most recent
                    // check-in event and kept only if that date lies within the permit's start and
                    // end dates. With no check-in event the date falls back to DateTime.MinValue,
                    // so only permits with no start date pass.
                    var onsiteUserPermitList = from ol in _onSiteList.Where(ol => ol.VisitUser != null && ol.VisitUser.User != null)
                                    from up in ol.VisitUser.User.UserPermits.Where(up => up.PermitVersion != null).Where(a => a.Status != ((int)PermitObject.ExpectedState.OnSite))
                                    select new
                                    {
                                        ol, // : from the previous sub select from _onSiteList
                                        up,
                                        CheckInDate = ol.VisitUser.VisitEvents.Where(x => x.Type == (int)VisitUser.MessageState.StateCheckIn && x.Time != null).OrderByDescending(x => x.Time).Select(x => x.Time.Value.Date).FirstOrDefault()
                                    } into uo
                                     where uo.up.StartDate == null || uo.up.StartDate.Value.Date <= uo.CheckInDate
                                     where uo.up.EndDate == null || uo.up.EndDate.Value.Date >= uo.CheckInDate
                                     select
                                    new PermitObject()
                                    {
                                        VisitUser = uo.ol.VisitUser,
                                        VisitCompany = null,
                                        Permit = uo.up.PermitVersion.Permit,
                                        VisitPermit = null,
                                        UserPermit = uo.up,
                                        CompanyPermit = null
                                    };

                    // Company permits are filtered against the OnSite value of
                    // VisitPermit.ExpectedVPermitPeriodState and, unlike user permits, are not
                    // checked against the check-in date.
                    var onsiteCompanyPermitList = from ol in _onSiteList.Where(ol => ol.VisitUser != null && ol.VisitUser.User != null).Where(ol => ol.VisitUser.User.Company != null)
                                    from cp in ol.VisitUser.User.Company.CompanyPermits.Where(cp => cp.PermitVersion != null).Where(a => a.Status != ((int)VisitPermit.ExpectedVPermitPeriodState.OnSite))
                                    select new PermitObject()
                                    {
                                        VisitUser = ol.VisitUser,
                                        VisitCompany = null,
                                        Permit = cp.PermitVersion.Permit,
                                        VisitPermit = null,
                                        UserPermit = null,
                                        CompanyPermit = cp
                                    };
                    // Combine the expected and then onsite items into a single permit item list

                    // Turn the lists of permit items into a true list of permit items
                    var masterList = expectedVisitPermitList.Concat(expectedUserPermitList).Concat(expectedCompanyPermitList).ToList();
                    // masterList is materialized, while onSiteList stays a deferred query. The
                    // grouping below keeps the first entry for each PermitObjectId, and because
                    // expected entries are concatenated first, an expected entry wins over an
                    // on-site entry with the same id.
                    var onSiteList = onsiteVisitPermitList.Concat(onsiteUserPermitList).Concat(onsiteCompanyPermitList);

                    // Combine the expected and onsite lists and cull out the duplicate expected lists
                    var allPermitsList = ((masterList.Concat(onSiteList)).GroupBy(x => x.PermitObjectId)).Select(x => x.First());

                    // Split the list of permits into a pending permit list (visits where occupants are still going through sign-in) and issued permits
                    _pendingPermitList = (from p in allPermitsList where (p.IsIssued == false) select p).ToList();
                    // allPermitsList is deferred, so the on-site queries and the grouping are
                    // evaluated again for this second split.
                    _issuedPermitList = (from p in allPermitsList where (p.IsIssued == true) select p).ToList();
                }
            }
            // True after any rebuild, since ToList never yields null; when _visitors is null it is
            // true only if an earlier refresh already set the list.
            return _pendingPermitList != null;
        }

        /// <summary>
        /// Returns the photo bytes for the given user, or null when the user has no photo, no row
        /// matches, or the query throws.
        /// </summary>
        internal static byte[] GetUserPhoto(BriroTo dbPhoto, Guid userId)
        {
            byte[] ptrPhoto = null;

            // KLUDGE, should not have to do this.  We should be able to clean up a EntityFramework without all this crap
            using (TransactionScope t = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                try
                {
                    // The read runs inside the ReadUncommitted transaction scope opened above, so
                    // it may see uncommitted rows. SingleOrDefault throws if more than one row
                    // matches.
                    var photo = (from u in dbPhoto.Users 
                    where u.UserId == userId 
                    where u.UserPhoto != null 
                    select u.UserPhoto.Photo).SingleOrDefault();

                    if (photo != null)
                    {
                        ptrPhoto = photo;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only written to the console and not rethrown, so the caller sees
                    // null just as if no photo existed.
                    Console.WriteLine("GetUserPhoto Exception: {0}", ex.ToString());
                }
            }
            return ptrPhoto;
        }
    }
}
