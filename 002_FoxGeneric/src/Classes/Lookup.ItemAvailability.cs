using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        /// <summary>
        /// Sets the AvailabilityCount and AvailabilityDateId properties of the issuable item.
        /// </summary>
        /// <param name="Item">The issuable item.</param>
        /// <param name="IssueDates">The list of dates to query vs the expected list.</param>
        /// <param name="RequiredQuantity">The quantity required for a reservation (use 1 here).</param>
        /// <param name="CurrentReservedItems">The current items reserved for this event.</param>
        public static void GetIssuableItemAvailability(BriroTo db, IssuableItem Item, List<ReserveItemDates> IssueDates, int RequiredQuantity, List<IssuableItemIssue> CurrentReservedItems)
        {
            try
            {
                // Read-uncommitted isolation lets the count include bookings other sessions have
                // not yet committed, and it avoids waiting on their locks. The scope is never
                // completed, which is fine here because it only reads.
                using (var dbts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    GetIssuableItemAvailabilityInternal(db, Item, IssueDates, RequiredQuantity, CurrentReservedItems);
                }
            }
            catch (Exception e)
            {
                // The error is logged against the same context and then rethrown, so the caller
                // still sees the original exception.
                AppErrorLogger.LogFoxAppError(e, false, db, null, null);
                throw;
            }
        }

        /// <summary>
        /// Sets the AvailabilityCount and AvailabilityDateId properties of multiple issuable items in one batch query.
        /// </summary>
        /// <param name="db">the entity context, due to needing Transaction Scope we will create/destroy our own instance if not provided.</param>
        /// <param name="Items">the issuable items to query</param>
        /// <param name="IssueDates">the list of items dates to query vs the expected list - usually only one.</param>
        /// <param name="RequiredQuantity">the quantity required for the reservation - usually just 1.</param>
        /// <param name="CurrentReservedItems">the current reservations we have to take into account.</param>
        /// <param name="LimitQuantity">optional limit quantity of available items the caller needs.</param>
        public static void GetIssuableItemAvailability(BriroTo db, List<IssuableItem> Items, List<ReserveItemDates> IssueDates, int RequiredQuantity, List<IssuableItemIssue> CurrentReservedItems, int LimitQuantity = 0)
        {
            try
            {
                using (var dbts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    // This is a deferred query over Items. Contains over it is turned into an IN
                    // list in the database query, so a very large item list makes that SQL
                    // statement large.
                    var itemIds = Items.Select(x => x.IssuableItemId);
                    foreach (var date in IssueDates)
                    {
                        // query the expected list items - build hashmap of reservations
                        var l1 =
                            from iis in db.IssuableItemIssues.Where(iis => itemIds.Contains(iis.IssuableItemId))
                                .Where(iis => iis.Status == (int)ItemIssueStatus.Expected || iis.Status == (int)ItemIssueStatus.Reserved)
                                .Where(iis =>
                                    ((EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= date.StartTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.StartTime) ||
                                    (EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= date.EndTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.EndTime) ||
                                    (EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) >= date.StartTime && (date.EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= date.EndTime)))
                )
                            group iis by iis.IssuableItemId into g
                            select new
                            {
                                IssuableItemId = g.Key,
                                Quantity = g.Select(x => x.Quantity).DefaultIfEmpty(0).Sum()
                            };
                        // Grouped totals are pulled into memory here, so the joins below run in
                        // LINQ to Objects.
                        var res = l1.ToList();

                        // query the created reserved expected items within the current event (what you will see on the screen at the time)
                        var l2 =
                            from ri in CurrentReservedItems
                                .Where(ri => itemIds.Contains(ri.IssuableItemId))
                                .Where(ri => ri.Status != (int)ItemIssueStatus.Deleted)
                                .Where(ri =>
                                    (((ri.StartTimeInc <= date.StartTime && ri.EndTimeInc > date.StartTime) ||
                                    (ri.StartTimeInc <= date.EndTime && ri.EndTimeInc > date.EndTime) ||
                                    (ri.StartTimeInc >= date.StartTime && (date.EndTime == null || ri.EndTimeInc <= date.EndTime))
                                )))
                            group ri by ri.IssuableItemId into g
                            select new
                            {
                                IssuableItemId = g.Key,
                                Quantity = g.Select(x => x.Quantity).DefaultIfEmpty(0).Sum()
                            };
                        var res2 = l2.ToList();

                        // build a JOINED hashmap taking into account issuable item issue and current reserved items
                        var l = from iis in res
                                join ri in res2
                                    on iis.IssuableItemId equals ri.IssuableItemId into temp
                                from a in temp.DefaultIfEmpty()
                                select new { iis, a, totalQuantity = (iis.Quantity + (a != null ? a.Quantity : 0) + RequiredQuantity) };

                        // build the ItemId, TotalQuantity from this
                        var tq = from t in l
                                 select new { ItemId = t.iis.IssuableItemId, totalQuantity = t.totalQuantity };
                        var tres = tq.ToList();

                        // what are the items in question in this hashmap
                        // group join them up to setr the availabilitycount and availabilitydateid correctly
                        var itemAvailabilityQuery = from iisInput in Items
                                                    join total in tres
                                                        on iisInput.IssuableItemId equals total.ItemId into temp
                                                    from a in temp.DefaultIfEmpty()
                                                    select new { iisInput, totalQuantity = a != null ? a.totalQuantity : (res2.Where(r => r.IssuableItemId == iisInput.IssuableItemId).Select(r => r.Quantity).DefaultIfEmpty(0).Sum() + RequiredQuantity) } into x
                                                    select new { QuantityOK = (x.totalQuantity <= x.iisInput.Quantity), Item = x.iisInput };

                        // then set the UI
                        var res5 = itemAvailabilityQuery.ToList();
                        int nCount = 0;
                        foreach (var t in res5)
                        {
                            if (t.QuantityOK)
                            {
                                nCount++;
                                t.Item.AvailabilityCount++;
                                t.Item.AvailabilityDateId.Add(date.DateId);

                                // A LimitQuantity of 0 means no limit, and every item is checked
                                // for every date.
                                if (LimitQuantity != 0)
                                {
                                    // Returning here stops at the first date that reaches the
                                    // limit, so later dates in IssueDates are never checked and
                                    // their items keep whatever flags they already had.
                                    if (nCount == LimitQuantity)
                                        return;
                                }
                            }
                            else
                            {
                                // One failing date marks the item unavailable for the whole
                                // request, even if other dates pass.
                                t.Item.Available = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppErrorLogger.LogFoxAppError(e, false, db, null, new { Items = Items, IssueDates = IssueDates, RequiredQuantity = RequiredQuantity, CurrentReservedItems = CurrentReservedItems, LimitQuantity = LimitQuantity });
                throw;
            }
        }

        /// <summary>
        /// Sets the AvailabilityCount and AvailabilityDateId properties of the issuable item, query FAILS to take account of 
        /// reservations in the current entity context if they are unsaved.
        /// </summary>
        /// <param name="Item">The issuable item.</param>
        /// <param name="IssueDates">The list of dates to query vs the expected list.</param>
        /// <param name="RequiredQuantity">The quantity required for a reservation (use 1 here).</param>
        /// <param name="CurrentReservedItems">The current items reserved for this event.</param>
        private static void GetIssuableItemAvailabilityInternal(BriroTo db, IssuableItem Item, List<ReserveItemDates> IssueDates, int RequiredQuantity, List<IssuableItemIssue> CurrentReservedItems)
        {
            // Counters are reset on each call so that repeated checks of the same item do not add
            // up. The batch overload has no such reset, so callers must clear AvailabilityCount,
            // AvailabilityDateId and Available first.
            Item.AvailabilityCount = 0;
            Item.AvailabilityDateId.Clear();
            Item.Available = true;

            foreach (var date in IssueDates)
            {
                // query the expected list items - build total quantity 
                var res =
                    (from iis in db.IssuableItemIssues.Where(iis => iis.IssuableItemId == Item.IssuableItemId)
                     .Where(iis => iis.Status == (int)ItemIssueStatus.Expected || iis.Status == (int)ItemIssueStatus.Reserved)
                     .Where(iis =>
                        ((EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= date.StartTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.StartTime) ||
                        (EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= date.EndTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > date.EndTime) ||
                        (EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) >= date.StartTime && (date.EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= date.EndTime)))
                     )
                     select iis.Quantity).DefaultIfEmpty(0).Sum();

                // query the created reserved expected items
                var resReservation =
                    (from ri in CurrentReservedItems.Where(ri => ri.IssuableItemId == Item.IssuableItemId)
                     .Where(ri => ri.Status != (int)ItemIssueStatus.Deleted)
                     .Where(ri => (((ri.StartTimeInc <= date.StartTime && ri.EndTimeInc > date.StartTime) ||
                        (ri.StartTimeInc <= date.EndTime && ri.EndTimeInc > date.EndTime) ||
                        (ri.StartTimeInc >= date.StartTime && (date.EndTime == null || ri.EndTimeInc <= date.EndTime)))))
                     select ri.Quantity).DefaultIfEmpty(0).Sum();

                // Available only when existing bookings plus unsaved on-screen reservations plus
                // the requested amount stay within the item's Quantity; with Quantity 5, bookings
                // 3 and 1 on screen, a request of 1 passes (5 <= 5) and a request of 2 fails.
                if ((res + resReservation + RequiredQuantity) <= Item.Quantity)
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

        /// <summary>
        /// Parses a barcode (32 digits, 8-4-4-4-12, not case sensitive) to decide if it is a Guid or not
        /// i.e. is a shelf unique code (Guid) or a total template (Eg. "SH_TYT_BLK_28")
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static Guid ParseIssuableItemBarcodeGuid(string barcode)
        {
            // This overload queries the lookup and expected-list database chosen by
            // DatabaseSelector.
            return ParseIssuableItemBarcodeGuid(ExpectedListContext, barcode);
        }

        /// <summary>
        /// Parses a barcode (32 digits, 8-4-4-4-12, not case sensitive) to decide if it is a Guid or not
        /// i.e. is a shelf unique code (Guid) or a total template (Eg. "SH_TYT_BLK_28")
        /// </summary>
        /// <param name="db"></param>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static Guid ParseIssuableItemBarcodeGuid(BriroTo db, string barcode)
        {
            Guid bcGuid = Guid.Empty;

            // A barcode that parses as a Guid is used directly as the item identifier, with no
            // check that a matching item exists.
            if (!Guid.TryParse(barcode, out bcGuid))
            {
                // A barcode reader may add a carriage return at the end, and it has to be removed
                // before the exact match on Template.
                string bc = barcode.Replace("\r", "");

                // it's not a Guid so perhaps it's a template from an (assumed) thermal printer barcode reader
                var it = db.IssuableItems.Where(ii => ii.Template == bc).Select(ii => ii.IssuableItemId).FirstOrDefault();

                // An unknown template gives Guid.Empty, so callers must check for it. A null
                // barcode fails TryParse and then throws on Replace.
                bcGuid = it; // if its not found then the Guid remains Guid.Empty
            }

            return bcGuid;
        }
    }
}
