/*
 * Builds read-only queries over issuable item issues and locations against a caller-supplied
 * BriroTo context, and declares the static lookup caches, lock objects and shared contexts held by
 * the Lookup class. Every query method opens a required TransactionScope at ReadUncommitted
 * isolation, so reads can see rows that other transactions have not yet committed. The
 * list-returning methods materialize their results inside that scope. The IQueryable method
 * returns a query that is only composed there.
 */
using Fox;
using Fox.ORM;
using FenraFen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data.Objects;
using System.Transactions;
using System.Data.Entity;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        /// <summary>
        /// Only composes the query. It executes when the caller enumerates the result, after this
        /// scope has been disposed, so the ReadUncommitted setting does not cover that execution.
        /// Returns null when both userId and companyId are null.
        /// </summary>
        public static IQueryable<IssuableItemIssue> GetReservedIssuableItems(BriroTo db, Guid? userId, List<Guid> visitUserDateIds, Guid? companyId, List<Guid> visitCompanyDateIds)
        {
            IQueryable<IssuableItemIssue> reservedIssuableItems = null;

            using(var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                if (userId != null)
                {
                    reservedIssuableItems = db.IssuableItemIssues.Where(iii => iii.UserId == userId).Where(iii => iii.VisitUserDateId != null).Where(iii => visitUserDateIds.Contains((Guid)iii.VisitUserDateId));
                }

                // This branch runs after the user branch, so when both ids are given the company
                // query replaces the user query rather than combining with it.
                if (companyId != null)
                {
                    // The null check comes before the cast so only rows with a visit company date
                    // reach the Contains test, which becomes a SQL IN over visitCompanyDateIds.
                    reservedIssuableItems = db.IssuableItemIssues.Where(iii => iii.CompanyId == companyId).Where(iii => iii.VisitCompanyDateId != null).Where(iii => visitCompanyDateIds.Contains((Guid)iii.VisitCompanyDateId));
                }
                return reservedIssuableItems;
            }   
        }

        /// <summary>
        /// Returns the user's Requested issues at a Central issue point that are either inside
        /// their issue window at currentDate or linked to one of visitUserDateIds. The Union
        /// removes rows matched by both parts.
        /// </summary>
        public static List<IssuableItemIssue> GetIssuableItemIssuesByDates(BriroTo db, Guid userId, DateTime currentDate, List<Guid> visitUserDateIds)
        {
            List<IssuableItemIssue> issuableItemIssues = null;

            using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                // ToList runs the query while the scope is still open.
                issuableItemIssues = db.IssuableItemIssues
                                        .Where(iii => iii.UserId == userId)
                                        .Where(iii => iii.Status == (int)IssuableItemIssue.Statuses.Requested)
                                        .Where(iii => iii.IssuableItem.IssuePoint == (int)IssuableItem.IssuePoints.Central)
                                        .Where(iii => EntityFunctions.AddMinutes(iii.StartTime, -iii.IssuableItem.PrefixIssueTime) <= currentDate && EntityFunctions.AddMinutes(iii.EndTime, iii.IssuableItem.SuffixIssueTime) > currentDate)
                                        .Union(
                                               db.IssuableItemIssues
                                                .Where(iii => iii.UserId == userId)
                                                .Where(iii => iii.Status == (int)IssuableItemIssue.Statuses.Requested)
                                                .Where(iii => iii.IssuableItem.IssuePoint == (int)IssuableItem.IssuePoints.Central)
                                                .Where(iii => iii.VisitUserDateId != null)
                                                .Where(iii => visitUserDateIds.Contains((Guid)iii.VisitUserDateId))
                                              )
                                        .ToList();
            }
            return issuableItemIssues;
        }
        /// <summary>
        /// Filters on visit user date and status only, with no user or company restriction. The
        /// result is materialized inside the scope, and the initial empty list is always replaced.
        /// </summary>
        public static List<IssuableItemIssue> GetIssuableItemIssuesByDate(BriroTo db, int status, Guid? visitUserDateId)
        {
            List<IssuableItemIssue> issuableItemIssues = new List<IssuableItemIssue>();

            using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                issuableItemIssues = db.IssuableItemIssues
                                        .Where(iii => iii.VisitUserDateId == visitUserDateId)
                                        .Where(iii => iii.Status == status)
                                        .ToList();
            }
            return issuableItemIssues;
        }

        /// <summary>
        /// Wraps Location.All in the same ReadUncommitted scope as the other reads.
        /// </summary>
        public static List<Location> GetAllLocations(BriroTo db)
        {
            var locations = new List<Location>();
            using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
            {
                locations = Location.All(db);
            }

            return locations;
        }

        #region Static Variables
        /// <summary>
        /// Caches that map ids to display strings, keyed by Guid, int or byte depending on the
        /// source table.
        /// </summary>
        static Dictionary<Guid, string> _companies = new Dictionary<Guid, string>();
        static Dictionary<int, string> _nationalities = new Dictionary<int, string>();
        static Dictionary<Guid, string> _titles = new Dictionary<Guid, string>();
        static Dictionary<byte, string> _genders = new Dictionary<byte, string>();

        /// <summary>
        /// Plain objects used only as lock targets.
        /// </summary>
        static object _UsersMutexObj = new object();
        static object _VisitorsMutexObj = new object();
        static object _onSiteListMutexObj = new object();
        static object _expectedListMutexObj = new object();
        static object _expectedListFilteredByLocationMutexObj = new object();

        /// <summary>
        /// These contexts are created once, when the class is first initialized, using the
        /// connection string SessionVariables held at that moment. They are then shared by every
        /// caller rather than owned by one.
        /// </summary>
        static BriroTo _expectedListContext = new BriroTo(SessionVariables.ActiveConnectionString, true);
        static BriroTo _onSiteListContext = new BriroTo(SessionVariables.ActiveConnectionString, true);
        static BriroTo _FilterVisitorsContext = new BriroTo(SessionVariables.ActiveConnectionString, true);
        #endregion


        #region CustomField & VisitCustomField
        static object _CustomFieldMutexObj = new object();
        /// <summary>
        /// Nested cache, keyed first by a Guid and then by an int, holding custom field values
        /// guarded by _CustomFieldMutexObj.
        /// </summary>
        static Dictionary<Guid, Dictionary<int, string>> _cachedCustomFieldValues = new Dictionary<Guid, Dictionary<int, string>>();

        #endregion

        #region Search

        /// <summary>
        /// Lock object for the search code.
        /// </summary>
        static object _SearchLock = new object();

        #endregion
        #region User

        #endregion

        #region VisitUser
        #endregion

        #region Company
        #endregion

        #region PermitSearch
        #endregion

        #region OnSiteSearch
        #endregion

        #region Permit
        #endregion

        #region IssuableItem
        #endregion
    }
}
