/*
 * Decides whether an issuable item has enough free stock for a time window and records
 * reservations or issues of items against the data context. Each availability check sums the
 * quantities of Reserved or Issued rows for the item whose window, widened by the item's prefix
 * and suffix minutes, overlaps the requested window. The check passes only if that sum plus the
 * request fits within Item.Quantity. The two update methods walk a list of requested issues,
 * creating new rows or editing existing ones when the check passes. They keep a local list of rows
 * added in the same pass so that later entries for the same item count them. Neither update method
 * saves, so its changes stay pending in the context until it is saved elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using Fox;
using Fox.ORM;
using FoxGeneric.Classes;

namespace FoxGeneric
{
    public static class IssuableItemsHelper
    {
        #region Check Availability
        /// <summary>
        /// An existing row's window runs from StartTime minus PrefixIssueTime to EndTime plus
        /// SuffixIssueTime. The row counts if that window covers StartTime, covers EndTime, or
        /// starts at or after StartTime and ends by EndTime (or EndTime is null). Example: prefix
        /// 30, suffix 15 and an existing 10:00–12:00 issue give a window of 09:30–12:15. A request
        /// starting 12:10 overlaps it, while one starting 12:15 does not, because the end bound is
        /// exclusive. The row whose id equals ExcludeIssuableItemIssueId is left out, so an issue
        /// being edited is not counted against itself.
        /// </summary>
        public static bool GetAvailability(BriroTo db, IssuableItem Item, DateTime StartTime, DateTime? EndTime, int RequiredQuantity, Guid ExcludeIssuableItemIssueId)
        {
            // DefaultIfEmpty(0) makes an empty match sum to 0 rather than to a null sum from the
            // store query.
            var reservedQuantity =  (from iis in db.IssuableItemIssues
                                     where iis.IssuableItemId == Item.IssuableItemId &&
                                     (iis.Status == (int)IssueIssuableItemStatus.Reserved || iis.Status == (int)IssueIssuableItemStatus.Issued) &&
                                     ((EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= StartTime &&
                                     EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > StartTime) ||
                                     (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= EndTime &&
                                     EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > EndTime) ||
                                     (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) >= StartTime &&
                                     (EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= EndTime))) &&
                                     iis.IssuableItemIssueId != ExcludeIssuableItemIssueId
                                     select iis.Quantity).DefaultIfEmpty(0).Sum();
            // Example with Item.Quantity 5 and 3 already reserved: a request for 2 gives 5 <= 5
            // and passes, while a request for 3 gives 6 and fails. The result is also stored on
            // Item.Available, so the entity carries the outcome of the last check made on it.
            Item.Available = ((reservedQuantity + RequiredQuantity) <= Item.Quantity);

            return Item.Available;
        }
        /// <summary>
        /// Uses the same overlap rule and capacity test as the overload above, but excludes no row,
        /// so it fits a request that is not yet stored.
        /// </summary>
        public static bool GetAvailability(BriroTo db, IssuableItem Item, DateTime StartTime, DateTime? EndTime, int RequiredQuantity)
        {
            var reservedQuantity = (from iis in db.IssuableItemIssues
                                     where iis.IssuableItemId == Item.IssuableItemId &&
                                     (iis.Status == (int)IssueIssuableItemStatus.Reserved || iis.Status == (int)IssueIssuableItemStatus.Issued) &&
                                     ((EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= StartTime &&
                                     EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > StartTime) ||
                                     (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= EndTime &&
                                     EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > EndTime) ||
                                     (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) >= StartTime &&
                                     (EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= EndTime)))
                                    select iis.Quantity).DefaultIfEmpty(0).Sum();
            Item.Available = ((reservedQuantity + RequiredQuantity) <= Item.Quantity);

            return Item.Available;
        }

        /// <summary>
        /// Checks one item across several dates and reports the per-date results on the item
        /// instead of returning them. For each date, the stored Reserved/Issued quantity and the
        /// quantity of overlapping non-cancelled entries in CurrentReservedItems are added to
        /// RequiredQuantity and compared with Item.Quantity.
        /// </summary>
        public static void GetAvailability(BriroTo db, IssuableItem Item,
            List<ReserveItemDates> IssueDates, int RequiredQuantity,
            List<IssuableItemIssue> CurrentReservedItems)
        {
            // The reset is needed because the counters accumulate; without it, a second call would
            // add to the previous call's count and date ids.
            Item.AvailabilityCount = 0;
            Item.AvailabilityDateId.Clear();
            Item.Available = true;

            foreach (ReserveItemDates date in IssueDates)
            {
                //check database for this item on this day
                var reservedQuantity = (from iis in db.IssuableItemIssues
                                        where iis.IssuableItemId == Item.IssuableItemId &&
                                        (iis.Status == (int)IssueIssuableItemStatus.Reserved || iis.Status == (int)IssueIssuableItemStatus.Issued) &&
                                        ((EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= date.StartTime &&
                                        EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.StartTime) ||
                                        (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) <= date.EndTime &&
                                        EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.EndTime) ||
                                        (EntityFunctions.AddMinutes(iis.StartTime, -1 * iis.IssuableItem.PrefixIssueTime) >= date.StartTime &&
                                        (date.EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= date.EndTime)))
                                        select iis.Quantity).DefaultIfEmpty(0).Sum();

                //check reserved items in this query
                var reservedItemsQuantity = (from ri in CurrentReservedItems
                                             where ri.IssuableItemId == Item.IssuableItemId &&
                                             ri.Status != (int)IssueIssuableItemStatus.Cancelled &&
                                            ((ri.StartTimeInc <= date.StartTime && ri.EndTimeInc > date.StartTime) ||
                                            (ri.StartTimeInc <= date.EndTime && ri.EndTimeInc > date.EndTime) ||
                                            (ri.StartTimeInc >= date.StartTime && (date.EndTime == null || ri.EndTimeInc <= date.EndTime)))
                                             select ri.Quantity).DefaultIfEmpty(0).Sum();
                // A passing date increments AvailabilityCount and records its DateId. One failing
                // date makes Available false for the whole set, while the remaining dates are
                // still counted. With no dates, Available stays true and the count stays 0.
                if (((reservedQuantity + reservedItemsQuantity + RequiredQuantity) <= Item.Quantity))
                {
                    Item.AvailabilityCount++;
                    Item.AvailabilityDateId.Add(date.DateId);
                }
                else
                {
                    Item.Available = false;
                }
            }
        }

        public static bool UpdateReservedItemsEntity(BriroTo db, List<IssuableItemIssue> reservedItems, Guid PerformerId, User User)
        {
            // Passes a null VisitUser, so the named User is the only person supplied.
            return IssuableItemsHelper.UpdateReservedItemsEntity(db, reservedItems, PerformerId, null, User);
        }
        /// <summary>
        /// Follows the same flow as UpdateReservedItems below, except that the availability check
        /// and the existing-row lookup go through Lookup rather than this class's own methods and
        /// queries.
        /// </summary>
        public static bool UpdateReservedItemsEntity(BriroTo db, List<IssuableItemIssue> reservedItems, Guid PerformerId, VisitUser VisitUser = null, User User = null)
        {
            // Rows added with AddObject are only pending in the context, so a store query does not
            // see them. This list lets StagedQuantity add them to later checks for the same item
            // within this pass.
            List<IssuableItemIssue> stagedItems = new List<IssuableItemIssue>();
            foreach (IssuableItemIssue item in reservedItems)
            {
                // SingleOrDefault gives null when no item has this id and throws if more than one
                // does.
                IssuableItem iseableItem = db.IssuableItems.Where(ii => ii.IssuableItemId == item.IssuableItemId).SingleOrDefault();
                if (item.Status == (int)IssuableItemIssueStatusTypes.New ||
                    item.Status == (int)IssuableItemIssueStatusTypes.PrepareRelease)
                {
                    // new item
                    if (Lookup.GetIssuableItemAvailability(db, iseableItem, item.StartTime, item.EndTime, item.Quantity + StagedQuantity(stagedItems, iseableItem, item.StartTime, item.EndTime)))
                    {
                        IssuableItemIssue issuableItemIssue = new IssuableItemIssue()
                        {
                            IssuableItemIssueId = item.IssuableItemIssueId,
                            IssuableItemId = item.IssuableItemId,
                            UserId = item.UserId,
                            CompanyId = item.CompanyId,
                            VisitUserDateId = item.VisitUserDateId,
                            VisitCompanyDateId = item.VisitCompanyDateId,
                            StartTime = item.StartTime,
                            EndTime = item.EndTime,
                            Quantity = item.Quantity,
                            AccessLevelId = item.AccessLevelId,
                            PerformerUserId = PerformerId,
                            Status = (item.Status == (int)IssuableItemIssueStatusTypes.New ? (int)IssueIssuableItemStatus.Reserved : (int)IssueIssuableItemStatus.Issued),
                            Notes = item.Notes
                        };
                        IssuableItemIssue issuableItem = issuableItemIssue;
                        db.IssuableItemIssues.AddObject(issuableItem);
                        stagedItems.Add(issuableItem);

                        if (item.Status == (int)IssuableItemIssueStatusTypes.PrepareRelease)
                        {
                            IssuableItemIssueAudit issuableItemIssueAudit = new IssuableItemIssueAudit()
                            {
                                IssuableItemIssueId = item.IssuableItemIssueId,
                                IssuableItemAuditDirectionId = (int)IssuableItemAuditDirectionTypes.CheckOut,
                                PerformerUserId = PerformerId
                            };
                            db.IssuableItemIssueAudits.AddObject(issuableItemIssueAudit);

                            if (item.CategoryTypeId == (int)IssuableItemCategoryTypes.RFIDToken && item.UserId != null)
                            {
                                if ((VisitUser == null && User == null) || (User != null && User.UserId != item.UserId))
                                {
                                    User = db.Users.Where(u => u.UserId == item.UserId).SingleOrDefault();
                                }
                                if (User != null)
                                {
                                    PaxtonHelper.IssuePaxtonCard(db, User, item, item.EndTime);
                                }
                                else if (VisitUser != null && VisitUser.User != null)
                                {
                                    PaxtonHelper.IssuePaxtonCard(db, VisitUser.User, item, item.EndTime);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // existing item - update
                    if (item.Status == (int)IssuableItemIssueStatusTypes.Reserved || 
                        Lookup.GetIssuableItemAvailability(db, iseableItem, item.StartTime, item.EndTime, item.Quantity, item.IssuableItemIssueId))
                        {
                        IssuableItemIssue issuableItemIssue = Lookup.GetIssueableItemIssueByItemId(db, item.IssuableItemIssueId);
                        if (issuableItemIssue != null)
                        {
                            issuableItemIssue.StartTime = item.StartTime;
                            issuableItemIssue.EndTime = item.EndTime;
                            issuableItemIssue.Quantity = item.Quantity;
                            issuableItemIssue.PerformerUserId = PerformerId;
                            issuableItemIssue.Notes = item.Notes;
                            issuableItemIssue.Status = item.Status;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
        #region Update and Release
        /// <summary>
        /// Processes each requested issue in order. New and PrepareRelease requests become new rows
        /// if the item has room once earlier rows from this pass are added to the request. Any
        /// other status updates the matching stored row.
        /// </summary>
        public static bool UpdateReservedItems(BriroTo db, List<IssuableItemIssue> reservedItems, Guid PerformerId, VisitUser VisitUser = null, User User = null)
        {
            List<IssuableItemIssue> stagedItems = new List<IssuableItemIssue>();
            foreach (IssuableItemIssue item in reservedItems)
            {
                IssuableItem iseableItem = db.IssuableItems.Where(ii => ii.IssuableItemId == item.IssuableItemId).SingleOrDefault();
                if (item.Status == (int)IssuableItemIssueStatusTypes.New ||
                    item.Status == (int)IssuableItemIssueStatusTypes.PrepareRelease)
                {
                    // new item
                    if (GetAvailability(db, iseableItem, item.StartTime, item.EndTime, item.Quantity + StagedQuantity(stagedItems, iseableItem, item.StartTime, item.EndTime)))
                    {
                        IssuableItemIssue issuableItemIssue = new IssuableItemIssue()
                        {
                            IssuableItemIssueId = item.IssuableItemIssueId,
                            IssuableItemId = item.IssuableItemId,
                            UserId = item.UserId,
                            CompanyId = item.CompanyId,
                            VisitUserDateId = item.VisitUserDateId,
                            VisitCompanyDateId = item.VisitCompanyDateId,
                            StartTime = item.StartTime,
                            EndTime = item.EndTime,
                            Quantity = item.Quantity,
                            AccessLevelId = item.AccessLevelId,
                            PerformerUserId = PerformerId,
                            Status = (item.Status == (int)IssuableItemIssueStatusTypes.New ? (int)IssueIssuableItemStatus.Reserved : (int)IssueIssuableItemStatus.Issued),
                            Notes = item.Notes
                        };
                        IssuableItemIssue issuableItem = issuableItemIssue;
                        db.IssuableItemIssues.AddObject(issuableItem);
                        stagedItems.Add(issuableItem);

                        // An issue made at release also gets a CheckOut audit row with the same
                        // issue id.
                        if (item.Status == (int)IssuableItemIssueStatusTypes.PrepareRelease)
                        {
                            IssuableItemIssueAudit issuableItemIssueAudit = new IssuableItemIssueAudit()
                            {
                                IssuableItemIssueId = item.IssuableItemIssueId,
                                IssuableItemAuditDirectionId = (int)IssuableItemAuditDirectionTypes.CheckOut,
                                PerformerUserId = PerformerId
                            };
                            db.IssuableItemIssueAudits.AddObject(issuableItemIssueAudit);

                            // Only RFID token issues that have a user id lead to a card being
                            // issued.
                            if (item.CategoryTypeId == (int)IssuableItemCategoryTypes.RFIDToken && item.UserId != null)
                            {
                                // The user is reloaded from the database when neither person was
                                // supplied or the supplied User is someone else. The reassigned
                                // User parameter then carries over to later items in this loop.
                                if ((VisitUser == null && User == null) || (User != null && User.UserId != item.UserId))
                                {
                                    User = db.Users.Where(u => u.UserId == item.UserId).SingleOrDefault();
                                }
                                if (User != null)
                                {
                                    PaxtonHelper.IssuePaxtonCard(db, User, item, item.EndTime);
                                }
                                else if (VisitUser != null && VisitUser.User != null)
                                {
                                    PaxtonHelper.IssuePaxtonCard(db, VisitUser.User, item, item.EndTime);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // existing item - update
                    if (item.Status == (int)IssuableItemIssueStatusTypes.Reserved ||
                        GetAvailability(db, iseableItem, item.StartTime, item.EndTime, item.Quantity, item.IssuableItemIssueId))
                    {
                        IssuableItemIssue issuableItemIssue = db.IssuableItemIssues.Where(iii => iii.IssuableItemIssueId == item.IssuableItemIssueId).SingleOrDefault();
                        if (issuableItemIssue != null)
                        {
                            issuableItemIssue.StartTime = item.StartTime;
                            issuableItemIssue.EndTime = item.EndTime;
                            issuableItemIssue.Quantity = item.Quantity;
                            issuableItemIssue.PerformerUserId = PerformerId;
                            issuableItemIssue.Notes = item.Notes;
                            // Status is copied as supplied, not mapped as it is for new rows. A
                            // missing row or a failed check leaves the item unchanged and gives no
                            // signal.
                            issuableItemIssue.Status = item.Status;
                        }
                    }
                }
            }

            // The result is true in every case, so callers cannot tell from it whether any item
            // was skipped.
            return true;
        }

        /// <summary>
        /// Sums the quantities of rows staged earlier in this pass for the same item that overlap
        /// the requested window, using the same widened-window rule as the database query. When
        /// EndTime is null, the lifted comparisons against it are false, so only rows whose window
        /// covers StartTime or starts at or after it count.
        /// </summary>
        private static int StagedQuantity(List<IssuableItemIssue> staged, IssuableItem Item, DateTime StartTime, DateTime? EndTime)
        {
            int total = 0;
            foreach (IssuableItemIssue s in staged)
            {
                // Staged rows with no EndTime are skipped, since their window end cannot be
                // computed.
                if (s.IssuableItemId != Item.IssuableItemId || s.EndTime == null)
                    continue;
                // Prefix and suffix come from Item, which matches every row reaching this point
                // because of the id filter above.
                DateTime windowStart = s.StartTime.AddMinutes(-Item.PrefixIssueTime);
                DateTime windowEnd = s.EndTime.Value.AddMinutes(Item.SuffixIssueTime);
                if ((windowStart <= StartTime && windowEnd > StartTime) ||
                    (windowStart <= EndTime && windowEnd > EndTime) ||
                    (windowStart >= StartTime && (EndTime == null || windowEnd <= EndTime)))
                {
                    total += s.Quantity;
                }
            }
            return total;
        }
        #endregion
    }
}
