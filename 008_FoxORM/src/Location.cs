/*
 * Models one node of a location tree stored through Entity Framework's ObjectContext model, where
 * each node points to its parent through ParentLocationId. It also supplies static helpers that
 * walk that tree over in-memory lists. Callers usually load enabled rows with All, then expand a
 * selection with FullLocationListFromTopLevel, which GetAllCommonAncestors and the configuration
 * checks build on. Instance properties take the other route and climb the Parent navigation
 * reference until a LocationInfo or Configuration meets a condition. Scalar properties raise
 * ReportPropertyChanging and ReportPropertyChanged around each write, and navigation properties
 * resolve through the RelationshipManager by relationship and role name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;

namespace Fox.ORM
{
    /// <summary>
    /// DataContract IsReference keeps object identity when serialized, so the parent/child cycle
    /// formed by Parent and Locations is written once per object rather than recursed into.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "Location")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Location : EntityObject
    {
        /// <summary>
        /// Stays null until CachedChildren is first read or ConfigureCahcedLocations fills it. It
        /// is a plain list that Entity Framework does not track.
        /// </summary>
        private List<Location> _CachedChildren;
        /// <summary>
        /// Backing fields for the mapped scalar properties below. Each is written only through its
        /// property setter, so change tracking sees every assignment except the direct field writes
        /// in the setters themselves.
        /// </summary>
        private int _LocationId;
        private string _Description;
        /// <summary>
        /// A null value marks a root. Every upward loop in this class stops there.
        /// </summary>
        private int? _ParentLocationId;
        private bool _IsEnabled;
        private bool _IsLocked;
        private string _SubDescription;
        /// <summary>
        /// Holds the int form of a LocationTypes value. FullLocationListFromTopLevel compares it
        /// against (int)LocationType.
        /// </summary>
        private int? _LocationType;
        private string _Beacon;
        private double? _Latitude;
        private double? _Longitude;

        /// <summary>
        /// Writes go through the property setters, so these defaults raise the same change
        /// notifications as any later assignment. A new Location starts enabled, with an empty
        /// SubDescription and type 0.
        /// </summary>
        public Location()
        {
            SubDescription = string.Empty;
            IsEnabled = true;
            LocationType = 0;
        }

        /// <summary>
        /// Creates an empty list on first read, so this never returns null. Reading it before
        /// ConfigureCahcedLocations runs leaves the field non-null, and that method then skips this
        /// location, which keeps an empty child list.
        /// </summary>
        public List<Location> CachedChildren
        {
            get
            {
                if (_CachedChildren == null)
                    _CachedChildren = new List<Location>();

                return _CachedChildren;
            }
        }

        /// <summary>
        /// Returns true when every HostList entry has a match in PassList. An empty HostList
        /// therefore gives true. Example: HostList {A, B} and PassList {A} returns false as soon as
        /// B is checked.
        /// </summary>
        public static bool IsHostInAllPass(List<Location> HostList, List<Location> PassList)
        {
            // Matches are decided by LocationComparer rather than by the default Equals of the
            // list elements.
            LocationComparer comparer = new LocationComparer();

            foreach (var host in HostList)
            {
                if (!PassList.Contains(host, comparer))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the enabled entries of TopLevel together with their enabled descendants of the
        /// requested type, their ancestors, or both, as set by Direction. Entries appear in
        /// discovery order: each top-level location, then its subtree depth first, then its parent
        /// chain upwards. A null LocationType turns the type filter off.
        /// </summary>
        public static List<Location> FullLocationListFromTopLevel(
                List<Location> AllLocations, IEnumerable<Location> TopLevel, 
                LocationTypes? LocationType = LocationTypes.Location, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            // Load only enabled top level
            TopLevel = TopLevel.Where(l => l.IsEnabled);

            // Shared accumulator across all top-level entries and the recursion. Its Contains
            // checks use default equality, so the same object is listed once.
            List<Location> FullList = new List<Location>();
            
            // Assigned null first because a lambda cannot refer to the local it is being assigned
            // to. The separate assignment lets it call itself for each child.
            Action<List<Location>, List<Location>, Location> GetChildLocationsFromList = null;
            GetChildLocationsFromList = (List<Location> _All, List<Location> _Full, Location _ParentLocation) =>
            {
                // Children are found by scanning the whole _All list for a matching
                // ParentLocationId, so each visited node costs one pass over all locations.
                foreach (var l in _All.Where(l => l.ParentLocationId == _ParentLocation.LocationId))
                {
                    // A disabled child is skipped before the recursive call, so its whole subtree
                    // is left out even where descendants are enabled.
                    if (l.IsEnabled == false)
                    {
                        continue;
                    }

                    // Type filter. With LocationType = Location, a child with a null type is kept
                    // and a child whose type equals (int)Location is kept. With another type X, a
                    // null-typed child is dropped and only type X passes. With null, everything
                    // passes. A dropped child's subtree is never visited.
                    if ((l.LocationType == null && LocationType != null && LocationType != LocationTypes.Location) ||
                        (l.LocationType != null && LocationType != null && l.LocationType != (int)LocationType))
                    {
                        continue;
                    }

                    // Guards against duplicates when one requested top-level location lies inside
                    // another's subtree and so is reached twice.
                    if (!_Full.Contains(l))
                    {
                        _Full.Add(l);
                    }

                    // Recursion depth equals the depth of the subtree below the top-level
                    // location.
                    GetChildLocationsFromList(_All, _Full, l);
                }
            };

            // Each top-level entry is added regardless of its own LocationType. Only descendants
            // are type-filtered.
            foreach (var l in TopLevel)
            {
                if (!FullList.Contains(l))
                {
                    FullList.Add(l);
                }

                // Descendent and AncestorDescendent both expand downwards.
                if (Direction == HierarchicalDirection.Descendent ||
                    Direction == HierarchicalDirection.AncestorDescendent)
                    GetChildLocationsFromList(AllLocations, FullList, l);

                // Ancestor and AncestorDescendent both climb upwards. The climb applies neither
                // the IsEnabled nor the type filter.
                if (Direction == HierarchicalDirection.Ancestor ||
                    Direction == HierarchicalDirection.AncestorDescendent)
                {
                    // The climb looks parents up in AllLocations by id rather than through the
                    // Parent reference. A parent missing from that list, for example a disabled
                    // one when the list came from All, ends the chain there.
                    Location CurrentLocation = AllLocations.FirstOrDefault(loc => loc.LocationId == l.ParentLocationId);

                    while (CurrentLocation != null)
                    {
                        if (!FullList.Contains(CurrentLocation))
                        {
                            FullList.Add(CurrentLocation);
                        }
                        // At a root, ParentLocationId is null, and an int compared with a null
                        // int? is false for every element. FirstOrDefault then yields null and the
                        // loop stops.
                        CurrentLocation = AllLocations.FirstOrDefault(loc => loc.LocationId == CurrentLocation.ParentLocationId);
                    }
                }
            }

            return FullList;
        }
        /// <summary>
        /// Single top-level form that always filters descendants to LocationTypes.Location.
        /// </summary>
        public static List<Location> FullLocationListFromTopLevel(
                List<Location> AllLocations, Location TopLevel, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            return FullLocationListFromTopLevel(AllLocations, new List<Location>() { TopLevel }, LocationTypes.Location, Direction);
        }
        /// <summary>
        /// Single top-level form with a selectable type. Passing null disables the type filter.
        /// </summary>
        public static List<Location> FullLocationListFromTopLevel(
                List<Location> AllLocations, Location TopLevel, LocationTypes? LocationType = LocationTypes.Location, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            return FullLocationListFromTopLevel(AllLocations, new List<Location>() { TopLevel }, LocationType, Direction);
        }

        /// <summary>
        /// Fills each location's CachedChildren with its direct children from the same list,
        /// ordered by Description. A second call adds nothing for already-filled locations, so
        /// children are not duplicated. Children absent from Locations are not included. Every
        /// location is compared with every other, so the cost grows with the square of the list
        /// size.
        /// </summary>
        public static void ConfigureCahcedLocations(List<Location> Locations)
        {
            foreach (var l in Locations)
            {
                // Checks the field rather than the property, because reading the property would
                // create the list and defeat the check.
                if (l._CachedChildren != null)
                    continue;

                // The query uses default string ordering, which places null Descriptions first.
                var temps =
                    from l2 in Locations
                    where l2.ParentLocationId == l.LocationId
                    orderby l2.Description
                    select l2;

                l.CachedChildren.AddRange(temps);
            }
        }
        /// <summary>
        /// Loads only enabled locations, with the filter run by the database query. A null db gives
        /// an empty list instead of an exception.
        /// </summary>
        public static List<Location> All(BriroTo db)
        {
            List<Location> Locations = new List<Location>();

            if (db != null)
                Locations = db.Locations.Where(l => l.IsEnabled == true).ToList();

            return Locations;
        }
        /// <summary>
        /// Loads only disabled locations. Unlike All, this dereferences db directly.
        /// </summary>
        public static List<Location> DisabledAll(BriroTo db)
        {
            return db.Locations.Where(l => l.IsEnabled == false).ToList();
        }
        /// <summary>
        /// Reduces a selection to the fewest ancestors that cover it. A parent replaces its
        /// children once all of that parent's enabled children are selected. Example: root R with
        /// children A and B, where A has children A1 and A2, and the selection is {A1, A2, B}. The
        /// first pass adds A because both its enabled children are present. R's child count then
        /// reaches 2, so the result is [R].
        /// </summary>
        public static List<Location> GetTopLevelLocations(IEnumerable<Location> Locations, List<Location> AllLocations)
        {
            // If any selected location is a root, that first root alone is returned, whatever else
            // is in the selection.
            Location FirstTopLevel = Locations.FirstOrDefault(l => l.ParentLocationId == null);
            if (FirstTopLevel != null)
            {
                return new List<Location> { FirstTopLevel };
            }

            // The working copy keeps the caller's sequence unchanged while parents are added.
            List<Location> Copy = Locations.ToList();
            while (true)
            {
                bool AddedTopLevel = false;

                // ToList takes a snapshot of the distinct parent ids, so Copy.Add inside the loop
                // does not break this enumeration. Parents added during a pass are examined on the
                // next pass.
                foreach (var parentLocationId in Copy.Select(x => x.ParentLocationId).Distinct().ToList())
                {
                    // The test compares counts, not sets. Copy is counted live, so a parent added
                    // earlier in the same pass counts towards its own parent, and a duplicate
                    // entry in the selection counts twice.
                    if (AllLocations.Count(l => l.ParentLocationId == parentLocationId && l.IsEnabled) ==
                        Copy.Count(l => l.ParentLocationId == parentLocationId)
                        )
                    {
                        // Only a parent that exists and is not already in Copy is promoted.
                        if (parentLocationId != null && !Copy.Any(l => l.LocationId == parentLocationId))
                        {
                            // The parent is looked up in AllLocations. If it is not found there,
                            // it is not promoted and its children stay in the result.
                            Location TopLevelL = AllLocations.Where(l => l.LocationId == parentLocationId).FirstOrDefault();
                            if (TopLevelL != null)
                            {
                                // Reaching a root means the whole tree is covered, so the root
                                // alone is returned.
                                if (TopLevelL.ParentLocationId == null)
                                    return new List<Location> { TopLevelL };

                                Copy.Add(TopLevelL);
                                AddedTopLevel = true;
                            }
                        }
                    }
                }

                // Each pass adds only parents not yet in Copy, drawn from the finite AllLocations.
                // The loop therefore reaches a pass that adds nothing and ends.
                if (AddedTopLevel == false)
                    break;
            }

            // Deferred over Copy, which no longer changes after the loop.
            IEnumerable<int> locationIds = Copy.Select(l => l.LocationId);

            // Keeps entries whose parent is not in Copy, which are the topmost covering entries. A
            // root in the input returns at the top and a promoted root returns at once, so the
            // entries here have a ParentLocationId for the int cast.
            return Copy.Where(l => !locationIds.Contains((int)l.ParentLocationId)).Distinct().ToList();
        }
        /// <summary>
        /// Delegates with LocationTypes.Location.
        /// </summary>
        public static List<Location> GetAllCommonAncestors(List<Location> Locations, List<Location> AllLocations)
        {
            return GetAllCommonAncestors(Locations, AllLocations, LocationTypes.Location);
        }
        /// <summary>
        /// Builds each location's upward list (itself when enabled, then its ancestors from
        /// AllLocations) and keeps ids that occur in every list. Example: for A1 and A2 under R
        /// &gt; A, the lists are [A1, A, R] and [A2, A, R]. Each of A and R occurs twice, matching
        /// Locations.Count of 2, so the result is [A, R]. A disabled input contributes an empty
        /// list, so no id reaches the count and the result is empty.
        /// </summary>
        public static List<Location> GetAllCommonAncestors(List<Location> Locations, List<Location> AllLocations, LocationTypes LocationType = LocationTypes.Location)
        {
            List<Location> Ancestors = new List<Location>();

            foreach (var l in Locations)
            {
                Ancestors.AddRange(FullLocationListFromTopLevel(AllLocations, l, LocationType, HierarchicalDirection.Ancestor));
            }

            // Iterates a distinct snapshot because RemoveAll below changes Ancestors. Each upward
            // list holds an id at most once, so an id's count equals the number of lists that
            // contain it.
            foreach (var Location in Ancestors.Distinct(new LocationComparer()).ToList())
            {
                if (Ancestors.Count(l => l.LocationId == Location.LocationId) != Locations.Count)
                    Ancestors.RemoveAll(l => l.LocationId == Location.LocationId);
            }

            // Order follows the first location's list, from the nearest entry upwards, which is
            // the order YoungestLocation relies on.
            return Ancestors.Distinct().ToList();
        }
        /// <summary>
        /// Looks up locations by id in the database, including disabled ones. Any exception, such
        /// as one from a null db or a null id list, is swallowed, and the empty list is returned
        /// instead.
        /// </summary>
        public static List<Location> GetLocationsFromIdList(BriroTo db, List<int> LocationIdList)
        {
            List<Location> Locations = new List<Location>();

            try
            {
                Locations = db.Locations.Where(l => LocationIdList.Contains(l.LocationId)).ToList();
            }
            catch
            { }

            return Locations;
        }
        /// <summary>
        /// Returns the first entry that is not the parent of another entry in the list, or null for
        /// an empty list. For a single parent chain such as [A, R], A is the only such entry, so
        /// the deepest member is returned.
        /// </summary>
        public static Location YoungestLocation(List<Location> Locations)
        {
            Location test = null;
            foreach (var Location in Locations)
            {
                if (!Locations.Any(l => l.ParentLocationId == Location.LocationId))
                {
                    test = Location;
                    break;
                }
            }
            return test;
        }
        /// <summary>
        /// Gives the deepest location shared by all inputs. An input can be the answer itself: for
        /// A and A1, the lists [A, R] and [A1, A, R] share [A, R], so A is returned.
        /// </summary>
        public static Location GetYoungestCommonAncestor(List<Location> Locations, List<Location> AllLocations)
        {
            return YoungestLocation(GetAllCommonAncestors(Locations, AllLocations, LocationTypes.Location));
        }
        /// <summary>
        /// Same as above with a caller-chosen type passed through to GetAllCommonAncestors.
        /// </summary>
        public static Location GetYoungestCommonAncestor(List<Location> Locations, List<Location> AllLocations, LocationTypes LocationType = LocationTypes.Location)
        {
            return YoungestLocation(GetAllCommonAncestors(Locations, AllLocations, LocationType));
        }
        /// <summary>
        /// Returns the first related VisitUserType flagged IsDefault, or null if none is. It reads
        /// the VisitUserTypes navigation collection on each call.
        /// </summary>
        public VisitUserType DefaultVisitUserType
        {
            get
            {
                return VisitUserTypes.FirstOrDefault(vut => vut.IsDefault);
            }
        }
        /// <summary>
        /// Clears IsEnabled on this location and, recursively through the Locations child
        /// collection, on every descendant reachable there. The changes are only tracked in memory
        /// and nothing is saved here.
        /// </summary>
        public void Disable()
        {
            IsEnabled = false;

            foreach (var CL in Locations)
                CL.Disable();
        }
        /// <summary>
        /// Mirror of Disable. It re-enables the whole reachable subtree, including children that
        /// were disabled on their own before.
        /// </summary>
        public void Enable()
        {
            IsEnabled = true;

            foreach (var CL in Locations)
                CL.Enable();
        }

        /// <summary>
        /// Climbs the Parent chain to the nearest LocationInfo that has an Image or a
        /// BackgroundImage. At a root the loop stops, and that root's LocationInfo is returned even
        /// if it has no image or is null.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithImage
        {
            get
            {
                Location l = this;

                while (
                    l.LocationInfo == null || (l.LocationInfo.Image == null && l.LocationInfo.BackgroundImage == null)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    // Each step follows the Parent navigation reference, not AllLocations, so it
                    // depends on that reference being available for the current location.
                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Like the plain image lookup, but a LocationInfo only qualifies if CustomiseWebsite is
        /// also set. Example: child C has an Image but CustomiseWebsite is false, and its parent P
        /// has CustomiseWebsite with a BackgroundImage. The plain lookup returns C's info, while
        /// this one returns P's.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithWebImage
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.CustomiseWebsite == false)
                    || (l.LocationInfo.Image == null && l.LocationInfo.BackgroundImage == null)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Same climb as the website variant, with CustomiseBooker as the required flag.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithBookerImage
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.CustomiseBooker == false)
                    || (l.LocationInfo.Image == null && l.LocationInfo.BackgroundImage == null)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Same climb with CustomiseTouch as the required flag.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithSkyTouchImage
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.CustomiseTouch == false)
                    || (l.LocationInfo.Image == null && l.LocationInfo.BackgroundImage == null)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Climbs to the nearest LocationInfo whose Info is set. The root's LocationInfo is the
        /// fallback, whatever it holds.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithInfo
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.Info == null)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Requires both an Info value and CustomiseWebsite before a LocationInfo qualifies.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithWebInfo
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.Info == null) || (l.LocationInfo.CustomiseWebsite == false)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Requires both an Info value and CustomiseBooker.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithBookerInfo
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.Info == null) || (l.LocationInfo.CustomiseBooker == false)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Requires both an Info value and CustomiseTouch.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfoWithSkyTouchInfo
        {
            get
            {
                Location l = this;

                while (
                    (l.LocationInfo == null || l.LocationInfo.Info == null) || (l.LocationInfo.CustomiseTouch == false)
                    )
                {
                    if (l.ParentLocationId == null)
                        break;

                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Returns the nearest non-null LocationInfo, whatever it contains, or null when no
        /// location up to the root has one.
        /// </summary>
        public LocationInfo NearestAncestorLocationInfo
        {
            get
            {
                Location l = this;

                while (l.LocationInfo == null && l.ParentLocationId != null)
                {
                    l = l.Parent;
                }

                return l.LocationInfo;
            }
        }

        /// <summary>
        /// Returns the Configuration of the given type from the nearest location upwards, or null
        /// if none up to the root has one. Unlike FindInheritedConfiguration, it does not fall back
        /// to the ConfigurationType default.
        /// </summary>
        public Configuration NearestAncestorLocationWithConfigurationValue(int ConfigurationTypeId)
        {
            Location l = this;

            while (l.Configurations.Where(c => c.ConfigurationTypeId == ConfigurationTypeId).FirstOrDefault() == null)
            {
                if (l.ParentLocationId == null)
                    break;

                l = l.Parent;
            }

            return l.Configurations.Where(c => c.ConfigurationTypeId == ConfigurationTypeId).FirstOrDefault();
        }

        /// <summary>
        /// Tests this location alone through the list form.
        /// </summary>
        public bool HasConfiguration(ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            return HasConfiguration(new List<Location> { this }, ConfigurationType, ConfigurationValue, db);
        }
        /// <summary>
        /// Checks for ConfigurationValue in three stages. First comes each location's inherited
        /// value, or the type default when none is inherited. Next come the values on every enabled
        /// descendant. An empty list checks the ConfigurationType default only. Values are
        /// comma-separated, so " A, B ,,C" becomes [A, B, C], and matching is exact and
        /// case-sensitive, so "b" does not match.
        /// </summary>
        public static bool HasConfiguration(List<Location> Locations, ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            if (Locations.Count != 0)
            {
                foreach (var l in Locations)
                {
                    var InheritedConfiguration = FindInheritedConfiguration(l, ConfigurationType, db);

                    if (InheritedConfiguration != null)
                    {
                        // Items are trimmed and empty ones dropped, so stray spaces and doubled
                        // commas do not matter.
                        List<string> result =
                            InheritedConfiguration.Split(',').Select(i => i.Trim()).Where(i => i != string.Empty).ToList();

                        if (result.Contains(ConfigurationValue))
                            return true;
                    }
                }

                // Reads every enabled location from the database on each call that reaches this
                // point.
                List<Location> AllLocations = All(db);

                // The descendant list also contains the input locations themselves when they are
                // enabled.
                List<Location> FullLocations = FullLocationListFromTopLevel(AllLocations, Locations, LocationTypes.Location, HierarchicalDirection.Descendent);

                // The outer source is an in-memory list, so this join runs in memory and
                // enumerates the whole Configurations set from the database.
                List<string> FullValues =
                    (from l in FullLocations
                     join c in db.Configurations on l.LocationId equals c.LocationId
                     where c.ConfigurationTypeId == (int)ConfigurationType
                     where c.DataValue != ""
                     select c.DataValue
                            ).ToList();

                // True if any single stored value, once split, contains ConfigurationValue.
                bool GatheringBool = (
                    from item in FullValues
                    select new
                    {
                        items = item.Split(',').Select(i => i.Trim()).Where(i => i != string.Empty).ToList()
                    }).Any(x => x.items.Contains(ConfigurationValue));

                if (GatheringBool)
                    return true;
            }
            else
            {
                // With no locations, only the ConfigurationType row's DataDefault is consulted. A
                // missing row gives false.
                ConfigurationType ct = db.ConfigurationTypes.Where(ct2 => ct2.ConfigurationTypeId == (int)ConfigurationType).FirstOrDefault();

                if (ct != null)
                {
                    List<string> result =
                        ct.DataDefault.Split(',').Select(i => i.Trim()).Where(i => i != string.Empty).ToList();

                    if (result.Contains(ConfigurationValue))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads the value for this location alone through the list form.
        /// </summary>
        public string GetConfigurationValue(ConfigurationTypes ConfigurationType, BriroTo db)
        {
            return GetConfigurationValue(new List<Location> { this }, ConfigurationType, db);
        }
        /// <summary>
        /// Returns the first inherited value in list order. FindInheritedConfiguration falls back
        /// to the type default, so the descendant search is reached only when neither the ancestors
        /// nor the type default yield a value. An empty list returns DataDefault. If nothing is
        /// found, the result is string.Empty.
        /// </summary>
        public static string GetConfigurationValue(List<Location> Locations, ConfigurationTypes ConfigurationType, BriroTo db)
        {
            if (Locations.Count != 0)
            {
                foreach (var l in Locations)
                {
                    var InheritedConfiguration = FindInheritedConfiguration(l, ConfigurationType, db);

                    if (InheritedConfiguration != null)
                    {
                        return InheritedConfiguration;
                    }
                }

                List<Location> AllLocations = All(db);

                List<Location> FullLocations = FullLocationListFromTopLevel(AllLocations, Locations, LocationTypes.Location, HierarchicalDirection.Descendent);

                // Descendants are tried in FullLocationListFromTopLevel order (top-level, then
                // depth first), through each location's Configurations collection rather than a
                // database join.
                foreach (var l in FullLocations)
                {
                    Configuration c = l.Configurations.Where(con => con.ConfigurationTypeId == (int)ConfigurationType).FirstOrDefault();

                    if (c != null)
                    {
                        return c.DataValue;
                    }
                }
            }
            else
            {
                ConfigurationType ct = db.ConfigurationTypes.Where(ct2 => ct2.ConfigurationTypeId == (int)ConfigurationType).FirstOrDefault();

                if (ct != null)
                {
                    return ct.DataDefault;
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Maps the configuration check to WPF Visibility. Collapsed is used, so a hidden element
        /// also takes no layout space.
        /// </summary>
        public Visibility HasVisibility(ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            if (this.HasConfiguration(ConfigurationType, ConfigurationValue, db))
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }
        /// <summary>
        /// List form of the same mapping over the static HasConfiguration.
        /// </summary>
        public static Visibility HasVisibility(List<Location> Locations, ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            if (Location.HasConfiguration(Locations, ConfigurationType, ConfigurationValue, db))
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }
        /// <summary>
        /// Climbs from Location through Parent references, and the nearest location holding a
        /// Configuration of the type wins. If none is found up to the root, the result is the
        /// type's DataDefault from the database, or null when no ConfigurationType row exists. The
        /// parameter is reassigned as the walk moves up.
        /// </summary>
        public static string FindInheritedConfiguration(Location Location, ConfigurationTypes ConfigurationType, BriroTo db)
        {
            while (true)
            {
                // The Count test only skips the Where for locations without configurations. The
                // lookup result is the same either way.
                if (Location.Configurations.Count > 0)
                {
                    var FoundConfiguration =
                        Location.Configurations.Where(c => c.ConfigurationTypeId == (int)ConfigurationType).FirstOrDefault();

                    if (FoundConfiguration != null)
                        return FoundConfiguration.DataValue;
                }

                if (Location.ParentLocationId == null)
                    break;

                Location = Location.Parent;
            }

            return db.ConfigurationTypes.Where(ct => ct.ConfigurationTypeId == (int)ConfigurationType).Select(ct => ct.DataDefault).FirstOrDefault();
        }
        /// <summary>
        /// Flattens the versions of every related Permit and keeps those flagged IsLatest. A new
        /// list is built on each read.
        /// </summary>
        public List<PermitVersion> CurrentPermitVersions
        {
            get
            {
                return Permits.SelectMany(p => p.PermitVersions).Where(pv => pv.IsLatest == true).ToList();
            }
        }
        /// <summary>
        /// Uses the runtime type's full name, giving text such as "Fox.ORM.Location: Reception".
        /// </summary>
        public override string ToString()
        {
            return this.GetType().FullName + ": " + Description;
        }

        /// <summary>
        /// Sets the key and the two non-nullable flags. The constructor defaults still apply first,
        /// so isEnabled overrides the enabled default.
        /// </summary>
        public static Location CreateLocation(int locationId, bool isEnabled, bool isLocked)
        {
            Location location = new Location();
            location.LocationId = locationId;
            location.IsEnabled = isEnabled;
            location.IsLocked = isLocked;
            return location;
        }

        /// <summary>
        /// Entity key. Unlike the other setters, it reports a change only when the value actually
        /// differs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                if (_LocationId != value)
                {
                    ReportPropertyChanging("LocationId");
                    _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                    ReportPropertyChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// The true argument marks the value nullable, so null is accepted. A notification is
        /// raised even when the same value is written again.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }

        /// <summary>
        /// The static tree helpers compare this id, while the instance climbs use the Parent
        /// reference. The two describe the same link from different sides.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public int? ParentLocationId
        {
            get
            {
                return _ParentLocationId;
            }
            set
            {
                ReportPropertyChanging("ParentLocationId");
                _ParentLocationId = StructuralObject.SetValidValue(value, "ParentLocationId");
                ReportPropertyChanged("ParentLocationId");
            }
        }

        /// <summary>
        /// Read by All, DisabledAll and the tree expansion to decide which locations take part.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Non-nullable flag with no logic in this class beyond storage and change notification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            set
            {
                ReportPropertyChanging("IsLocked");
                _IsLocked = StructuralObject.SetValidValue(value, "IsLocked");
                ReportPropertyChanged("IsLocked");
            }
        }

        /// <summary>
        /// Nullable in the model, although the constructor starts it as an empty string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string SubDescription
        {
            get
            {
                return _SubDescription;
            }
            set
            {
                ReportPropertyChanging("SubDescription");
                _SubDescription = StructuralObject.SetValidValue(value, true, "SubDescription");
                ReportPropertyChanged("SubDescription");
            }
        }

        /// <summary>
        /// Nullable. A null type counts as the plain Location type in
        /// FullLocationListFromTopLevel's filter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public int? LocationType
        {
            get
            {
                return _LocationType;
            }
            set
            {
                ReportPropertyChanging("LocationType");
                _LocationType = StructuralObject.SetValidValue(value, "LocationType");
                ReportPropertyChanged("LocationType");
            }
        }

        /// <summary>
        /// Nullable string stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Beacon
        {
            get
            {
                return _Beacon;
            }
            set
            {
                ReportPropertyChanging("Beacon");
                _Beacon = StructuralObject.SetValidValue(value, true, "Beacon");
                ReportPropertyChanged("Beacon");
            }
        }

        /// <summary>
        /// Nullable coordinate. No range is enforced in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public double? Latitude
        {
            get
            {
                return _Latitude;
            }
            set
            {
                ReportPropertyChanging("Latitude");
                _Latitude = StructuralObject.SetValidValue(value, "Latitude");
                ReportPropertyChanged("Latitude");
            }
        }

        /// <summary>
        /// Nullable coordinate, also stored without a range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public double? Longitude
        {
            get
            {
                return _Longitude;
            }
            set
            {
                ReportPropertyChanging("Longitude");
                _Longitude = StructuralObject.SetValidValue(value, "Longitude");
                ReportPropertyChanged("Longitude");
            }
        }

        /// <summary>
        /// The RelationshipManager is reached through the IEntityWithRelationships interface that
        /// EntityObject implements, and every navigation property below goes through it.
        /// </summary>
        private RelationshipManager Relationships
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager;
            }
        }

        /// <summary>
        /// Child locations, the Location1 end of the FK_Location_Location self-relationship.
        /// Disable and Enable recurse through it. Like every collection setter here, it ignores
        /// null.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Location_Location", "Location1")]
        public EntityCollection<Location> Locations
        {
            get
            {
                return Relationships.GetRelatedCollection<Location>("FoxModel.FK_Location_Location", "Location1");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Location>("FoxModel.FK_Location_Location", "Location1", value);
            }
        }

        /// <summary>
        /// The opposite end of the same self-relationship. Value is null for a root and whenever
        /// the reference has not been loaded, and every instance climb follows it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Location_Location", "Location")]
        public Location Parent
        {
            get
            {
                return Relationships.GetRelatedReference<Location>("FoxModel.FK_Location_Location", "Location").Value;
            }
            set
            {
                Relationships.GetRelatedReference<Location>("FoxModel.FK_Location_Location", "Location").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can check or load the parent reference.
        /// Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> ParentReference
        {
            get
            {
                return Relationships.GetRelatedReference<Location>("FoxModel.FK_Location_Location", "Location");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedReference<Location>("FoxModel.FK_Location_Location", "Location", value);
            }
        }

        /// <summary>
        /// Each navigation property names its relationship and target role as strings that must
        /// match the FoxModel mapping. XmlIgnore and SoapIgnore leave it out of XML and SOAP
        /// serialization, while DataMember keeps it for data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDaySetting_Location", "LocationDaySetting")]
        public EntityCollection<LocationDaySetting> LocationDaySettings
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationDaySetting>("FoxModel.FK_LocationDaySetting_Location", "LocationDaySetting");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationDaySetting>("FoxModel.FK_LocationDaySetting_Location", "LocationDaySetting", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Resource_Location", "Resource")]
        public EntityCollection<Resource> Resources
        {
            get
            {
                return Relationships.GetRelatedCollection<Resource>("FoxModel.FK_Resource_Location", "Resource");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Resource>("FoxModel.FK_Resource_Location", "Resource", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyLocation", "Company")]
        public EntityCollection<Company> Companies
        {
            get
            {
                return Relationships.GetRelatedCollection<Company>("FoxModel.CompanyLocation", "Company");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Company>("FoxModel.CompanyLocation", "Company", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationReportTemplate", "ReportTemplate")]
        public EntityCollection<ReportTemplate> ReportTemplates
        {
            get
            {
                return Relationships.GetRelatedCollection<ReportTemplate>("FoxModel.LocationReportTemplate", "ReportTemplate");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<ReportTemplate>("FoxModel.LocationReportTemplate", "ReportTemplate", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationUserRequiredField", "UserField")]
        public EntityCollection<UserField> UserFields
        {
            get
            {
                return Relationships.GetRelatedCollection<UserField>("FoxModel.LocationUserRequiredField", "UserField");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<UserField>("FoxModel.LocationUserRequiredField", "UserField", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationVisitUserRequiredField", "VisitUserField")]
        public EntityCollection<VisitUserField> VisitUserFields
        {
            get
            {
                return Relationships.GetRelatedCollection<VisitUserField>("FoxModel.LocationVisitUserRequiredField", "VisitUserField");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<VisitUserField>("FoxModel.LocationVisitUserRequiredField", "VisitUserField", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitType_Location", "VisitType")]
        public EntityCollection<VisitType> VisitTypes
        {
            get
            {
                return Relationships.GetRelatedCollection<VisitType>("FoxModel.FK_VisitType_Location", "VisitType");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<VisitType>("FoxModel.FK_VisitType_Location", "VisitType", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomFieldType_Location", "CustomFieldType")]
        public EntityCollection<CustomFieldType> CustomFieldTypes
        {
            get
            {
                return Relationships.GetRelatedCollection<CustomFieldType>("FoxModel.FK_CustomFieldType_Location", "CustomFieldType");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<CustomFieldType>("FoxModel.FK_CustomFieldType_Location", "CustomFieldType", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "DocumentLocation", "Document")]
        public EntityCollection<Document> Documents
        {
            get
            {
                return Relationships.GetRelatedCollection<Document>("FoxModel.DocumentLocation", "Document");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Document>("FoxModel.DocumentLocation", "Document", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Location", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                return Relationships.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_Location", "CustomField");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_Location", "CustomField", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationEmail_Location", "LocationEmail")]
        public EntityCollection<LocationEmail> LocationEmails
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationEmail>("FoxModel.FK_LocationEmail_Location", "LocationEmail");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationEmail>("FoxModel.FK_LocationEmail_Location", "LocationEmail", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationPhoneNumber_Location", "LocationPhoneNumber")]
        public EntityCollection<LocationPhoneNumber> LocationPhoneNumbers
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationPhoneNumber>("FoxModel.FK_LocationPhoneNumber_Location", "LocationPhoneNumber");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationPhoneNumber>("FoxModel.FK_LocationPhoneNumber_Location", "LocationPhoneNumber", value);
            }
        }

        /// <summary>
        /// Single related LocationInfo that the NearestAncestorLocationInfo properties inspect at
        /// each level.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationInfo_Location", "LocationInfo")]
        public LocationInfo LocationInfo
        {
            get
            {
                return Relationships.GetRelatedReference<LocationInfo>("FoxModel.FK_LocationInfo_Location", "LocationInfo").Value;
            }
            set
            {
                Relationships.GetRelatedReference<LocationInfo>("FoxModel.FK_LocationInfo_Location", "LocationInfo").Value = value;
            }
        }

        /// <summary>
        /// EntityReference form of LocationInfo, hidden from property grids like ParentReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<LocationInfo> LocationInfoReference
        {
            get
            {
                return Relationships.GetRelatedReference<LocationInfo>("FoxModel.FK_LocationInfo_Location", "LocationInfo");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedReference<LocationInfo>("FoxModel.FK_LocationInfo_Location", "LocationInfo", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDocument_Location", "LocationDocument")]
        public EntityCollection<LocationDocument> LocationDocuments
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationDocument>("FoxModel.FK_LocationDocument_Location", "LocationDocument");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationDocument>("FoxModel.FK_LocationDocument_Location", "LocationDocument", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitLocation", "Visit")]
        public EntityCollection<Visit> Visits
        {
            get
            {
                return Relationships.GetRelatedCollection<Visit>("FoxModel.VisitLocation", "Visit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Visit>("FoxModel.VisitLocation", "Visit", value);
            }
        }

        /// <summary>
        /// Configurations attached directly to this location. FindInheritedConfiguration and
        /// NearestAncestorLocationWithConfigurationValue search them level by level.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Configuration_Location", "Configuration")]
        public EntityCollection<Configuration> Configurations
        {
            get
            {
                return Relationships.GetRelatedCollection<Configuration>("FoxModel.FK_Configuration_Location", "Configuration");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Configuration>("FoxModel.FK_Configuration_Location", "Configuration", value);
            }
        }

        /// <summary>
        /// Users, Users1, Users2 and Users3 all hold User entities but come from four different
        /// relationships: UserHostLocation, UserLocation, UserSelfCheckinHostLocation and
        /// UserHomeLocation. Choose by relationship name, not by the suffix.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserHostLocation", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                return Relationships.GetRelatedCollection<User>("FoxModel.UserHostLocation", "User");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<User>("FoxModel.UserHostLocation", "User", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserLocation", "User")]
        public EntityCollection<User> Users1
        {
            get
            {
                return Relationships.GetRelatedCollection<User>("FoxModel.UserLocation", "User");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<User>("FoxModel.UserLocation", "User", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserSelfCheckinHostLocation", "User")]
        public EntityCollection<User> Users2
        {
            get
            {
                return Relationships.GetRelatedCollection<User>("FoxModel.UserSelfCheckinHostLocation", "User");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<User>("FoxModel.UserSelfCheckinHostLocation", "User", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Machine_Location", "Machine")]
        public EntityCollection<Machine> Machines
        {
            get
            {
                return Relationships.GetRelatedCollection<Machine>("FoxModel.FK_Machine_Location", "Machine");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Machine>("FoxModel.FK_Machine_Location", "Machine", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileLocation", "MachineProfile")]
        public EntityCollection<MachineProfile> MachineProfiles
        {
            get
            {
                return Relationships.GetRelatedCollection<MachineProfile>("FoxModel.MachineProfileLocation", "MachineProfile");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<MachineProfile>("FoxModel.MachineProfileLocation", "MachineProfile", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemCategory_Location", "IssuableItemCategory")]
        public EntityCollection<IssuableItemCategory> IssuableItemCategories
        {
            get
            {
                return Relationships.GetRelatedCollection<IssuableItemCategory>("FoxModel.FK_IssuableItemCategory_Location", "IssuableItemCategory");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<IssuableItemCategory>("FoxModel.FK_IssuableItemCategory_Location", "IssuableItemCategory", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_Location", "IssuableItem")]
        public EntityCollection<IssuableItem> IssuableItems
        {
            get
            {
                return Relationships.GetRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_Location", "IssuableItem");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_Location", "IssuableItem", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileScreenLocation", "MachineProfileScreen")]
        public EntityCollection<MachineProfileScreen> MachineProfileScreens
        {
            get
            {
                return Relationships.GetRelatedCollection<MachineProfileScreen>("FoxModel.MachineProfileScreenLocation", "MachineProfileScreen");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<MachineProfileScreen>("FoxModel.MachineProfileScreenLocation", "MachineProfileScreen", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Screen_Location", "Screen")]
        public EntityCollection<Screen> Screens
        {
            get
            {
                return Relationships.GetRelatedCollection<Screen>("FoxModel.FK_Screen_Location", "Screen");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Screen>("FoxModel.FK_Screen_Location", "Screen", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Job_Location", "Job")]
        public EntityCollection<Job> Jobs
        {
            get
            {
                return Relationships.GetRelatedCollection<Job>("FoxModel.FK_Job_Location", "Job");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Job>("FoxModel.FK_Job_Location", "Job", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobType_Location", "JobType")]
        public EntityCollection<JobType> JobTypes
        {
            get
            {
                return Relationships.GetRelatedCollection<JobType>("FoxModel.FK_JobType_Location", "JobType");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<JobType>("FoxModel.FK_JobType_Location", "JobType", value);
            }
        }

        /// <summary>
        /// Permits whose versions CurrentPermitVersions flattens.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Permit_Location", "Permit")]
        public EntityCollection<Permit> Permits
        {
            get
            {
                return Relationships.GetRelatedCollection<Permit>("FoxModel.FK_Permit_Location", "Permit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Permit>("FoxModel.FK_Permit_Location", "Permit", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStage_Location", "LocationCheckinStage")]
        public EntityCollection<LocationCheckinStage> LocationCheckinStages
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationCheckinStage>("FoxModel.FK_LocationCheckinStage_Location", "LocationCheckinStage");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationCheckinStage>("FoxModel.FK_LocationCheckinStage_Location", "LocationCheckinStage", value);
            }
        }

        /// <summary>
        /// Jobs and Jobs1 both hold Job entities, through FK_Job_Location and JobLocation
        /// respectively.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobLocation", "Job")]
        public EntityCollection<Job> Jobs1
        {
            get
            {
                return Relationships.GetRelatedCollection<Job>("FoxModel.JobLocation", "Job");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Job>("FoxModel.JobLocation", "Job", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_Location", "LocationRequiredPermit")]
        public EntityCollection<LocationRequiredPermit> LocationRequiredPermits
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_Location", "LocationRequiredPermit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_Location", "LocationRequiredPermit", value);
            }
        }

        /// <summary>
        /// Visit user types searched by DefaultVisitUserType.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserType_Location", "VisitUserType")]
        public EntityCollection<VisitUserType> VisitUserTypes
        {
            get
            {
                return Relationships.GetRelatedCollection<VisitUserType>("FoxModel.FK_VisitUserType_Location", "VisitUserType");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<VisitUserType>("FoxModel.FK_VisitUserType_Location", "VisitUserType", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserHomeLocation", "User")]
        public EntityCollection<User> Users3
        {
            get
            {
                return Relationships.GetRelatedCollection<User>("FoxModel.UserHomeLocation", "User");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<User>("FoxModel.UserHomeLocation", "User", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_Location", "LocationRequiredDocumentType")]
        public EntityCollection<LocationRequiredDocumentType> LocationRequiredDocumentTypes
        {
            get
            {
                return Relationships.GetRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_Location", "LocationRequiredDocumentType");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_Location", "LocationRequiredDocumentType", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_Location", "EmailTemplate")]
        public EntityCollection<EmailTemplate> EmailTemplates
        {
            get
            {
                return Relationships.GetRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_Location", "EmailTemplate");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_Location", "EmailTemplate", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyPermitLocation", "CompanyPermit")]
        public EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return Relationships.GetRelatedCollection<CompanyPermit>("FoxModel.CompanyPermitLocation", "CompanyPermit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<CompanyPermit>("FoxModel.CompanyPermitLocation", "CompanyPermit", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserPermitLocation", "UserPermit")]
        public EntityCollection<UserPermit> UserPermits
        {
            get
            {
                return Relationships.GetRelatedCollection<UserPermit>("FoxModel.UserPermitLocation", "UserPermit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<UserPermit>("FoxModel.UserPermitLocation", "UserPermit", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitCompanyUserPermitLocation", "VisitCompanyUserPermit")]
        public EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits
        {
            get
            {
                return Relationships.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.VisitCompanyUserPermitLocation", "VisitCompanyUserPermit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.VisitCompanyUserPermitLocation", "VisitCompanyUserPermit", value);
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitPermitLocation", "VisitPermit")]
        public EntityCollection<VisitPermit> VisitPermits
        {
            get
            {
                return Relationships.GetRelatedCollection<VisitPermit>("FoxModel.VisitPermitLocation", "VisitPermit");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<VisitPermit>("FoxModel.VisitPermitLocation", "VisitPermit", value);
            }
        }

        /// <summary>
        /// Last of the navigation collections, following the same null-ignoring setter pattern as
        /// the others.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_Location", "Badge")]
        public EntityCollection<Badge> Badges
        {
            get
            {
                return Relationships.GetRelatedCollection<Badge>("FoxModel.FK_Badge_Location", "Badge");
            }
            set
            {
                if (value != null)
                    Relationships.InitializeRelatedCollection<Badge>("FoxModel.FK_Badge_Location", "Badge", value);
            }
        }
    }
}
