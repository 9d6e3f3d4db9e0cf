/*
 * Looks up hosts and companies for search and suggestion lists, and fills the cached nationality
 * and title dictionaries. Host suggestions come from the given user's latest visit. Host and
 * company searches run substring matches in the database and then reorder the rows in memory by a
 * Levenshtein-based score. The dictionary wrappers pass null through when the matching filter
 * method rejects input that is too short. Every database read runs in a TransactionScope at
 * ReadUncommitted isolation, so it can see rows that other transactions have not committed.
 */
using Fox.ORM;
using FenraFen;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Data.Objects.SqlClient;

namespace FoxGeneric.Classes
{
  public static partial class Lookup
  {
    /// <summary>
    /// Gets the enabled, unbanned walk-in hosts of the most recent visit of the given user that are within the logged in user's locations.
    /// </summary>
    public static List<User> GetSuggestedHosts(BriroTo db, Guid UserIdToSuggestFor, IEnumerable<int> LoggedInUserLocationIds)
    {
      List<User> lHosts = new List<User>();
      using (new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
      {
        //  Get the most recently active visit for this user.
        Visit vVisit = db.VisitEvents
          .Where(ve => ve.VisitUser.UserId == UserIdToSuggestFor)
          .OrderByDescending(ve => ve.Time)
          .Select(ve => ve.VisitUser.Visit)
          .FirstOrDefault();
        
        // A user with no visit events falls back to the visit with the latest expected time among
        // those they are registered for.
        if (vVisit == null)
        {
          //  This user has no events, so get the latest visit they are registered for.
          vVisit = db.VisitUserDates
          .Where(vu => vu.VisitUser.UserId == UserIdToSuggestFor)
          .OrderByDescending(vu => vu.ExpectedTime)
          .Select(vu => vu.VisitUser.Visit)
          .FirstOrDefault();
        }

        // When neither query finds a visit, the empty list from above is returned, so callers
        // never get null.
        if(vVisit != null)
        {
          // A null location list turns the location check off. Otherwise the host needs at least
          // one host location in that list, and must be flagged as host both on the visit and on
          // the user record.
          lHosts = vVisit.VisitUsers
            .Where(vu => vu.IsHost)
            .Where(vu => vu.User.IsEnabled)
            .Where(vu => LoggedInUserLocationIds == null || vu.User.HostLocations.Any(l => LoggedInUserLocationIds.Contains(l.LocationId)))
            .Where(vu => vu.User.IsHost)
            .Where(vu => vu.User.IsHostWalkin)
            .Where(vu => !vu.User.IsBanned)
            .Select(vu => vu.User)
            .ToList();


        }
      }

      return lHosts;
    }

    /// <summary>
    /// Returns null when GetFilteredHosts rejects the input; otherwise a materialized list of
    /// UserId and NameCompany pairs in similarity order.
    /// </summary>
    public static IEnumerable<KeyValuePair<Guid, string>> GetFilteredHostsDictionary(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize)
    {
      IEnumerable<KeyValuePair<Guid, string>> lReturn = null;
      IEnumerable<User> lFiltered = GetFilteredHosts(db, userIds, szInput, ApplyMinSearchSize);
      if (lFiltered != null)
      {
        lReturn = lFiltered.Select(o => new KeyValuePair<Guid, string>(o.UserId, o.NameCompany)).ToList();
      }
      return lReturn;
    }

    /// <summary>
    /// szInput must not be null because it is trimmed straight away. MaxResults limits the database
    /// rows before scoring, so the score only orders and drops rows within that capped set.
    /// </summary>
    public static IEnumerable<User> GetFilteredHosts(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize, int MinSearchLength = 1, int MaxResults = 20, double levenshteinMinScore = 0)
    {
      IEnumerable<User> lReturn = null;

      //  szFilter contains the string we are searching with (trimmed).
      String szFilter = szInput.Trim();
      //  We will get the funky array of the searches the user used, ie "John Smith" -> {"John", "Smith"}
      String[] aFilter = szFilter.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

      // For example, input "   " with ApplyMinSearchSize true trims to length 0 and returns null.
      // With the flag false, blank input skips token filtering and returns up to MaxResults hosts.
      if (ApplyMinSearchSize && (szFilter.Length < MinSearchLength || aFilter.GetLength(0) <= 0))
      {
        lReturn = null;
      }
      else
      {
        IEnumerable<User> lNt = null;

        using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
        {
          //根据id匹配人员不严谨，加载该区域所有不位于黑名单的members

          //  Get the initial results list in a query.
          IQueryable<User> users = (from u in db.Users
                                     where (u.IsTemplate == null || u.IsTemplate == false)
                                     && (u.IsEnabled == true)
                                     && (u.IsHost == true)
                                     && (u.IsBanned == false)
                                     && (u.HostLocations.Any(l => userIds.Contains(l.LocationId)))
                                     select u);

          // The fields are joined with "|", so a token without a "|" cannot match across two
          // fields. A missing company name becomes "" rather than nulling the whole term.
          var lw = from u in users
                   let SearchTerm = u.FirstName + "|" + u.LastName + "|" + (u.Company.Name ?? "")
                   select new { UserData = u, SearchTerm };

          if (aFilter.GetLength(0) > 0)
          {
            //  Process the first search.
            string nextSearch = aFilter[0].Trim();
            // CharIndex greater than 0 means the token occurs in the term, and each added Where is
            // an AND. For example, "John Smith" keeps only terms that contain both "John" and
            // "Smith". Case sensitivity follows the database collation.
            lw = lw.Where(x => SqlFunctions.CharIndex(nextSearch, x.SearchTerm) > 0);

            //  Now process all remaining AND clause parameters.
            for (int i = 1; i < aFilter.GetLength(0); i++)
            {
              // Tokens split only on spaces with empty entries removed, so Trim here only strips
              // other whitespace such as tabs. This local is declared inside the loop, so each
              // lambda captures its own token and not the shared loop index.
              string nextClause = aFilter[i].Trim();

              if (nextClause != "")
              {
                lw = lw.Where(x => SqlFunctions.CharIndex(nextClause, x.SearchTerm) > 0);
              }
            }
          }

          // Grouping on term and user collapses duplicate rows before the Take below.
          var gends = lw.GroupBy(x => new { Criterion = x.SearchTerm, x.UserData });

          //  Make sure we only return the specified number of items.
          var dddd = gends.Select(g => new { g.Key.UserData }).Take(MaxResults).ToList();

          // The score is 1 minus the distance divided by the longer of the filter and the first
          // and last names joined without a space. For example, a distance of 5 with a longer
          // length of 9 scores 1 - 5/9 ≈ 0.44. Rows under levenshteinMinScore are dropped, and the
          // rest are ordered best first.
          lNt = dddd.Select(x => x.UserData);

        }

        //  Now sort the list by similarity to the search string.
        lReturn = lNt.Select(u => new { u, levenshteinDistance = StringHelper.LevenshteinDistance(szFilter.ToUpper(), (u.FirstName + u.LastName).ToUpper()) })
          .Select(a => new { match = a, length = Math.Max((a.u.FirstName + a.u.LastName).Length, szFilter.Length) })
          .Select(a => new { lengthMatch = a, score = (1 - (double)a.match.levenshteinDistance / (double)a.length) })
          .Where(a => a.score >= levenshteinMinScore)
          .OrderByDescending(a => a.score)
          .Select(a => a.lengthMatch.match.u)
          .ToList();
      }

      //  All done.
      return lReturn;
    }

    /// <summary>
    /// Grouping by name in GetFilteredCompanies keeps one company per name, so ToDictionary does
    /// not meet a duplicate CompanyId from that query.
    /// </summary>
    public static Dictionary<Guid, string> GetFilteredCompaniesDictionary(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize)
    {
      Dictionary<Guid, string> lReturn = null;
      IEnumerable<Company> lFiltered = GetFilteredCompanies(db, userIds, szInput, ApplyMinSearchSize);
      if (lFiltered != null)
      {
        lReturn = lFiltered.ToDictionary(t => t.CompanyId, t => t.Name);
      }
      return lReturn;
    }

    public static IEnumerable<Company> GetFilteredCompanies(BriroTo db, IEnumerable<int> userIds, string szInput, bool ApplyMinSearchSize)
    {
      IEnumerable<Company> lReturn = null;

      //  szFilter contains the string we are searching with (trimmed).
      String szFilter = szInput.Trim();

      // Only input that is empty after trimming is rejected here. No token splitting takes place,
      // so the whole trimmed string must occur in the company name.
      if (ApplyMinSearchSize && szFilter.Length < 1)
      {
        lReturn = null;
      }
      else
      {
        IEnumerable<Company> lNt = null;

        using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
        {
          IQueryable<Company> init = (from c in db.Companies
                                      where (c.IsTemplate == null || c.IsTemplate == false)
                                      && c.Locations.Any(l => userIds.Contains(l.LocationId))
                                      && SqlFunctions.CharIndex(szFilter, c.Name) > 0
                                      select c);

          // Companies that share a name fall into one group, and FirstOrDefault below keeps a
          // single row from each group.
          var g = init.GroupBy(c => new { Criterion = c.Name });

          // FILTER_MAX_RESULTS_LARGE caps the groups before similarity ordering. Unlike the host
          // search, no minimum score drops any company afterwards.
          var res = (from x in g
                     select x).Take(FILTER_MAX_RESULTS_LARGE);

          lNt = res.Select(x => x.FirstOrDefault()).ToList();


        }

        //  Now sort the list by similarity to the search string.
        lReturn = lNt.Select(c => new { c, levenshteinDistance = StringHelper.LevenshteinDistance(szFilter.ToUpper(), c.Name.ToUpper()) })
          .Select(a => new { match = a, length = Math.Max(a.c.Name.Length, szFilter.Length) })
          .Select(a => new { lengthMatch = a, score = (1 - (double)a.match.levenshteinDistance / (double)a.length) })
          .OrderByDescending(a => a.score)
          .Select(a => a.lengthMatch.match.c)
          .ToList();

      }

      //  All done.
      return lReturn;
    }

    /// <summary>
    /// Returns true without querying when the cache already holds entries. A load only happens
    /// while the cache is empty.
    /// </summary>
    public static async Task<bool> RefreshNationalities()
    {
      bool Success = false;

      //  First check if the list is empty and populate it if so.
      if (_nationalities.Count > 0)
      {
        return true;
      }
      else
      {
        // TransactionScopeAsyncFlowOption.Enabled lets the ambient scope survive the await below.
        // The lambda still opens its own connection from SessionVariables.ActiveConnectionString.
        using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }, TransactionScopeAsyncFlowOption.Enabled))
        {
          try
          {
            var result = await Task.Run(() =>
            {
              using (var db = new BriroTo(SessionVariables.ActiveConnectionString))
              {
                return (from n in db.Nationalities
                        select n).ToDictionary(n => n.NationalityId, n => n.Description);
              }
            });

            // The cache is replaced as a whole only after the query succeeds. Any exception leaves
            // the old cache untouched and makes the method return false.
            _nationalities = result;
            Success = true;
          }
          catch
          {
            Success = false;
          }
        }
      }

      return Success;
    }

    /// <summary>
    /// Follows the same rule as RefreshNationalities: skip when the cache is filled, load when it
    /// is empty, and return false on any exception.
    /// </summary>
    public static async Task<bool> RefreshTitles()
    {
      bool Success = false;

      //  First check if the list is empty and populate it if so.
      if (_titles.Count > 0)
      {
        Success = true;
      }
      else
      {
        try
        {
          var result = await Task.Run(() =>
          {
            Dictionary<Guid, string> dReturn = null;

            // The scope is created inside the Task.Run delegate and never spans an await, so it
            // needs no async flow option.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
            {
              using (var db = new BriroTo(SessionVariables.ActiveConnectionString))
              {
                dReturn = db.Titles.ToDictionary(ttl => ttl.TitleId, ttl => ttl.TitleName);
              }
            }

            return dReturn;
          });

          _titles = result;
          Success = true;
        }
        catch
        {
          Success = false;
        }
      }

      return Success;
    }
  }
}
