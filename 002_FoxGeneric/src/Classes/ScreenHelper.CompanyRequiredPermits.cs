/*
 * Works out, for one visit and one screen type, which permit versions have to be shown and which
 * of them the visit or company does not yet hold. Permits required by locations are gathered,
 * narrowed by visit type and visit user type, and pooled with the current versions of the visit's
 * job types. Both pools are filtered by the flag that matches the screen and split by
 * Permit.PermitType: type 3 goes to the visit lists and type 2 to the company lists. Visit permits
 * are matched against Visit.VisitPermits here, while company permits are matched through
 * Company.CurrentPermits and Company.RequiredPermits.
 */
using Fox;
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Data.Objects;


namespace FoxGeneric.Classes
{
	public partial class ScreenHelper
	{
		/// <summary>
		/// Visit must be non-null because its Jobs and VisitPermits are read on every call; a null
		/// Company skips the whole company section and leaves those lists as the constructor made
		/// them.
		/// </summary>
		public RequiredPermitVersions RequiredPermits(PermitCreation PermitCreation, ScreenTypes ScreenType, Visit Visit, Company Company, List<Location> Locations, VisitType VisitType, VisitUserType VisitUserType, DateTime StartDate, DateTime EndDate)
		{
			RequiredPermitVersions Permits = new RequiredPermitVersions();

			// Only the return screen sets this, so only there can an existing permit count as held
			// by status alone, even when its dates miss the visit's range; it is also passed to
			// both company lookups.
			bool includeActive = (ScreenType == ScreenTypes.FrontDeskReturn);

			List<Location> fullLocationList = Location.FullLocationListFromTopLevel(Location.All(_db), Locations, LocationTypes.Site, HierarchicalDirection.Down);
			// Flattens every listed location's required permits into one lazy sequence, so the
			// filters below take effect only when the loop enumerates it.
			var requiredLocationPermits = fullLocationList.SelectMany(location => location.LocationRequiredPermits, (location, lp) => lp);

			// A requirement with a null VisitTypeId applies to every visit type; with no VisitType
			// given, no requirement is dropped.
			if (VisitType != null)
				requiredLocationPermits = requiredLocationPermits.Where(lp => lp.VisitTypeId == VisitType.VisitTypeId || lp.VisitTypeId == null);

			if (VisitUserType != null)
				requiredLocationPermits = requiredLocationPermits.Where(lp => lp.VisitUserTypeId == VisitUserType.VisitUserTypeId || lp.VisitUserTypeId == null);

			// Get all the latest permit versions for those that are required by locations
			List<PermitVersion> locationPermittedVersions = new List<PermitVersion>();

			foreach (LocationRequiredPermit requiredLocationPermit in requiredLocationPermits)
			{
				// Takes the first version flagged IsLatest, so the check below and the stored
				// entry describe the newest version of that permit.
				var thisLocationLatest = requiredLocationPermit.Permit.PermitVersions.Where(pv => pv.IsLatest == true).FirstOrDefault();


				// The front desk keeps versions that are not handback-only, the return screen
				// keeps those with handback screens, and the exit interview keeps those with
				// checkout question screens.
				if ((ScreenType == ScreenTypes.FrontDesk && thisLocationLatest.IsPermitHandbackOnly == false) ||
					(ScreenType == ScreenTypes.FrontDeskReturn && thisLocationLatest.HasPermitHandbackScreens == true) ||
					(ScreenType == ScreenTypes.ExitInterview && thisLocationLatest.HasCheckoutQuestionScreens == true))
				{
					// Deduplicates by PermitId, so three locations requiring permit 7 add its
					// latest version only once.
					if (!locationPermittedVersions.Any(pv => pv.PermitId == requiredLocationPermit.PermitId))
						locationPermittedVersions.Add(thisLocationLatest);
				}
			}

			//Now for the visit marked permits.
			List<PermitVersion> visitPermittedVersions = new List<PermitVersion>();

			// Union drops versions already present, so a version shared by two job types is listed
			// once.
			foreach (Job job in Visit.Jobs)
			{
				if (job.Permits != null)
					visitPermittedVersions = visitPermittedVersions.Union(job.JobType.CurrentPermitVersions).ToList();
			}

			// Now we have the actual permits we need

			if (ScreenType == ScreenTypes.FrontDesk)
			{
				// Visit list on the front desk: type 3 versions that have permit screens and are
				// not handback-only, taken from jobs, locations and, when given, the visit type.
				Permits.Visit = visitPermittedVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3).Union(locationPermittedVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3)).ToList();
				if (VisitType != null)
					Permits.Visit = Permits.Visit.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 3)).ToList();

				// Only the visit's existing permits whose version is not handback-only are shown
				// and validated on this screen.
				Permits.VisitPermits = Visit.VisitPermits.Where(vp => vp.PermitVersion.IsPermitHandbackOnly == false).ToList();
			}

			if (ScreenType == ScreenTypes.FrontDeskReturn)
			{
				// The return and exit branches repeat this selection with the handback or
				// checkout-question flag and without the handback-only exclusion.
				Permits.Visit = visitPermittedVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3).Union(locationPermittedVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3)).ToList();
				if (VisitType != null)
					Permits.Visit = Permits.Visit.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 3)).ToList();

				Permits.VisitPermits = Visit.VisitPermits.Where(pv => pv.PermitVersion.IsPermitHandbackOnly == true).ToList();
			}

			if (ScreenType == ScreenTypes.ExitInterview)
			{
				Permits.Visit = visitPermittedVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3).Union(locationPermittedVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3)).ToList();
				if (VisitType != null)
					Permits.Visit = Permits.Visit.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 3)).ToList();

				Permits.VisitPermits = Visit.VisitPermits.Where(pv => pv.PermitVersion.IsCheckoutQuestionOnly == true).ToList();
			}

			foreach (PermitVersion visitPermit in Permits.Visit)
			{
				// A required version counts as held when a VisitPermit has the same
				// PermitVersionId, a status other than 0, and either dates overlapping the visit
				// or, on return, a status from 20 to 40; for example, a permit running day 3 to
				// day 10 overlaps a visit from day 8 to day 12 because 3 <= 12 and 10 >= 8.
				if (!Permits.VisitPermits.Any(
					vp => vp.PermitVersionId == visitPermit.PermitVersionId &&
						((vp.StartDate <= EndDate && vp.EndDate >= StartDate) ||
							(includeActive == true && vp.Status >= 20 && vp.Status < 41)) && vp.Status != 0))
					Permits.VisitMissing.Add(visitPermit);
			}

			foreach (VisitPermit visitPermit in Permits.VisitPermits)
			{
				// Each existing permit is validated under the check-in rules, and only the
				// mandatory-error flag is kept on it.
				ScreenValidation sv = this.ValidatePermit(null, RuleProcesses.Checkin, visitPermit, 20);
				visitPermit.HasMandatoryError = sv.HasMandatoryErrors;
			}


			// Now the company stuff.

			if (Company != null)
			{
				// Start by gathering all the latest permit versions that the company could possibly need.
				if (ScreenType == ScreenTypes.FrontDesk)
				{
					// Mirrors the visit list for type 2 versions, adding those of the visit user
					// type as well as the visit type.
					Permits.Company = locationPermittedVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2).Union(visitPermittedVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2)).ToList();
					if (VisitUserType != null)
						Permits.Company = Permits.Company.Union(VisitUserType.CurrentPermitVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2)).ToList();

					if (VisitType != null)
						Permits.Company = Permits.Company.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasPermitScreens && !pv.IsPermitHandbackOnly && pv.Permit.PermitType == 2)).ToList();

					// All the company's current permits (I'm going to assume for the moment that each company can only have one permit per permit type).
					Permits.CompanyPermits = Company.CurrentPermits(StartDate, EndDate, Permits.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
				}

				if (ScreenType == ScreenTypes.FrontDeskReturn)
				{
					Permits.Company = locationPermittedVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2).Union(visitPermittedVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2)).ToList();
					if (VisitUserType != null)
						Permits.Company = Permits.Company.Union(VisitUserType.CurrentPermitVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2)).ToList();

					if (VisitType != null)
						Permits.Company = Permits.Company.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasPermitHandbackScreens && pv.Permit.PermitType == 2)).ToList();

					// All the company's current permits (I'm going to assume for the moment that each company can only have one permit per permit type).
					Permits.CompanyPermits = Company.CurrentPermits(StartDate, EndDate, Permits.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
				}

				if (ScreenType == ScreenTypes.ExitInterview)
				{
					Permits.Company = locationPermittedVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2).Union(visitPermittedVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2)).ToList();
					if (VisitUserType != null)
						Permits.Company = Permits.Company.Union(VisitUserType.CurrentPermitVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2)).ToList();

					if (VisitType != null)
						Permits.Company = Permits.Company.Union(VisitType.CurrentPermitVersions.Where(pv => pv.HasCheckoutQuestionScreens && pv.Permit.PermitType == 2)).ToList();

					// All the company's current permits (I'm going to assume for the moment that each company can only have one permit per permit type).
					Permits.CompanyPermits = Company.CurrentPermits(StartDate, EndDate, Permits.Company.Select(pv => pv.PermitId).ToList(), includeActive, _db);
				}

				// Company permits are flagged the same way; afterwards RequiredPermits compares
				// Permits.Company against the company's permits to fill CompanyMissing, and may
				// set WarningMessage through the ref argument.
				foreach (CompanyPermit companyPermit in Permits.CompanyPermits)
				{
					ScreenValidation sv = this.ValidatePermit(null, RuleProcesses.Checkin, companyPermit, 20);
					companyPermit.HasMandatoryError = sv.HasMandatoryErrors;
				}

				// Now we have all the current company permits we need to see if any of the ones required are missing
				Permits.CompanyMissing = Company.RequiredPermits(Permits.Company, StartDate, EndDate, (PermitCreation == PermitCreation.Visitor), Visit.VisitId, includeActive, ref Permits.WarningMessage, _db);
			}

			return Permits;
		}
	}
}
