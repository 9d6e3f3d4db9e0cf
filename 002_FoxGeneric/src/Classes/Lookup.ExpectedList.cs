/*
 * Builds a deferred database query for the visitor date rows expected on one day at a chosen set
 * of locations. It combines two sources: accepted single-day entries whose expected time falls
 * within that day, and repeating entries whose cycle lands on that day. Settings flags then narrow
 * both sources in the same way, using on-site state, check-in stage and whether a check-in already
 * happened that day. Nothing runs against the database here; the caller enumerates the result, and
 * only errors raised while composing the query are caught.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        /// <summary>
        /// Only the date of dtNow sets the day window, but the full time is still used for the
        /// end-time filter. An empty SelectedLocations list matches no visit, so the result is
        /// empty.
        /// </summary>
        public static IQueryable<VisitUserDate> ExpectedList(BriroTo db, DateTime dtNow, List<int> SelectedLocations)
        {
            // Half-open window from midnight to the next midnight: for dtNow at 14:30 on a day,
            // rows from 00:00 that day up to, but not including, 00:00 the next day count.
            DateTime SelectedDate = dtNow.Date;
            DateTime DayAfterSelectedDate = SelectedDate.AddDays(1);

			IQueryable<VisitUserDate> expectedList;
            try
            {
                // Visitors must be enabled, not banned, not hosts and have a status below 10, and
                // the visit must have at least one selected location.
                IQueryable<VisitUserDate> expectedOneDay = db.VisitUserDates
                            .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                    (vud, vu) => new { vud, vu })
                            .Where(h => h.vu.User.IsEnabled)
                            .Where(h => !h.vu.User.IsBanned)
                            .Where(h => !h.vu.IsHost)
                            .Where(h => h.vu.Visit.Locations.Any(l => SelectedLocations.Contains(l.LocationId)))
                            .Where(h => h.vu.Status < 10)
                            .Where(h => h.vud.Status == (int)VisitUserDateStatus.Accepted)
                            .Where(h => h.vud.ExpectedTime >= SelectedDate)
                            .Where(h => h.vud.ExpectedTime < DayAfterSelectedDate)
                            .Select(h => h.vud);

				// With DailyExpired off, an entry whose EndTime is at or before the current moment
				// is dropped, so on the same day a visit ending at 12:00 vanishes once dtNow
				// passes 12:00.
				if (!SettingsManager.DailyExpired)
				{ 
					expectedOneDay = expectedOneDay.Where(vud => vud.EndTime > dtNow);
				}

				// AllExpected is checked before AllOffSite, so it wins when both are set; it keeps
				// visitors not on site who have no check-in inside today's window.
				if (SettingsManager.AllExpected)
                {
                    expectedOneDay = expectedOneDay
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => !h.vu.IsOnSite)
                                    .Where(h => !h.vud.LastCheckInTime.HasValue
                                        || !(h.vud.LastCheckInTime.Value >= SelectedDate && h.vud.LastCheckInTime.Value < DayAfterSelectedDate))
                                    .Select(h => h.vud);
                }
                else if (SettingsManager.AllOffSite)
                {
                    expectedOneDay = expectedOneDay
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => !h.vu.IsOnSite)
                                    .Select(h => h.vud);
                }
                else
                {
                    // Keeps visitors with no stage who are off site, or whose stage is listed in
                    // VisitorPane1; the second filter then drops stage 0 when a check-in already
                    // happened today.
                    expectedOneDay = expectedOneDay
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => h.vu.CheckinStageId == null && !h.vu.IsOnSite || SettingsManager.VisitorPane1.Contains(h.vu.CheckinStageId.Value))
                                    .Where(h => h.vu.CheckinStageId.Value != 0 ||
                                        !(h.vud.LastCheckInTime.HasValue && (h.vud.LastCheckInTime.Value >= SelectedDate && h.vud.LastCheckInTime.Value < DayAfterSelectedDate))
                                    ).Select(h => h.vud);
                }

                // Repeating entries: the first ExpectedTime must be before the window ends, the
                // recurrence must not have ended before the selected date, and the visitor must
                // have no type 2 event inside the window.
                IQueryable<VisitUserDate> expectedRecurring = db.VisitUserDates
                            .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                    (vud, vu) => new { vud, vu })
                            .Where(h => h.vud.Status == (int)VisitUserDateStatus.Repeating)
                            .Where(h => h.vud.RecurrenceDayFrequency != null)
                            .Where(h => h.vu.User.IsEnabled)
                            .Where(h => !h.vu.User.IsBanned)
                            .Where(h => !h.vu.IsHost)
                            .Where(h => !h.vu.VisitEvents.Any(ve => ve.Type == 2 && (SelectedDate <= ve.Time.Value && ve.Time.Value < DayAfterSelectedDate)))
                            .Where(h => h.vu.Visit.Locations.Any(l => SelectedLocations.Contains(l.LocationId)))
                            .Where(h => h.vu.Status < 10)
                            .Where(h => (h.vud.RecurrenceEndDate >= SelectedDate || h.vud.RecurrenceEndDate == null))
                            .Where(h => h.vud.ExpectedTime < DayAfterSelectedDate)
                            .Where(h => h.vud.RecurrenceDayFrequency != 0)
                            .Where(h => System.Data.Objects.SqlClient.SqlFunctions.DateDiff("dd", SelectedDate, h.vud.ExpectedTime)
                                                    % h.vud.RecurrenceDayFrequency == 0)
                            .Select(h => h.vud);

                // Same three-way choice as for single-day entries, applied to the recurring half
                // so both halves obey identical presence rules.
                if (SettingsManager.AllExpected)
                {
                    expectedRecurring = expectedRecurring
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => !h.vu.IsOnSite)
                                    .Where(h => !h.vud.LastCheckInTime.HasValue 
                                        || !(h.vud.LastCheckInTime.Value >= SelectedDate && h.vud.LastCheckInTime.Value < DayAfterSelectedDate))
                                    .Select(h => h.vud);
                }
                else if (SettingsManager.AllOffSite)
                {
                    expectedRecurring = expectedRecurring
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => !h.vu.IsOnSite)
                                    .Select(h => h.vud);
                }
                else
                {
                    expectedRecurring = expectedRecurring
                                    .Join(db.VisitUsers, vud => vud.VisitUserId, vu => vu.VisitUserId,
                                            (vud, vu) => new { vud, vu })
                                    .Where(h => h.vu.CheckinStageId == null && !h.vu.IsOnSite || SettingsManager.VisitorPane1.Contains(h.vu.CheckinStageId.Value))
                                    .Where(h => h.vu.CheckinStageId.Value != 0 ||
                                        !(h.vud.LastCheckInTime.HasValue && (h.vud.LastCheckInTime.Value >= SelectedDate && h.vud.LastCheckInTime.Value < DayAfterSelectedDate))
                                    ).Select(h => h.vud);
                }

                // Concat keeps both halves as one composed query, and it is translated as a whole
                // when the caller enumerates it.
                expectedList = expectedOneDay.Concat(expectedRecurring);
            }
            catch
            {
                // Callers receive null rather than an exception when building the query fails, so
                // they must check for it.
                expectedList = null;
            }
            return expectedList;
        }
    }
}
