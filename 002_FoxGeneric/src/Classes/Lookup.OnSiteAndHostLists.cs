/*
 * Static lookups that pull visitor, host, user, company and reservable-item lists from the BriroTo
 * context or from AccessControl's filtered collections, narrowed by the current user's locations.
 * OnSiteList queries the context and caches its result in _onSiteList, which
 * OnSiteListFilteredByLocations then filters in memory, so calling OnSiteList first avoids a
 * second query. The reservable-item refresh works in passes under a lock: it resets matching
 * reserved-date slots, adds up reserved quantities, then drops items whose remaining quantity is
 * used up. Its collection edits are routed to the main thread when one is set. List methods that
 * catch EntityException report that failure as a null return rather than an exception.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Data.Objects;
using FenraFen;
using IxvaVioManagement;
using FenraFen.Classes;
using System.Transactions;
using FoxGeneric.Controls;
using Fox.ORM;
using TorviDex;
using System.Threading.Tasks;

namespace FoxGeneric.Classes
{
   public static class Lookup
	{
		#region Delegates

		public delegate void CompanyListRefreshedEvent();
		public delegate void VisitorListRefreshedEvent();
		public delegate void HostListRefreshedEvent();
		public delegate void UserListRefreshedEvent();
		public delegate void OnSiteListRefreshedEvent();
		public delegate void ExpectedListRefreshedEvent();

		#endregion [Delegates]
		
		/// <summary>
		/// Fire-and-forget: the method is async void, so callers can't await it and must rely on
		/// callback, which is invoked after the worker finishes even when nothing was added. Users
		/// are scored by edit distance between the space-stripped filter and first name plus last
		/// name, both upper-cased.
		/// </summary>
		public static async void GetUsersByPartialMatchOnLevenshteinDistance(string szFilter, ObservableCollection<User> collection, int maxUsers = 0, Action callback = null, bool sort = false, bool PreferPreviouslyHostedUsers = false, string anySpecialHint = "")
		{
			await Task.Run(() =>
			{
				// Companies the current access level allows; users outside them are excluded below
				// together with disabled users.
				var companyFilterIds = AccessControl.UsersCompaniesLevelFilter;

				// Spaces are removed because the compared name is first and last name joined with
				// no separator, e.g. "Ann Lee" becomes "AnnLee".
				szFilter = szFilter.Replace(" ", "");

				bool ApplyMinSearchSize = false;

				// Below the minimum search size the collection is neither cleared nor filled, so
				// the previous results stay in place.
				if (szFilter.Length >= SettingsManager.MinSearchSize)
				{
					ApplyMinSearchSize = true;
				}

				var users = AccessControl.UsersLocationLevelFilterAndApprovedFilter.Where(u => companyFilterIds.Contains(u.CompanyId) && u.IsEnabled);

				// PrefixLength is the longer of the two compared strings and is the base of the
				// ratio test below.
				var sortedUserList = users.Select(u => new { u, Levenshtein = StringHelper.LevenshteinDistance(szFilter.ToUpper(), (u.FirstName + u.LastName).ToUpper()) })
					.Select(a => new { a, PrefixLength = Math.Max((a.u.FirstName + a.u.LastName).Length, szFilter.Length) });

				if (PreferPreviouslyHostedUsers)
				{
					// Each non-host VisitUser record of the user adds 1 to PrefixLength, which
					// lowers the ratio and lets users with more such records through at larger
					// distances.
					sortedUserList = sortedUserList.Select(r => new { r.a, PrefixLength = r.PrefixLength + r.a.u.VisitUsers.Where(vu => vu.IsHost == false).Count() });
				}

				if (ApplyMinSearchSize) TelteTro.Common.Helpers.TryOnMainThreadSync(() => collection.Clear());

				// Keeps users where distance/(length - distance) is at most 0.75, i.e. distance up
				// to about 43% of the length. Example: filter "JohnSmith" vs "JonSmith" gives
				// distance 1 and length 9, so 1/8 = 0.125 passes; distance 5 at length 9 gives 5/4
				// = 1.25 and is dropped.
				var stage2net = sortedUserList.Where(u => u.a.Levenshtein / ((double)u.PrefixLength - u.a.Levenshtein) <= 0.75);
				// Unsorted results are cut to the first 15 matches; sorted results have no such
				// cap, so only maxUsers limits them.
				if (sort)
				{
					stage2net = stage2net.OrderBy(u => u.a.Levenshtein);
				}
				else
				{
					stage2net = stage2net.Take(15);
				}

				// Applied after the 15 cap, so unsorted results number at most min(15, maxUsers).
				if (maxUsers > 0)
				{
					stage2net = stage2net.Take(maxUsers);
				}

				// The query is materialised here, then each user is added one at a time through
				// TryOnMainThreadSync rather than directly from the worker thread.
				stage2net.Select(u => u.a.u).ToList().ForEach(a =>
				{
					if (ApplyMinSearchSize)
					{
						TelteTro.Common.Helpers.TryOnMainThreadSync(() => collection.Add(a));
					}
				});
				callback?.Invoke();
			});

		}

		/// <summary>
		/// Stamped only when a caller passes an updated value later than year 2000; the default
		/// parameter (year 1) leaves these untouched.
		/// </summary>
		public static DateTime? LastOnsiteUpdate = null;
		public static DateTime? LastOnsiteUpdateFilteredByLocation = null;

		/// <summary>
		/// Shared cache: written by OnSiteList after each successful query and read by
		/// OnSiteListFilteredByLocations; a failed query leaves the previous value in place.
		/// </summary>
		public static List<OnSiteObject> _onSiteList = null;
		/// <summary>
		/// Loads enabled, non-host visit users whose visit touches any of the current user's
		/// locations. It returns null on EntityException so callers can tell a failure from an
		/// empty list.
		/// </summary>
		public static List<OnSiteObject> OnSiteList(object c, DateTime updated = default(DateTime))
		{
			List<OnSiteObject> returnList = null;
			using (var newContext = new BriroTo())
			{
				var LoggedInUserLocationIds = SettingsManager.CurrentUser.UserLocations.Select(ul => ul.LocationId).ToList();

				// ReadUncommitted lets the read see uncommitted rows instead of waiting on locks
				// held by writers.
				using (new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
				{
					try
					{
						var vuq2 = newContext.VisitUsers.Include(vu => vu.User.PhoneNumbers)
							.Where(vu => vu.User.IsEnabled && vu.Visit.Locations.Any(l => LoggedInUserLocationIds.Contains(l.LocationId)) && !vu.IsHost);

						// LastCheckinTime is the latest non-null check-in across the visit user's
						// dates. FullUserName joins first and last name with no space, the same
						// form the search above compares against.
						var os = vuq2.Select(vu => new OnSiteObject()
						{
							VisitUser = vu,
							LastCheckinTime = vu.VisitUserDates.Where(vud => vud.LastCheckInTime != null).Select(vud => vud.LastCheckInTime).Max(),
							LocationIds = vu.Visit.Locations.Select(x => x.LocationId),
							FullUserName = vu.User.FirstName + vu.User.LastName,

							CompanyName = vu.User.Company != null ? vu.User.Company.Name : string.Empty,
						});

						// AllOnSite selects on the IsOnSite flag; otherwise only check-in stages
						// listed in VisitorPane2 count as on site.
						if (SettingsManager.AllOnSite)
						{
							os = os.Where(os1 => os1.VisitUser.IsOnSite);
						}
						else
						{
							os = os.Where(os1 => SettingsManager.VisitorPane2.Contains(os1.VisitUser.CheckinStageId.Value));
						}

						if (updated.Year > 2000)
						{
							Lookup.LastOnsiteUpdate = updated;
						}
						returnList = os.ToList();

						_onSiteList = returnList;
					}
					catch (EntityException)
					{
						returnList = null;
					}
				}
			}

			return returnList;
		}

		/// <summary>
		/// With a cached list, filters it in memory to entries sharing a location with
		/// AccessControl.LocationIds. Without one, runs its own query requiring both the user's
		/// locations and the filtered locations. That path neither fills _onSiteList nor sets
		/// FullUserName, LocationIds or CompanyName on its objects.
		/// </summary>
		public static List<OnSiteObject> OnSiteListFilteredByLocations(object c, DateTime updated = default(DateTime))
		{
			List<OnSiteObject> returnList = null;
			bool DataUpdated = false;
			try
			{
				if (_onSiteList != null)
				{
					var FilteredLocatons = AccessControl.LocationIds;
					// Relies on LocationIds having been filled by OnSiteList's projection.
					var r = _onSiteList.Where(oso => oso.LocationIds.Any(l => FilteredLocatons.Contains(l)));
					if (updated.Year > 2000)
					{
						Lookup.LastOnsiteUpdateFilteredByLocation = updated;
					}
					DataUpdated = true;
					returnList = r.ToList();
				}
				else
				{
					using (var newContext = new BriroTo())
					using (new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
					{
						var FilteredLocatons = AccessControl.LocationIds;
						var LoggedInUserLocationIds = SettingsManager.CurrentUser.UserLocations.Select(ul => ul.LocationId).ToList();

						// The explicit join to Users supplies the IsEnabled check. Both location
						// conditions must hold, each satisfied by any one of the visit's
						// locations.
						var vuq2 = newContext.VisitUsers.Include(vu => vu.User.PhoneNumbers)
							.Join(newContext.Users,
								vu => vu.UserId,
								u => u.UserId,
								(vu, u) => new { vu = vu, u = u })
							.Where(h => h.u.IsEnabled &&
								h.vu.Visit.Locations.Any(l => LoggedInUserLocationIds.Contains(l.LocationId)) &&
								h.vu.Visit.Locations.Any(l => FilteredLocatons.Contains(l.LocationId)) &&
								!h.vu.IsHost);

						var os = vuq2.Select(h => new OnSiteObject()
						{
							VisitUser = h.vu,
							LastCheckinTime = h.vu.VisitUserDates.Where(vud => vud.LastCheckInTime != null).Select(vud => vud.LastCheckInTime).Max(),
						});

						if (SettingsManager.AllOnSite)
						{
							os = os.Where(os1 => os1.VisitUser.IsOnSite);
						}
						else
						{
							os = os.Where(os1 => SettingsManager.VisitorPane2.Contains(os1.VisitUser.CheckinStageId.Value));
						}

						if (updated.Year > 2000)
						{
							Lookup.LastOnsiteUpdateFilteredByLocation = updated;
						}
						DataUpdated = true;
						returnList = os.ToList();
					}
				}
			}
			catch (EntityException)
			{
				returnList = null;
			}

			return returnList;
		}

		#region === Host Availability (Reservable Items) ===

		/// <summary>
		/// Serialises the reservable-item refresh so two runs don't interleave edits to the same
		/// ReservedDates.
		/// </summary>
		static private readonly object ReserveListSyncObject = new object();

		/// <summary>
		/// Runs the full refresh only when at least one item has fewer than 10 reserved dates; the
		/// overload it calls then works on every item under 110.
		/// </summary>
		public static void EnsureReservableItemsIsFilledWhereQuantityIsEnough(int RequiredQuantity, ObservableCollection<IssuableItem> reservableItems)
		{
			if (reservableItems.Any(d => d.ReservedDates.Count < 10))
			{
				EnsureReservableItemsIsFilledWhereQuantityIsEnough(RequiredQuantity, reservableItems, null);
			}
		}


		public static void EnsureReservableItemsIsFilledWhereQuantityIsEnough(int RequiredQuantity, ObservableCollection<IssuableItem> reservableItems, System.Action errorCallback)
		{
			using (new TelteTro.Common.DataLogger(() => "EnsureReservableItemsIsFilledWhereQuantityIsEnough()"))
			{
				lock (ReserveListSyncObject)
				{
					using (var newContext = new BriroTo())
					{
					// OverwriteChanges makes reloaded issues take current database values over any
					// already tracked in this context.
					newContext.IssuableItemIssues.MergeOption = MergeOption.OverwriteChanges;

					// A visit counts only if a non-deleted ProvidedFile references it with
					// ReferenceTo "Visitor". Both queries below restrict visit users to these
					// visits.
					var visits = newContext.Visits.Where(v => newContext.ProvidedFiles
						.Any(p => p.ReferenceTo == "Visitor" && p.ReferenceId == v.VisitId && !p.IsDeleted));

					var reservableItemsChecked = reservableItems.Where(d => d.ReservedDates.Count < 110).ToList();

					// Nothing to refresh: returns before any query runs, leaving the collection
					// unchanged.
					if (reservableItemsChecked.Count == 0) return;

					// Future issues (StartTimeInc at or after now) for the checked items are
					// grouped by item, quantity, start, end and date, so a slot yields one row per
					// distinct quantity.
					var ris = newContext.IssuableItemIssues
						.Where(ri => ri.StartTimeInc >= DateTime.Now)
						.Join(
							newContext.IssuableItems.Where(ri => reservableItemsChecked.Select(rid => rid.IssuableItemId).Contains(ri.IssuableItemId)),
							a => a.IssuableItemId, b => b.IssuableItemId, (a, b) => new { ri = a, ii = b })
						.Join(newContext.VisitUsers.Where(vu => visits.Any(v1 => v1.VisitId == vu.VisitId)), a => a.ri.VisitUserId, b => b.VisitUserId, (a, b) => new IssuableItemWithIssueAndDate()
						{
							VisitUser = b,
							QuantityReservedForVisitUser = 1,
							StartTimeInc = a.ri.StartTimeInc,
							EndTimeInc = a.ri.EndTimeInc,
							Date = a.ri.StartTimeInc.Date,
							iis = a.ri,
						})
						.Join(newContext.IssuableItems, a => a.iis.IssuableItemId, b => b.IssuableItemId, (a, b) => new
						{
							iiis = a,
							ii = b,
						})
						.GroupBy(h => new
						{
							h.ii.IssuableItemId,
							h.iiis.iis.Quantity,
							h.iiis.iis.StartTimeInc,
							h.iiis.iis.EndTimeInc,
							h.iiis.Date
						})
						.Select(r => new
						{
							a = new
							{
								iis = r.Key,
								ii = r.FirstOrDefault().ii,
							},
							b = r.FirstOrDefault().iiis.VisitUser.User.UserType.Location == null ? null : (new
							{
								ul = r.FirstOrDefault().iiis.VisitUser.User.UserType.Location.LocationCode,
								ut = r.FirstOrDefault().iiis.VisitUser.User.UserType.Title
							})
						})
						.Select(r => new
						{
							x = r.a.ii.IssuableItemTypeLocation,
							y = r.a,
							z = r.b
						})
						.Select(r => new
						{
							Title = r.y.ii.Title,
							Color = r.y.ii.Colour,
							IssuableItemId = r.y.ii.IssuableItemId,
							Quantity = r.y.iis.Quantity,
							IssuableItemTypeLocation = r.x,
							StartTimeInc = r.y.iis.StartTimeInc,
							EndTimeInc = r.y.iis.EndTimeInc,
							Date = r.y.iis.Date,
							myString = r.z == null ? null : (r.z.ul + " " + r.z.ut),
						});

					bool DataUpdated = false;

					// First pass: every grouped issue gets a ReservedDates slot matched on exact
					// start and end times. A missing slot is added and an existing one is reset,
					// both with Quantity -1, which is the base the second pass adds to.
					ris.ToList().ForEach(issue =>
					{
						Action doIt = () => {
							var iic = reservableItemsChecked.Where(i => i.IssuableItemId == issue.IssuableItemId).FirstOrDefault();

								var rd1 = iic.ReservedDates.FirstOrDefault(rd => rd.StartTime == issue.StartTimeInc && rd.EndTime == issue.EndTimeInc);
							
							if (rd1 == null)
							{
									var rd = new ReserveItemDates()
								{
									Date = issue.StartTimeInc,
									Quantity = -1,
									StartTime = issue.StartTimeInc,
									EndTime = issue.EndTimeInc,
								};
								iic.ReservedDates.Add(rd);
							}
							else
							{
									rd1.Quantity = -1;
							}

						};

							// Slot edits run through RunOnMainThread when a main thread is
							// registered, otherwise inline on the calling thread.
							if (TelteTro.Common.Helpers.MainThreadIsSet)
							{
								TelteTro.Common.Helpers.RunOnMainThread(doIt);
							}
							else
							{
								doIt();
							}

						DataUpdated = true;
					});
					// errorCallback fires if any checked item still has fewer than 110 reserved
					// dates after the first pass.
					if (errorCallback != null)
					{
						var s4 = reservableItemsChecked.Any(l4 => l4.ReservedDates.Count < 110);

						if (s4)
						{
							errorCallback();
						}
					}

					if (DataUpdated)
					{
						// Second pass: takes each slot's ReservedItemIssueIssuables that belong to
						// qualifying visit users. It groups them by item, quantity, times, date
						// and owning item, so each distinct quantity per slot is counted once.
						var ri = reservableItemsChecked.SelectMany(l => l.ReservedDates.SelectMany(l1 => l
								.ReservedItemIssueIssuables
								.Join(
										newContext.VisitUsers
											.Where(vu => visits.Any(f => f.VisitId == vu.VisitId))
								, a => a.VisitUserId, b => b.VisitUserId,
									(a, b) => new IssuableItemWithIssueAndDate()
									{
										VisitUser = b,
										QuantityReservedForVisitUser = a.QuantityReservedForVisitUser,
										StartTimeInc = a.StartTimeInc,
										EndTimeInc = a.EndTimeInc,
										Date = a.StartTimeInc.Date,
										iis = a,
									}), (l1, riii) => new
						{
							ri = l,
							riii = riii
						})
								.Join(newContext.IssuableItems, a => a.riii.iis.IssuableItemId, b => b.IssuableItemId, (a, b) => new
								{
									a.ri,
									iiis = a.riii,
									ii = b
								})
								.GroupBy(h => new
								{
									h.ii.IssuableItemId,
									h.iiis.iis.Quantity,
									h.iiis.iis.StartTimeInc,
									h.iiis.iis.EndTimeInc,
									h.iiis.Date,
									h.ri,
								})
								.Select(r => new
								{
									a = new
									{
										iis = r.Key,
										ii = r.FirstOrDefault().ii,
									},
									b = r.FirstOrDefault().iiis.VisitUser.User.UserType.Location == null ? null : (new
									{
										ul = r.FirstOrDefault().iiis.VisitUser.User.UserType.Location.LocationCode,
										ut = r.FirstOrDefault().iiis.VisitUser.User.UserType.Title,
									})
								})
								.Select(r => new
								{
									x = r.a.ii.IssuableItemTypeLocation,
									y = r.a,
									z = r.b,
									ri = r.a.iis.ri,
								})
								.Select(r => new
								{
									Title = r.y.ii.Title,
									Color = r.y.ii.Colour,
									IssuableItemId = r.y.ii.IssuableItemId,
									Quantity = r.y.iis.Quantity,
									IssuableItemTypeLocation = r.x,
									StartTimeInc = r.y.iis.StartTimeInc,
									EndTimeInc = r.y.iis.EndTimeInc,
									Date = r.y.iis.Date,
									myString = r.z == null ? null : (r.z.ul + " " + r.z.ut),
									ri2 = r.ri,
								})).ToList();

						if (ri.Count > 0)
						{
							ri.ForEach(viii =>
							{
									Action doIt = () =>
								{
									var viii1 = reservableItemsChecked.FirstOrDefault(l => l.IssuableItemId == viii.IssuableItemId);
									var dayreq = viii1.ReservedDates.FirstOrDefault(r => r.StartTime == viii.StartTimeInc && r.EndTime == viii.EndTimeInc);
									// Adds the group's Quantity to the slot reset earlier; e.g. a
									// slot with groups of 2 and 3 ends at -1 + 2 + 3 = 4.
									dayreq.Quantity += viii.Quantity;

								};

									if (TelteTro.Common.Helpers.MainThreadIsSet)
									{
										TelteTro.Common.Helpers.RunOnMainThread(doIt);
									}
									else
									{
										doIt();
									}


								});
						}

						// Final pass: any checked item whose RemainingQuantity for the requested
						// amount is zero or less is removed from the caller's collection.
						reservableItemsChecked.ForEach(ri2 =>
						{
							bool qoeChanged = false;
							Action doIt = () =>
								{
									if (QuantityLeftCheck(RequiredQuantity, ri2, !qoeChanged))
									{
										reservableItems.Remove(ri2);
									}
									qoeChanged = qoeChanged || reservableItems.Contains(ri2);

								};
							if (TelteTro.Common.Helpers.MainThreadIsSet)
							{
								TelteTro.Common.Helpers.RunOnMainThread(doIt);
							}
							else
							{
								doIt();
							}

						});
					}


				}
			}
		}
		}

		/// <summary>
		/// True when RemainingQuantity(RequiredQuantity) is zero or negative.
		/// </summary>
		private static bool QuantityLeftCheck(int RequiredQuantity, IssuableItem ri2, bool qoeChanged)
		{
			bool returnBool = false;
			if (ri2.RemainingQuantity(RequiredQuantity) <= 0)
			{
				returnBool = true;
			}


			return returnBool;
		}

		/// <summary>
		/// Returns items issuable now at the current user's locations, one IssuableItem per id with
		/// only IssuableItemId, Title and Colour set.
		/// </summary>
		public static IEnumerable<IssuableItem> GetReservableItemsList(DateTime SelectedDate, IEnumerable<Guid> itemIds = null)
		{
			var locationsIds = SettingsManager.CurrentUser.UserLocations.Select(l => l.LocationId);


			IEnumerable<IssuableItem> result = new ObservableCollection<IssuableItem>();

			using (var newContext = new BriroTo())
			{

					var itq = newContext.IssuableItems;

					// An item passes if it has no time rules, or if RestricttoHost is false. It
					// also passes with a rule date whose weekday name matches today's under SQL
					// DATENAME and whose start and end bounds hold; a year-2000 bound passes
					// regardless of time. The weekday test uses DateTime.Now, not SelectedDate.
					var tested = itq.Where(tit => !tit.TimesIssuables.Any() ||
						tit.TimesIssuables.Any(ti => ti.TimesIssuableDates.Any(tid =>
						System.Data.Objects.SqlClient.SqlFunctions.DateName("dw", DateTime.Now) ==
						System.Data.Objects.SqlClient.SqlFunctions.DateName("dw", tid.WeekDay) &&
						(tid.StartTime.Year == 2000 || tid.StartTime < DateTime.Now) &&
						(tid.EndTime.Year == 2000 || tid.EndTime > DateTime.Now))) ||
						tit.RestricttoHost == false);

					if (itemIds != null)
					{
						tested = tested.Where(ri => itemIds.Contains(ri.IssuableItemId));
					}

					// && binds tighter than ||, so an item passes with no type locations at all.
					// Otherwise it needs one type location at a user location and none excluding a
					// user location.
					tested = tested.Where(tit =>
						!tit.IssuableItemTypeLocations.Any() || tit.IssuableItemTypeLocations
						.Any(l => SettingsManager.CurrentUser.UserLocations.Select(ul => ul.LocationId).Contains(l.LocationId)) &&
						!tit.IssuableItemTypeLocations.Any(l => l.ExcludeFromLocationId.HasValue && SettingsManager.CurrentUser.UserLocations.Select(ul => ul.LocationId).Contains(l.ExcludeFromLocationId.Value))
						);

					var tit2 = tested.ToList();


					// For each user location, picks that location's type location or else the one
					// with no LocationId. DefaultIfEmpty keeps items that match none, and the
					// GroupBy collapses the per-location rows back to one item each.
					result = tit2.Select(t0 => new
					{
						t0 = t0,
						t1 = locationsIds
							.Select(id => t0.IssuableItemTypeLocations.Any(itl => itl.LocationId == id) ? t0.IssuableItemTypeLocations.First(itl => itl.LocationId == id) : t0.IssuableItemTypeLocations.FirstOrDefault(itl => !itl.LocationId.HasValue))
							.Where(itl => itl != null)
					})
						.SelectMany(t0 => t0.t1.Select(t1 => new
						{
							t1 = t1,
							t0 = t0
						}).DefaultIfEmpty(), (t0, t1) => new { t1 = t1, t0 = t0.t0 })
						.Select(t => new
						{
							Date = SelectedDate,
							Title = t.t0.Title,
							Color = t.t0.Colour,
							IssuableItemId = t.t0.IssuableItemId,
							IssuableItemTypeLocation = t.t1,
						}).AsEnumerable().GroupBy(r => r.IssuableItemId).Select(g => new IssuableItem()
						{
							IssuableItemId = g.Key,
							Title = g.First().Title,
							Colour = g.First().Color,
						}).ToList();
				
			}

			return result;
		}

		#endregion

		/// <summary>
		/// Enabled hosts at AccessControl.LocationIds, optionally narrowed to companies derived
		/// from c; a null c returns null, not an empty list.
		/// </summary>
		public static List<VisitUser> HostList(object c)
		{
			List<VisitUser> returnList = null;
			try
			{
				if (c != null)
				{
					// A Company gives its own id, a CompanyFamily its CompanyIds and a List<Guid>
					// itself. Anything else gives an empty list, which skips the company filter
					// below.
					var CompanyIds = (c as Company != null) ? new List<Guid>() { (c as Company).CompanyId } : ((c as CompanyFamily != null) ? (c as CompanyFamily).CompanyIds : ((c as List<Guid>) == null ? new List<Guid>() : c as List<Guid>));

					using (var newContext = new BriroTo())
					{
						var FilteredLocatons = AccessControl.LocationIds;
						var hostq = newContext.VisitUsers.Include(vu => vu.User.PhoneNumbers)
							.Where(vu => vu.User.IsEnabled && vu.Visit.Locations.Any(l => FilteredLocatons.Contains(l.LocationId)) && vu.IsHost);
						if (CompanyIds.Count > 0)
						{
							hostq = hostq.Where(vu => CompanyIds.Contains(vu.User.CompanyId));
						}

					returnList = hostq.ToList();
				}
				}
			}
			catch (EntityException)
			{
				returnList = null;
			}

			return returnList;
		}

		/// <summary>
		/// Keeps AccessControl.CompanyLevelFilter entries matching c: by CompanyId for a
		/// CompanyFamily, by membership for a list; a null c or any other type returns null.
		/// </summary>
		public static List<CompanyFamily> CompanyList(object c)
		{
			List<CompanyFamily> returnList = null;
			try
			{
				if (c != null)
				{
					if (c as CompanyFamily != null)
					{
						returnList = AccessControl.CompanyLevelFilter.Where(c1 => (c as CompanyFamily).CompanyId == c1.CompanyId).ToList();
					}
					else if (c.GetType().ToString().Contains("System.Collections.Generic.List"))
					{
						returnList = AccessControl.CompanyLevelFilter.Where(c1 => (c as List<CompanyFamily>).Contains(c1)).ToList();
					}
				}
			}
			catch (EntityException)
			{
				returnList = null;
			}

			return returnList;
		}

		/// <summary>
		/// True only when a visit with VisitId exists and a VisitUser with os1's VisitUserId
		/// exists. The second lookup is by id alone and is not tied to that visit.
		/// </summary>
		public static bool VisitExists(Guid VisitId, OnSiteObject os1)
		{
			bool dreturn = false;

			using (var newContext = new BriroTo())
			{

				var visit2 = from v in newContext.Visits
							 where v.VisitId == VisitId
							 select v;
				if (visit2.Any())
				{
					ObjectQuery<VisitUser> vq = newContext.VisitUsers.Include("User");
						var vq2 = vq.Where(vu => vu.VisitUserId == os1.VisitUser.VisitUserId);

					if (vq2.Any())
					{
						dreturn = true;
					}
				}

			}

			return dreturn;
		}

		/// <summary>
		/// Returns null when no user is logged in; otherwise returns enabled users whose company
		/// passes CompanyLevelFilter.
		/// </summary>
		public static List<User> UserList(object c)
		{
			if (SettingsManager.CurrentUser == null)
				return null;

			using (var newContext = new BriroTo())
			{
					var users = from u in newContext.Users
							   where u.IsEnabled == true
							&& AccessControl.CompanyLevelFilter.Select(cl => cl.CompanyId).Contains(u.CompanyId)
							select u;
				

				var vuq = newContext.VisitUsers;
				IEnumerable<User> uq2 = users;

					// The inner join to Companies drops users with no matching company row.
					// AsEnumerable moves the remaining filter into memory, and Distinct removes
					// repeats before returning.
					uq2 = from x in (from u1 in users
						  join cd in newContext.Companies on u1.CompanyId equals cd.CompanyId
						  select new { u1, cd }).AsEnumerable()
						  where refp(newContext, vuq, x.cd, c as CompanyFamily == null ? null as Type : (c as CompanyFamily).Families == null || (c as CompanyFamily).Families.Count == 0 ? null as Type : typeof(Host), x.u1)
						  select x.u1;
					return  uq2.Distinct().ToList<User>();
			}
		}

		private static bool refp(BriroTo newContext, System.Data.Objects.ObjectQuery<VisitUser> vuq, Company cd, Type df, User u2)
		{
			return true;
		}

		/// <summary>
		/// Enabled users linked as SecondaryUserId to OtherUserId as PrimaryUserId in
		/// UserAdministrators.
		/// </summary>
		public static List<User> VisitorList(Guid OtherUserId)
		{
			using (var newContext = new BriroTo())
			{
				var user = newContext.Users.Join(
				newContext.UserAdministrators,
				u => u.UserId,
				ua => ua.SecondaryUserId,
				(u, ua) => new
				{
					User = u,
					Administrator = ua
				})
				.Where(A => ((A.User.IsEnabled == true) && (A.Administrator.PrimaryUserId == OtherUserId)))
				.OrderBy(a => a.User.FirstName.Substring(1, 1))
				.Select(a1 => a1.User);

				// Materialised inside the using block, so the query runs while the context is
				// still open.
				var us = user.AsEnumerable().Where(u => queryVisitorUserFilter(u) == true).ToList();

				return us;
			}
		}

		private static bool queryVisitorUserFilter(User user)
		{

			bool returnBool = false;

			returnBool = true;

			return returnBool;

		}
	}
}
