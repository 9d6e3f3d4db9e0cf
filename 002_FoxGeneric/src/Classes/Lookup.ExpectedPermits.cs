using FenraFen;
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Data.Objects.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace FoxGeneric.Classes
{
    public static partial class Lookup
    {
        /// <summary>The shared context of the expected lists.</summary>
        private static BriroTo db
        {
            get { return ExpectedListContext; }
        }

        /// <summary>
        /// Builds the permits of the visitors expected from the cutoff date on who are not yet on
        /// site: their visits' permits and their own and their companies' permits that overlap
        /// the visit.
        /// </summary>
        private static Task<List<PermitObject>> RefreshExpectedPermitListAsync(DateTime dtCutoffDate)
        {
            return Task.Run(() =>
            {
                if (_visitors == null)
                    return null;
                var expected = _visitors.Where(el => el.VisitUserDate != null && el.VisitUserDate.ExpectedTime >= dtCutoffDate)
                    .Where(el => !el.VisitUserDate.VisitUser.IsOnSite).ToList();

                var visitPermits = from el in expected
                                   from vp in el.VisitUserDate.VisitUser.Visit.VisitPermits
                                       .Where(a => a.PermitVersion != null).Where(a => a.Status != (int)PermitObject.ExpectedState.OnSite)
                                   select new PermitObject { VisitUser = el.VisitUserDate.VisitUser, Permit = vp.PermitVersion.Permit, VisitPermit = vp };

                var userPermits = from el in expected.Where(el => el.VisitUserDate.VisitUser.User != null)
                                  from up in el.VisitUserDate.VisitUser.User.UserPermits
                                      .Where(a => a.PermitVersion != null).Where(a => a.Status != (int)PermitObject.ExpectedState.OnSite)
                                      .Where(a => Overlaps(a.StartDate, a.EndDate, el.VisitUserDate))
                                  select new PermitObject { VisitUser = el.VisitUserDate.VisitUser, Permit = up.PermitVersion.Permit, UserPermit = up };

                var companyPermits = from el in expected.Where(el => el.VisitUserDate.VisitUser.User != null && el.VisitUserDate.VisitUser.User.Company != null)
                                     from cp in el.VisitUserDate.VisitUser.User.Company.CompanyPermits
                                         .Where(a => a.PermitVersion != null).Where(a => a.Status != (int)PermitObject.ExpectedState.OnSite)
                                         .Where(a => Overlaps(a.StartDate, a.EndDate, el.VisitUserDate))
                                     select new PermitObject { VisitUser = el.VisitUserDate.VisitUser, Permit = cp.PermitVersion.Permit, CompanyPermit = cp };

                return visitPermits.Concat(userPermits).Concat(companyPermits).GroupBy(p => p.PermitObjectId).Select(g => g.First()).ToList();
            });
        }

        private static bool Overlaps(DateTime? StartDate, DateTime? EndDate, VisitUserDate VisitUserDate)
        {
            return (!StartDate.HasValue || StartDate.Value <= (VisitUserDate.EndTime ?? VisitUserDate.ExpectedTime))
                && (!EndDate.HasValue || EndDate.Value >= VisitUserDate.ExpectedTime);
        }

        /// <summary>
        /// The enabled users of the locations whose names (and, as asked, e-mail addresses and
        /// company names) contain every word of the input, best matches first; with a company
        /// name only that company's users. With ApplyMinSearchSize an input shorter than the
        /// minimum gives null.
        /// </summary>
        public static IEnumerable<User> GetFilteredUsers(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize, int MinSearchLength, int MaxResults, double levenshteinMinScore,
            bool SearchNames, bool SearchEmails, bool SearchCompanyNames, string CompanyName)
        {
            string szFilter = szInput.Trim();
            string[] aFilter = szFilter.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (ApplyMinSearchSize && (szFilter.Length < MinSearchLength || aFilter.Length == 0))
                return null;

            List<User> found;
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
            {
                IQueryable<User> users = db.Users.Where(u => (u.IsTemplate == null || u.IsTemplate == false) && u.IsEnabled)
                    .Where(u => u.UserLocations.Any(l => userIds.Contains(l.LocationId)));
                if (!string.IsNullOrEmpty(CompanyName))
                    users = users.Where(u => u.Company.Name == CompanyName);

                var terms = users.Select(u => new
                {
                    User = u,
                    SearchTerm = (SearchNames ? u.FirstName + "|" + u.LastName + "|" : "")
                        + (SearchEmails ? u.Emails.Select(e => e.EmailAddress).FirstOrDefault() ?? "" : "") + "|"
                        + (SearchCompanyNames ? u.Company.Name ?? "" : "")
                });
                foreach (string word in aFilter)
                {
                    string next = word.Trim();
                    terms = terms.Where(x => SqlFunctions.CharIndex(next, x.SearchTerm) > 0);
                }
                found = terms.Select(x => x.User).Distinct().Take(MaxResults).ToList();
            }

            return found.Select(u => new { u, length = Math.Max((u.FirstName + u.LastName).Length, szFilter.Length) })
                .Select(a => new { a.u, score = a.length == 0 ? 0 : 1 - (double)StringHelper.LevenshteinDistance(szFilter.ToUpper(), (a.u.FirstName + a.u.LastName).ToUpper()) / a.length })
                .Where(a => a.score >= levenshteinMinScore)
                .OrderByDescending(a => a.score)
                .Select(a => a.u)
                .ToList();
        }
    }
}
