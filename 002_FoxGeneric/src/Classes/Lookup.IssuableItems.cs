/*
 * Read-only lookups over item issue records and item definitions. Each method opens a Required
 * TransactionScope with ReadUncommitted isolation, so rows that other transactions have not yet
 * committed can be read. Most methods materialise their results inside the scope. Two methods
 * return an IQueryable that runs only when the caller enumerates it, which happens after the scope
 * is disposed. The availability check loads bookings that overlap a requested window, each widened
 * by its item's prefix and suffix minutes, and compares their summed quantity with the item's
 * stock.
 */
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
        /// Returns the issue record with the given id, or null when none matches or when it fails
        /// the status filters. SingleOrDefault throws if more than one row matches.
        /// </summary>
        public static IssuableItemIssue GetIssueableItemIssueByItemId(BriroTo db, Guid IssuableItemIssueId, bool FilterIssuedOnly = false, bool FilterReservedOnly = false, bool FilterIssuedOrReserved = false)
        {
            IssuableItemIssue _item = null;

            // ReadUncommitted permits dirty reads, so the result may reflect changes that are
            // later rolled back.
            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                var query = db.IssuableItemIssues
                    .Where(iii => iii.IssuableItemIssueId == IssuableItemIssueId);

                // FilterIssuedOrReserved takes precedence, and the other two flags are then
                // ignored. Without it, IssuedOnly and ReservedOnly are ANDed, so setting both
                // excludes every row because a status cannot equal both values.
                if (FilterIssuedOrReserved){
                    query = query.Where(ir => ir.Status == (int)IssueIssuableItemStatus.Issued || ir.Status == (int)IssueIssuableItemStatus.Reserved);
                }else
                {
                    if (FilterIssuedOnly) {
                        query = query.Where(io => io.Status == (int)IssueIssuableItemStatus.Issued);
                    }

                    if (FilterReservedOnly) {
                        query = query.Where(ro => ro.Status == (int)IssueIssuableItemStatus.Reserved);
                    }
                }

                // The Select is an identity projection. SingleOrDefault executes the query here,
                // inside the scope.
                _item = query
                    .Select(f => f)
                    .SingleOrDefault();
            }

            return _item;
        }

        /// <summary>
        /// Returns the distinct returnable items in the category that have at least one issue
        /// record with the given Status. The query is built but not executed here, so it runs
        /// against the database whenever and wherever the caller enumerates it.
        /// </summary>
        public static IQueryable<IssuableItem> GetIssueableItemByCategoryId(BriroTo db, Guid IssuableItemCategoryId, int Status)
        {
            IQueryable<IssuableItem> _items = null;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                // The join keeps both sides so the filters can test the issue status and the item
                // fields, and then only the item is projected.
                _items = db.IssuableItemIssues
                   .Join(db.IssuableItems, iii => iii.IssuableItemId, ii => ii.IssuableItemId, (iii, ii) => new { iii, ii })
                   .Where(ii => ii.ii.IssuableItemCategoryId == IssuableItemCategoryId)
                   .Where(iii => iii.iii.Status == Status)
                   .Where(h => h.ii.IsReturnable)
                   .OrderBy(ss => ss.ii.Description)
                   .Select(h => h.ii)
                   .Distinct();
            }

            return _items;
        }

        /// <summary>
        /// The result list is empty when nothing matches.
        /// </summary>
        public static List<IssuableItemIssue> GetIssueableItemIssuesByItemId(BriroTo db, Guid IssuableItemId, int Status, bool ReturnableOnly = true)
        {
            List<IssuableItemIssue> _items = new List<IssuableItemIssue>();

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                // When ReturnableOnly is false, the left side of the OR is true, so the
                // IsReturnable condition no longer filters anything.
                _items = db.IssuableItemIssues.Where(iii => iii.Status == Status).Where(iii => !ReturnableOnly || iii.IssuableItem.IsReturnable)
                    .Where(iii => iii.IssuableItemId == IssuableItemId)
                    .ToList();
            }

            return _items;
        }

        /// <summary>
        /// Returns this user's issue records with the given Status for returnable items, sorted by
        /// item Description. The join exists to reach the item's fields.
        /// </summary>
        public static List<IssuableItemIssue> GetIssueableItemIssuesByUserId(BriroTo db, Guid UserId, int Status)
        {
            List<IssuableItemIssue> _items = new List<IssuableItemIssue>();

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _items = db.IssuableItemIssues
                   .Join(db.IssuableItems, iii => iii.IssuableItemId, ii => ii.IssuableItemId, (iii, ii) => new { iii, ii })
                   .Where(iii => iii.iii.UserId == UserId)
                   .Where(iii => iii.iii.Status == Status)
                   .Where(h => h.ii.IsReturnable)
                   .OrderBy(ss => ss.ii.Description)
                   .Select(h => h.iii)
                   .ToList();
            }

            return _items;
        }

        /// <summary>
        /// With a null selectedDate, every issue record of the user is returned. Otherwise, only
        /// records whose EndTime is at or after that moment are kept. For example, a selectedDate
        /// of 1 March 09:00 keeps a record ending 1 March 09:00 and drops one ending 28 February.
        /// </summary>
        public static List<IssuableItemIssue> GetIssueableItemIssuesByUserId(BriroTo db, Guid userId, DateTime? selectedDate)
        {
            List<IssuableItemIssue> _items = new List<IssuableItemIssue>();

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _items = db.IssuableItemIssues
                   .Where(iii => iii.UserId == userId)
                   .Where(iii => selectedDate == null || iii.EndTime >= selectedDate)
                   .ToList();
            }

            return _items;
        }

        /// <summary>
        /// Returns the user's records with the given status whose padded window contains
        /// currentDate. The window starts PrefixIssueTime minutes before StartTime and ends
        /// SuffixIssueTime minutes after EndTime. The start is inclusive and the end exclusive. For
        /// example, with start 10:00, prefix 15, end 12:00 and suffix 30, the window runs from
        /// 09:45 to 12:30. A currentDate of 09:45 matches, and 12:30 does not.
        /// </summary>
        public static List<IssuableItemIssue> GetIssueableItemIssuesByUserId(BriroTo db, Guid userId, int status, DateTime currentDate)
        {
            List<IssuableItemIssue> _items = new List<IssuableItemIssue>();

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _items = db.IssuableItemIssues
                   .Where(iii => iii.UserId == userId)
                   .Where(iii => iii.Status == status)
                   .Where(iii => EntityFunctions.AddMinutes(iii.StartTime, -iii.IssuableItem.PrefixIssueTime) <= currentDate &&  EntityFunctions.AddMinutes(iii.EndTime, iii.IssuableItem.SuffixIssueTime) > currentDate)
                   .ToList();
            }

            return _items;
        }

        /// <summary>
        /// Returns one returnable item's record with the given Status whose item Description
        /// contains szSearch, or null if none matches. No ordering is applied, so when several rows
        /// match, the database decides which one comes first.
        /// </summary>
        public static IssuableItemIssue GetIssueableItemIssuesByDescription(BriroTo db, string szSearch, int Status)
        {
            IssuableItemIssue _item = null;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _item = db.IssuableItemIssues
                   .Where(iii => iii.Status == Status)
                   .Where(iii => iii.IssuableItem.IsReturnable)
                   .Where(iii => iii.IssuableItem.Description.Contains(szSearch))
                   .FirstOrDefault();
            }

            return _item;
        }

        /// <summary>
        /// Filters on IsEnabled and on the category type instead of IsReturnable. The IQueryable is
        /// returned unexecuted and runs when the caller enumerates it.
        /// </summary>
        public static IQueryable<IssuableItemIssue> GetIssueableItemIssuesByDescription(BriroTo db, string szSearch, int Status, int IssuableItemCategoryTypeId)
        {
            IQueryable<IssuableItemIssue> _items = null;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _items = db.IssuableItemIssues
                   .Where(iii => iii.IssuableItem.Description.Contains(szSearch))
                   .Where(iii => iii.IssuableItem.IsEnabled)
                   .Where(iii => iii.IssuableItem.IssuableItemCategory.IssuableItemCategoryTypeId == IssuableItemCategoryTypeId)
                   .Where(iii => iii.Status == Status);
            }

            return _items;
        }

        /// <summary>
        /// Looks up an item definition by id, returning null if none matches. SingleOrDefault
        /// throws if more than one row matches.
        /// </summary>
        public static IssuableItem GetIssueableItemById(BriroTo db, Guid IssuableItemId)
        {
            IssuableItem _item = null;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                _item = db.IssuableItems
                   .Where(ii => ii.IssuableItemId == IssuableItemId)
                   .SingleOrDefault();
            }

            return _item;
        }

        /// <summary>
        /// Builds id-to-DescriptionLocation pairs for distinct returnable items that have records
        /// with the given Status. ToDictionary runs the query inside the scope. The ordering by
        /// value then happens in memory over the loaded dictionary.
        /// </summary>
        public static IOrderedEnumerable<KeyValuePair<Guid, string>> GetIssueableItemDictionary(BriroTo db, int Status)
        {
            IOrderedEnumerable<KeyValuePair<Guid, string>> _items = null;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                // Distinct removes repeats of an item that has several matching records. Without
                // it, ToDictionary would throw on the duplicate keys.
                _items = db.IssuableItemIssues.Where(iii => iii.Status == Status).Where(iii => iii.IssuableItem.IsReturnable)
                    .Select(iii => iii.IssuableItem)
                    .Distinct()
                    .ToDictionary(d => d.IssuableItemId, d => d.DescriptionLocation)
                    .OrderBy(d => d.Value);
            }

            return _items;
        }

        /// <summary>
        /// Returns true when RequiredQuantity more units fit alongside the reserved or issued
        /// bookings that overlap the requested window. Each booking's window is padded by its
        /// item's PrefixIssueTime and SuffixIssueTime minutes.
        /// </summary>
        public static bool GetIssuableItemAvailability(BriroTo db, IssuableItem Item, DateTime StartTime, DateTime? EndTime, int RequiredQuantity, Guid? ExcludeIssuableItemIssueId = null)
        {
            bool _status = false;

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                var query = db.IssuableItemIssues.Where(iis => iis.IssuableItemId == Item.IssuableItemId)
                    .Where
                    (
                        iis => iis.Status == (int)IssueIssuableItemStatus.Reserved
                            || iis.Status == (int)IssueIssuableItemStatus.Issued
                    )
                    .Where
                    (
                        iis => EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= StartTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > StartTime
                            || EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) <= EndTime && EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) > EndTime
                            || EntityFunctions.AddMinutes(iis.StartTime, -iis.IssuableItem.PrefixIssueTime) >= StartTime && (EndTime == null || EntityFunctions.AddMinutes(iis.EndTime, iis.IssuableItem.SuffixIssueTime) <= EndTime)
                    );

                int Quantity = 0;

                // When ExcludeIssuableItemIssueId is given, that record's quantity is left out of
                // the sum. In both branches the overlapping rows are loaded first, and the
                // IsIssued test and the sum run in memory.
                if (ExcludeIssuableItemIssueId != null)
                {
                    var items = query.Select(iis => iis).ToList();
                    // DefaultIfEmpty(0) makes the total 0 when no loaded row passes the filters.
                    Quantity = items.Where(iis => iis.IsIssued).Where(iis => iis.IssuableItemIssueId != ExcludeIssuableItemIssueId.Value).Select(iis => iis.Quantity).DefaultIfEmpty(0).Sum();
                }
                else
                {
                    var items = query.Select(iis => iis).ToList();
                    Quantity = items.Where(iis => iis.IsIssued).Select(iis => iis.Quantity).DefaultIfEmpty(0).Sum();
                }

                // For example, with Item.Quantity 5 and counted bookings of 2 and 1, a
                // RequiredQuantity of 2 gives 3 + 2 <= 5, which is true. A RequiredQuantity of 3
                // gives 6 <= 5, which is false.
                _status = (Quantity + RequiredQuantity <= Item.Quantity);
            }

            return _status;
        }
    }
}
