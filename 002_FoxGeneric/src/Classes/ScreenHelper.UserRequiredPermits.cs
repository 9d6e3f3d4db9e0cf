/*
 * Works out which permit versions a visit, its user and the user's company need for one screen
 * type, and which of those needs are not yet covered. The method first collects the latest permit
 * versions required by the locations (expanded through the location hierarchy), by the visit's
 * jobs and by the visit and visit-user types. It then filters them by the screen flags and by
 * PermitType into the Visit, User and Company lists. Each list is compared with the permits
 * already held, and held permits are marked with the mandatory-error result of ValidatePermit.
 * Visit and User must not be null, because both are dereferenced on every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fox.ORM;

namespace FoxGeneric.Classes
{
public partial class ScreenHelper {

    public RequiredPermitVersions RequiredPermits(PermitCreation PermitCreation, ScreenTypes ScreenType, Visit Visit, User User, VisitUser VisitUser, List<Location> Locations, VisitType VisitType, VisitUserType VisitUserType, DateTime StartDate, DateTime EndDate, List<Location> FullLocationListFromTopLevel = null) 
    {
      RequiredPermitVersions Result = new RequiredPermitVersions();

      // Only the handback screen sets this flag. With it set, a held permit whose status is from
      // 20 to 40 counts as present even when its dates miss the requested window.
      bool includeActive = ScreenType == ScreenTypes.PermitHandback;

      // A caller that already holds the expanded hierarchy can pass it in to skip rebuilding it
      // from every location in _db.
      if (FullLocationListFromTopLevel == null)
      {
        FullLocationListFromTopLevel = Location.FullLocationListFromTopLevel(Location.All(_db), Locations, default(LocationTypes), HierarchicalDirection.Both);
      }

      // Gets all location required permits from the locations
      var all = from LR in from L in FullLocationListFromTopLevel select L.LocationRequiredPermits from lp in LR select lp;

      // A requirement with a null VisitTypeId applies to every visit type. When VisitType is null,
      // no filter is applied and all requirements are kept.
      if (VisitType != null)
      {
        // The query is deferred, so both filters are applied each time it is enumerated: once by
        // the join below and again by the foreach.
        all = all.Where(lp =>
          lp.VisitTypeId == VisitType.VisitTypeId || lp.VisitTypeId == null
        );
      }

      if (VisitUserType != null)
      {
        all = all.Where(lp =>
          lp.VisitUserTypeId == VisitUserType.VisitUserTypeId || lp.VisitUserTypeId == null
        );
      }

      // The join keeps only latest versions that match the screen type. Distinct removes repeats
      // when several locations require the same permit. At most one of the three clauses can hold
      // for a given ScreenType.
      List<PermitVersion> locationList = (from lp in all join pv in _db.PermitVersions on lp.PermitId equals pv.PermitId select new { lp, pv }).Where(
        a => 
          a.pv.IsLatest == true && (
            (ScreenType == ScreenTypes.PermitStartClose && !a.pv.IsPermitHandbackOnly) ||
            (ScreenType == ScreenTypes.PermitHandback && a.pv.HasPermitHandbackScreens) ||
            (ScreenType == ScreenTypes.CheckOut && a.pv.HasCheckoutQuestionScreens)
          )
      ).Select(a => a.pv).Distinct().ToList();

      //get the list of current permit versions for the locations
      foreach (LocationRequiredPermit requiredLocationPermit in all)
      {
        // Second pass over the same requirements through the navigation property. It adds a latest
        // version that the join didn't return, skipping any permit that already has an entry in
        // locationList. FirstOrDefault yields null when a permit has no latest version, and that
        // permit is then skipped.
        PermitVersion pv = requiredLocationPermit.Permit.PermitVersions.Where(pv1 => pv1.IsLatest == true).FirstOrDefault();
        // In C#, && binds tighter than ||, so this is the same three-way screen test that the join
        // uses.
        if (pv != null && (ScreenType == ScreenTypes.PermitStartClose && !pv.IsPermitHandbackOnly || ScreenType == ScreenTypes.PermitHandback && pv.HasPermitHandbackScreens || ScreenType == ScreenTypes.CheckOut && pv.HasCheckoutQuestionScreens))
        {
          // Duplicates are checked by PermitId, not by version. A permit that the join already
          // added is never added a second time.
          if (!(from p in locationList where p.PermitId == requiredLocationPermit.PermitId select p).Any())
            locationList.Add(pv);
        }
      }

      // Union removes versions shared between jobs, so two jobs with the same job type add its
      // versions once.
      List<PermitVersion> jobList = new List<PermitVersion>();
      foreach (Job jb in Visit.Jobs)
      {
        // A job whose Permits is null adds nothing, even though the versions taken come from its
        // JobType.
        if (jb.Permits != null)
          jobList = jobList.Union(jb.JobType.CurrentPermitVersions).ToList();
      }


      // Get the required visit permits
      if (ScreenType == ScreenTypes.PermitStartClose)
      {
        // PermitType 3 selects what goes into Result.Visit. The same PermitType test is used for
        // each of the three screen types.
        Result.Visit = (jobList.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3)
          .Union(locationList.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3))
        ).ToList();

        if (VisitType != null)
          Result.Visit = Result.Visit.Union(
            VisitType.CurrentPermitVersions.Where(pv =>
              pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3
            )
          ).ToList();

        // On start/close, the visit permits compared below are those not flagged handback-only.
        Result.VisitPermits = Visit.VisitPermits.Where(vp => !vp.PermitVersion.IsPermitHandbackOnly).ToList();
      }

      if (ScreenType == ScreenTypes.PermitHandback)
      {
        Result.Visit =
          (
            jobList.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3).Union(
            locationList.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3))
          ).ToList();


        if (VisitType != null)
          Result.Visit = Result.Visit.Union(
            VisitType.CurrentPermitVersions.Where(pv =>
              pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3)
          ).ToList();

        // Handback uses the opposite filter, so only handback-only visit permits are compared
        // against the required list.
        Result.VisitPermits = Visit.VisitPermits.Where(pv => pv.PermitVersion.IsPermitHandbackOnly).ToList();
      }
      if (ScreenType == ScreenTypes.CheckOut)
      {
        Result.Visit =
          (
            jobList.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3)
            .Union(locationList.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3))
          ).ToList();

        if (VisitType != null)
          Result.Visit = Result.Visit.Union(
            VisitType.CurrentPermitVersions.Where(pv =>
              pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3)
          ).ToList();

        // Checkout compares only the visit permits whose version is checkout-question-only.
        Result.VisitPermits = Visit.VisitPermits.Where(pv => pv.PermitVersion.IsCheckoutQuestionOnly).ToList();
      }

      // Check for the mandatory missing visit permits
      foreach (PermitVersion visitPermit in Result.Visit)
        if (!Result.VisitPermits.Any(vp => vp.PermitVersionId == visitPermit.PermitVersionId && (vp.StartDate <= EndDate && vp.EndDate >= StartDate || (includeActive && vp.Status >= 20 && vp.Status < 41)) && vp.Status != 0))
          Result.VisitMissing.Add(visitPermit);

      //validate the visit permits
      foreach (VisitPermit visitPermit in Result.VisitPermits)
      {
        // The result is written back onto the VisitPermit entity, so callers see HasMandatoryError
        // on the objects in Result.VisitPermits.
        ScreenValidation screenValidation = ValidatePermit(null, RuleProcesses.Checkin, visitPermit, 20);
        visitPermit.HasMandatoryError = screenValidation.HasMandatoryErrors;
      }

      //check the permit version the users can have
      if (ScreenType == ScreenTypes.PermitStartClose)
      {
        // PermitType 1 selects what goes into Result.User. Versions come from the locations, the
        // jobs, then VisitUserType and VisitType, and each Union drops versions already present.
        Result.User = (from pv in locationList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 1 select pv).Union(
          from pv in jobList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 1 select pv
        ).ToList();

        if (VisitUserType != null)
          Result.User = Result.User.Union(
            (from pv in VisitUserType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        if (VisitType != null)
          Result.User = Result.User.Union(
            (from pv in VisitType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        // Only the PermitIds of the required versions are passed. The user's matching permits are
        // fetched for the window and the includeActive flag.
        Result.UserPermits = User.CurrentPermits(StartDate, EndDate, Result.User.Select(pv => pv.PermitId).ToList(), includeActive);
      }

      if (ScreenType == ScreenTypes.PermitHandback)
      {
        // Same as start/close, but handback uses the HasPermitHandbackScreens flag and does not
        // exclude handback-only versions.
        Result.User = (from pv in locationList where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 1 select pv).Union(
          from pv in jobList where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 1 select pv
        ).ToList();

        if (VisitUserType != null)
          Result.User = Result.User.Union(
            (from pv in VisitUserType.CurrentPermitVersions where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        if (VisitType != null)
          Result.User = Result.User.Union(
            (from pv in VisitType.CurrentPermitVersions where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        // On this screen includeActive is true, so permits with an active status are also
        // returned.
        Result.UserPermits = User.CurrentPermits(StartDate, EndDate, Result.User.Select(pv => pv.PermitId).ToList(), includeActive);
      }

      if (ScreenType == ScreenTypes.CheckOut)
      {
        // Checkout selects by HasCheckoutQuestionScreens. Like handback, it does not filter on
        // IsPermitHandbackOnly.
        Result.User = (from pv in locationList where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 1 select pv).Union(
          from pv in jobList where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 1 select pv
        ).ToList();

        if (VisitUserType != null)
          Result.User = Result.User.Union(
            (from pv in VisitUserType.CurrentPermitVersions where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        if (VisitType != null)
          Result.User = Result.User.Union(
            (from pv in VisitType.CurrentPermitVersions where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 1 select pv)
          ).ToList();

        Result.UserPermits = User.CurrentPermits(StartDate, EndDate, Result.User.Select(pv => pv.PermitId).ToList(), includeActive);
      }

      // Permits recorded against this visit user are merged into the fetched list, and only then
      // are the user permits validated. With no VisitUser, the user permits are not validated at
      // all.
      if (VisitUser != null)
      {
        if (ScreenType == ScreenTypes.PermitStartClose)
          Result.UserPermits = Result.UserPermits.Union(VisitUser.UserPermits.Where(pv => pv.PermitVersion.HasPermitScreens && !pv.PermitVersion.IsPermitHandbackOnly)).ToList();

        // Nothing is merged on checkout. UserPermits then holds only what CurrentPermits returned.
        if (ScreenType == ScreenTypes.PermitHandback)
          Result.UserPermits = Result.UserPermits.Union(VisitUser.UserPermits.Where(pv => pv.PermitVersion.IsPermitHandbackOnly)).ToList();

        foreach (UserPermit userPermit in Result.UserPermits)
        {
          ScreenValidation screenValidation = ValidatePermit(null, RuleProcesses.Checkin, userPermit, 20);
          userPermit.HasMandatoryError = screenValidation.HasMandatoryErrors;
        }

        // The missing list is built from Result.User. It takes the VisitUserId so that permits
        // tied to this visit user can be taken into account. Any warning text is written into
        // Result.WarningMessage through the ref argument.
        Result.UserMissing = User.RequiredPermits(Result.User, StartDate, EndDate, PermitCreation == PermitCreation.ManualOutsideInduction, VisitUser.VisitUserId, includeActive, ref Result.WarningMessage);
      }
      else
        Result.UserMissing = User.RequiredPermits(Result.User, StartDate, EndDate, PermitCreation == PermitCreation.ManualOutsideInduction, null, includeActive, ref Result.WarningMessage);

      //Gets the list of company permit versions
      if (User.Company == null)
      {
        // With no company, only start/close fills Result.Company. On the other screen types, the
        // Company lists keep whatever RequiredPermitVersions was constructed with.
        if (ScreenType == ScreenTypes.PermitStartClose)
        {
          Result.Company =
            (from pv in locationList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)
            .Union(
              from pv in jobList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv
            ).ToList();

          if (VisitUserType != null)
            Result.Company = Result.Company.Union((from pv in VisitUserType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)).ToList();

          if (VisitType != null)
            Result.Company = Result.Company.Union((from pv in VisitType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)).ToList();

          // With no company to hold them, every required company version is counted as missing.
          // Both properties then refer to the same list instance, so a change to one shows in the
          // other.
          Result.CompanyMissing = Result.Company;
        }
      }
      else
      {

        // PermitType 2 selects what goes into Result.Company. Unlike the no-company branch, all
        // three screen types are handled here.
        if (ScreenType == ScreenTypes.PermitStartClose)
        {
          Result.Company =
            (from pv in locationList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)
            .Union(
              from pv in jobList where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv
            ).ToList();

          if (VisitUserType != null)
            Result.Company = Result.Company.Union((from pv in VisitUserType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)).ToList();

          if (VisitType != null)
            Result.Company = Result.Company.Union((from pv in VisitType.CurrentPermitVersions where pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2 select pv)).ToList();

          // The company lookup receives _db, which the user lookup above does not take.
          Result.CompanyPermits = User.Company.CurrentPermits(StartDate, EndDate, Result.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
        }
        if (ScreenType == ScreenTypes.PermitHandback)
        {
          Result.Company =
            (
              from pv in locationList where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2 select pv)
            .Union(
            from pv in jobList where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2 select pv
          ).ToList();

          if (VisitUserType != null)
            Result.Company = Result.Company.Union((from pv in VisitUserType.CurrentPermitVersions where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2 select pv)).ToList();

          if (VisitType != null)
            Result.Company = Result.Company.Union((from pv in VisitType.CurrentPermitVersions where pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2 select pv)).ToList();

          Result.CompanyPermits = User.Company.CurrentPermits(StartDate, EndDate, Result.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
        }
        if (ScreenType == ScreenTypes.CheckOut)
        {
          Result.Company =
            (
              from pv in locationList where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2 select pv)
            .Union(
            from pv in jobList where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2 select pv
          ).ToList();

          if (VisitUserType != null)
            Result.Company = Result.Company.Union((from pv in VisitUserType.CurrentPermitVersions where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2 select pv)).ToList();

          if (VisitType != null)
            Result.Company = Result.Company.Union((from pv in VisitType.CurrentPermitVersions where pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2 select pv)).ToList();

          Result.CompanyPermits = User.Company.CurrentPermits(StartDate, EndDate, Result.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
        }

        // Only reached when the user has a company. It marks each held company permit with its own
        // mandatory-error result, as is done for the visit and user permits.
        foreach (CompanyPermit companyPermit in Result.CompanyPermits)
        {
          ScreenValidation screenValidation = ValidatePermit(null, RuleProcesses.Checkin, companyPermit, 20);
          companyPermit.HasMandatoryError = screenValidation.HasMandatoryErrors;
        }

        // The company check is keyed by Visit.VisitId, not by VisitUserId. Like the user check, it
        // may append to Result.WarningMessage.
        Result.CompanyMissing = User.Company.RequiredPermits(Result.Company, StartDate, EndDate, PermitCreation == PermitCreation.ManualOutsideInduction, Visit.VisitId, includeActive, ref Result.WarningMessage, _db);
      }

      // Each list the screen type did not touch keeps its initial value from
      // RequiredPermitVersions.
      return Result;
    }
}
}
