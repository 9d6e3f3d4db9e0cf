/*
 * Builds the list of visit dates to show one user today, limited to visits at any of the given
 * location ids. Only rows whose visit user is enabled, is not a host and has status below 10 are
 * read, inside a read-uncommitted transaction. Single visits inside a window around now are always
 * returned; when asked, recurring visits that fall on today are appended, and the combined list is
 * sorted by expected time. Any exception ends in a null result instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Fox.ORM;
using System.Data.Objects.SqlClient;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        public static async System.Threading.Tasks.Task<List<VisitUserDate>> GetVisitUserDatesForToday(Guid UserId, List<int> userLocations, bool showRecurringVisits = false)
        {
            // todayDate and dayAfterToday bound today as the half-open range from midnight to the
            // next midnight, used only by the recurring query.
            var todayDate = DateTime.Today;
            var dayAfterToday = DateTime.Today.AddDays(1);
            var nowTime = DateTime.Now;
            // The single-visit window runs from two hours ago to 2am tomorrow; at 14:00, a visit
            // ending at 12:30 or later and expected by 02:00 next day is kept.
            var startDate = DateTime.Today.AddDays(1).AddHours(2);
            var endDate = DateTime.Now.AddHours(-2);
            // ReadUncommitted lets these reads see rows that other transactions have not yet
            // committed.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                try
                {
                    var visitsVisitUserDates =
                            db.VisitUserDates
                                .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId, (vud, vu) => new { vud = vud, vu = vu })
                                .Where(h => h.vu.UserId == UserId) //where visituser userid == LoggedOnUser
                                .Where(h => h.vu.User.IsEnabled) //where the visituser's user is enabled
                                .Where(h => h.vu.Visit.Locations.Any(l => userLocations.Contains(l.LocationId))) //where visituser/visit is in user sites
                                .Where(h => !h.vu.IsHost) //where visituser is not a host
                                .Where(h => h.vu.Status < 10)
                                .Where(h => h.vud.Status == (int)VisitUserDateStatus.Single) //where VisitUserDate status is != cancelled
                                .Where(h => h.vud.ExpectedTime <= startDate) //visit is expected before 2am tomorrow
                                .Where(h => h.vud.EndTime >= (DateTime?)endDate) //visit end time has not yet passed
                                .Select(h => h.vud)
                            .ToList(); //select one line of visitUsers and one of vistUserDates, skip visitUserdates if visituserdate Status != 1 (makes sure cancelled Dates don't show)


                    List<VisitUserDate> recurringVisitsVisitUserDates = null;
                    if (showRecurringVisits)
                    {
                        // Recurring rows skip the Single-status check and the end-time window,
                        // relying on the recurrence end date instead.
                        recurringVisitsVisitUserDates =
                            db.VisitUserDates
                                .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId, (vud, vu) => new { vud = vud, vu = vu })
                                .Where(h => h.vu.UserId == UserId)
                                .Where(h => h.vud.RecurrenceDayFrequency != null)
                                .Where(h => h.vu.User.IsEnabled) //where the visituser's user is enabled
                                .Where(h => h.vu.Visit.Locations.Any(l => userLocations.Contains(l.LocationId)))
                                .Where(h => h.vu.VisitEvents.Any(ve => ve.Type == 2 && todayDate <= ve.Time.Value && ve.Time.Value < dayAfterToday) == false)
                                .Where(h => !h.vu.IsHost)
                                .Where(h => h.vu.Status < 10)
                                .Where(h => h.vud.RecurrenceEndDate >= todayDate || h.vud.RecurrenceEndDate == null)
                                .Where(h => h.vud.ExpectedTime < dayAfterToday)
                                .Where(h => h.vud.RecurrenceDayFrequency != 0)
                                .Where(h => SqlFunctions.DateDiff("dd", todayDate, h.vud.ExpectedTime) % h.vud.RecurrenceDayFrequency == 0)
                                .Select(h => h.vud)
                            .ToList();
                        // Concat keeps a row found by both queries twice; the sort happens in
                        // memory after both queries have run.
                        return visitsVisitUserDates.Concat(recurringVisitsVisitUserDates).ToList().OrderBy(vud => vud.ExpectedTime).ToList();
                    }
                    return visitsVisitUserDates.OrderBy(vud => vud.ExpectedTime).ToList();
                }
                catch (Exception ex)
                {
                    // Callers must check for null as well as for an empty list.
                    return null;
                }
            }
        }
    }
}
