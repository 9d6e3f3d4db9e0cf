/*
 * Caches gender descriptions by id and lists the visits a user can expect today. RefreshGenders
 * fills the shared _genders dictionary from the Genders table on a background thread. It returns
 * true when the cache already has entries or the load succeeds, and false on any exception.
 * TodayVisitors builds one Entity Framework query on the caller's context and runs it before
 * returning.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using static Fox.SessionContext;

namespace FoxGeneric.Classes
{
    public static partial class Lookup 
    {
        public static async Task<bool> RefreshGenders()
        {
            bool Success = false;

            // A non-empty cache skips the database, but an empty Genders table leaves _genders
            // empty, so every later call queries again.
            if (_genders.Count > 0)
                Success = true;
            else
            {
                try
                {
                    Dictionary<byte, string> retList = await Task.Run(() =>
                    {
                        Dictionary<byte, string> _retList = null;

                        // ReadUncommitted lets this read see uncommitted rows instead of waiting
                        // on locks held by writers.
                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                        {
                            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                            {
                                // ToDictionary throws on a repeated GenderId, which the catch
                                // below turns into a false result.
                                _retList = db.Genders.ToDictionary(g => g.GenderId, g => g.Description);
                            }
                        }

                        return _retList;
                    });

                    // The cache is replaced only after the query succeeds, so a failure leaves the
                    // earlier contents in place.
                    _genders = retList;
                    Success = true;
                }
                catch { Success = false; }
            }

            return Success;
        }

        public static async Task<List<VisitUserDate>> TodayVisitors(BriroTo db, Guid UserId, List<int> userLocations, bool showRecurringVisits)
        {
            // DiffHours(ReferenceDate, now) >= -4 keeps every past reference date and future ones
            // up to four hours ahead. This query runs in the database as a subquery of the one
            // below.
            IQueryable<int> userVisitIds = db.WorkFlowAssignments.Where(f => f.UserId == UserId && DbFunctions.DiffHours(f.ReferenceDate, DateTime.Now) >= -4 && f.ProcessedDate == null && f.VisitId != null).Select(f => f.VisitId ?? 0);

            // The recurring branch skips the site and sign-in checks. It keeps a past visit when
            // the days since it was expected are a multiple of the days from then to RecurUntil.
            // For example, with a 7-day span, 14 days on gives 14 % 7 = 0, so the visit is kept.
            IQueryable<VisitUserDate> visitorUsers = db.Users.SelectMany(u => u.VisitUserDates
                                                                                .Where(v =>
                                                                                        (((v.DateTimeExpected != null && DbFunctions.TruncateTime(v.DateTimeExpected) == DbFunctions.TruncateTime(DateTime.Now))
                                                                                        || userVisitIds.Contains(v.VisitId)) &&
                                                                                        (v.DateTimeSignedOut == null && v.DateTimeSignedIn == null && v.DateTimeCancelled == null &&
                                                                                        userLocations.Contains(v.SiteId)
                                                                                        )) || 
                                                                                        (showRecurringVisits 
                                                                                        && DbFunctions.TruncateTime(v.DateTimeExpected) < DbFunctions.TruncateTime(DateTime.Now) //Visit is in past
                                                                                        && v.VisitRecurrencePattern != null //Visit is recurring
                                                                                        &&
                                                                                        DbFunctions.DiffDays(DbFunctions.TruncateTime(v.DateTimeExpected), DbFunctions.TruncateTime(DateTime.Now)) % DbFunctions.DiffDays(DbFunctions.TruncateTime(v.DateTimeExpected), DbFunctions.TruncateTime(v.VisitRecurrencePattern.RecurUntil)) == 0 //Select visits just on the recurring day
                                                                                        ))
                                                                                        .Select(v => v)
                                                           ).OrderBy(v => (v.DateTimeExpected != null) ? DbFunctions.TruncateTime(v.DateTimeExpected) : DbFunctions.TruncateTime(v.Visit.DateCreated));

            // The whole query runs here, in one round trip to the database.
            return visitorUsers.ToList();
        }
    }
}
