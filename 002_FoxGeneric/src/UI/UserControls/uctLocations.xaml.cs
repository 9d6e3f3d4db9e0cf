using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using FoxGeneric.Classes;
using Fox.ORM;
using FenraFen;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// This sets how ReEvaluateLocations handles locations the user cannot see. Merge is the
    /// default.
    /// </summary>
    public enum ProtectedLocationTreatment
    {
        DontStore,
        DontAffectPrevious,
        Merge
    }

    /// <summary>
    /// Interaction logic for uctLocations.xaml
    /// </summary>
    public partial class uctLocations : TreeView
    {
        #region Private Variables
        private LocationTypes? _locationType = LocationTypes.Building;

        private List<Location> AllLocations;
        private User LoggedInUser;
        #endregion

        #region Dependency Properties
        public static DependencyProperty ProtectedLocationTreatmentProperty =
            DependencyProperty.Register("ProtectedLocationTreatment", typeof(ProtectedLocationTreatment), typeof(uctLocations), new PropertyMetadata(ProtectedLocationTreatment.Merge));
        public ProtectedLocationTreatment ProtectedLocationTreatment
        {
            get { return (ProtectedLocationTreatment)GetValue(ProtectedLocationTreatmentProperty); }
            set { SetValue(ProtectedLocationTreatmentProperty, value); }
        }

        /// <summary>
        /// Dependancy property for the ObjectContext
        /// </summary>
        public static DependencyProperty ObjectContextProperty =
            DependencyProperty.Register(nameof(ObjectContext), typeof(BriroTo), typeof(uctLocations), new PropertyMetadata(null));
        public BriroTo ObjectContext
        {
            get { return (BriroTo)GetValue(ObjectContextProperty); }
            set { SetValue(ObjectContextProperty, value); }
        }

        /// <summary>
        /// This is write-only. It filters the user's locations and the DataContextChanged
        /// expansion, and has to be set before Loaded to affect the initial tree.
        /// </summary>
        public LocationTypes? LocationType
        {
            set { _locationType = value; }
        }

        #endregion


        /// <summary>
        /// Protected locations survive every rewrite of the bound collection, so the user's edits
        /// never remove them.
        /// </summary>
        private List<Location> ProtectedLocations = new List<Location>();  // List<Location> of all of teh child Locations that are not covered by the users permissions.  We need to overwrite the all child locations without affecting those which sit under the users selection
        public List<Location> TrueTopLevelLocations;
        public List<Location> AllSelectedLocations;

        #region Property methods
        private List<CheckBox> AllCheckBoxes
        {
            get
            {
                return VisualChildrenHelper.GetVisualChildCollection<CheckBox>(this);
            }
        }
        private IEnumerable<int> EntityLocationIds
        {
            get
            {
                // Any DataContext other than an EntityCollection is cast to List<Location>, which
                // throws for other types and yields nothing for null.
                if (DataContext is EntityCollection<Location>)
                {
                    var DataType = (EntityCollection<Location>)DataContext;
                    return DataType.Select(l => l.LocationId);
                }
                else
                {
                    var DataType = (List<Location>)DataContext;
                    return DataType.Select(l => l.LocationId);
                }

            }
        }

        private IEnumerable<int> AllLocationIds
        {
            get
            {
                return AllLocations.Select(l => l.LocationId);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Fires when a recalculation is finished
        /// </summary>
        public event EventHandler RecalculationFinished;
        /// <summary>
        /// Fires when a recalculation is finished
        /// </summary>
        private void FireRecalculationFinished()
        {
            if (RecalculationFinished != null)
                RecalculationFinished(this, new EventArgs());
        }

        /// <summary>
        /// Event fires when ever a checkbox is checked
        /// </summary>
        public event EventHandler CheckBoxClicked;
        /// <summary>
        /// Fires off the CheckBoxClicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FireCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            if (CheckBoxClicked != null)
                CheckBoxClicked(sender, e);
        }
        #endregion

        public uctLocations()
        {
            InitializeComponent();
            // The control stays disabled until a Location collection is found as the DataContext.
            IsEnabled = false;
        }

        #region Public Methods
        /// <summary>
        /// Discovers and diables all child CheckBoxes of the one started with
        /// </summary>
        /// <param name="Location"></param>
        private void DisableAllDescendants(Location Location)
        {
            // This throws if the starting location has no visible box.
            LocationCheckBox(Location).IsEnabled = false;
            foreach (var cb in ChildCheckBoxes(Location))
            {
                cb.IsEnabled = false;
                DisableAllDescendants((Location)cb.DataContext);
            }
        }

        /// <summary>
        /// Clears the treeview of any selection
        /// </summary>
        public void DeselectAllCheckBoxes()
        {
            foreach (CheckBox Checkbox in AllCheckBoxes)
                Checkbox.IsChecked = false;
        }

        /// <summary>
        /// Sets all CheckBoxes to checked
        /// </summary>
        public void SelectAllCheckBoxes()
        {
            foreach (CheckBox Checkbox in AllCheckBoxes)
                Checkbox.IsChecked = true;
        }
        #endregion



        #region Private Methods
        /// <summary>
        /// Gets the parent of the spesified Location
        /// </summary>
        /// <param name="Location">The chlid Location you want the parent of</param>
        /// <returns>The parents Location type</returns>
        private Location GetParentLocation(Location Location)
        {
            // Before Loaded fills AllLocations, every location is treated as a root.
            if (AllLocations != null)
                return AllLocations.SingleOrDefault(l => l.LocationId == Location.ParentLocationId);
            else
                return null;
        }

        /// <summary>
        /// Get's the corresponding CheckBox form the give Location
        /// </summary>
        /// <param name="Location"></param>
        /// <returns></returns>
        public CheckBox LocationCheckBox(Location Location)
        {
            // This scans the visual tree on every call and throws if two boxes share a LocationId.
            return AllCheckBoxes.Where(c => ((Location)c.DataContext).LocationId == Location.LocationId).SingleOrDefault();
        }
        /// <summary>
        /// Returns the CheckBoxes that correspond to the Child Locations
        /// </summary>
        /// <param name="Location">The parent Location are ewehter we are looking for chld CheckBoxes</param>
        /// <returns>Child CheckBoxes</returns>
        private IEnumerable<CheckBox> ChildCheckBoxes(Location Location)
        {
            var SelectedLocationChildIds = AllLocations.Where(l => l.ParentLocationId == Location.LocationId).Select(l => l.LocationId);
            return AllCheckBoxes.Where(c => SelectedLocationChildIds.Contains(((Location)c.DataContext).LocationId));
        }

        /// <summary>
        /// Checks to see if any ancestors of this location are in the ProtectedList
        /// </summary>
        /// <param name="Location">The location you want to check against</param>
        /// <returns>Whether any ancestors of this location are in the Protetcded List</returns>
        private bool AreAnyAncestorsInProtectedList(Location Location)
        {
            var Parent = GetParentLocation(Location);
            if (Parent == null)
                return false;
            else
            {
                // The recursion walks up to the root, so its cost grows with depth times the
                // number of protected locations.
                var ProtectedLocationIds = ProtectedLocations.Select(l => l.LocationId);
                if (ProtectedLocationIds.Contains(Parent.LocationId))
                    return true;
                else
                    return AreAnyAncestorsInProtectedList(Parent);
            }
        }

        /// <summary>
        /// Stores any locations in this DataContext that don't show up in the users locations
        /// as 'ProtectedLocations'.  We will later overwrite/stamp over any checkBoxes in the same
        /// branch as these as long as they do not meet a persmission boundry (and we would not want
        /// that to happen)
        /// </summary>
        private void StoreProtectedLocations()
        {
            ProtectedLocations.Clear();
            // Protected means in the bound data but outside the user's own locations and their
            // descendants.
            var UserLocationIds = LoggedInUser.GetUserLocationIds(ObjectContext, AllLocations, _locationType, HierarchicalDirection.Descendants);
            if (DataContext is EntityCollection<Location>)
            {
                foreach (var ec in (EntityCollection<Location>)DataContext)
                    if (!UserLocationIds.Contains(ec.LocationId))
                        ProtectedLocations.Add(ec);
            }
            else
            {
                foreach (var ec in (List<Location>)DataContext)
                    if (!UserLocationIds.Contains(ec.LocationId))
                        ProtectedLocations.Add(ec);
            }
        }
        #endregion

        #region Event Handlers
        private void TreeView_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception leaves the tree part-built and, if it came before the IsEnabled
            // assignment, still disabled from the constructor.
            try
            {
                // A non-null ItemsSource means an earlier Loaded already built the tree, and
                // re-entering would reset the user's ticks. Without an ObjectContext nothing can
                // be queried, so loading waits for a later Loaded.
                if (ItemsSource != null || ObjectContext == null)     // Load of treeview not required if we have already loaded
                    return;

                AllLocations = Location.All(ObjectContext).Where(l => l.IsEnabled).ToList();
                LoggedInUser = SessionVariables.GetLoggedInUser(ObjectContext, true, false);
                var AllLocationsToDisplay = LoggedInUser.GetUserLocations(ObjectContext, AllLocations, _locationType, HierarchicalDirection.Descendants);
                Location.ConfigureCahcedLocations(AllLocationsToDisplay);
                // Roots are locations whose parent is not among the displayed ones, so a user
                // limited to a subtree sees that subtree's top as a root.
                ItemsSource = AllLocationsToDisplay.Where(l => !AllLocationsToDisplay.Contains(l.Parent)).OrderBy(l => l.Description);

                // This is subscribed only after the first build, so DataContext changes made
                // before loading are picked up by the block below instead.
                DataContextChanged += Locations_DataContextChanged;
                // Without the refresh and layout pass, the CheckBoxes are not yet in the visual
                // tree, and AllCheckBoxes would come back empty.
                Items.Refresh();            // This forces the Loaded event to fire on the CheckBoxes
                UpdateLayout();

                if ((DataContext != null) && ((DataContext is EntityCollection<Location>) || (DataContext is List<Location>)))
                    // We need to carry out further checking based on the DataContext being have South or Group Locations in it
                {
                    IsEnabled = true;                               // Turn on teh control so we can make selection
                    // Store any locations in the DataContext which are not covered by the users permissions
                    StoreProtectedLocations();

                    // Set all Locations to be unchecked
                    foreach (var checkBox in AllCheckBoxes)
                        checkBox.IsChecked = false;


                    // Disabling a chld doesn't disable it's parents and checking a child automaticaly affects all of it's parents via a call to the GetParentLocation
                    // All of this happens in the Checked event.  So, having turned off all of the boxes that were assumed to already be checked, we ened to ensure
                    // the Checked event fires and causes a recalculation of all of the checkboxes.
                    List<Location> child;
                    // Unlike the DataContextChanged path, this expands with LocationTypes.Building
                    // and not with _locationType.
                    if (DataContext is EntityCollection<Location>)
                        child = Location.FullLocationListFromTopLevel(AllLocations, (EntityCollection<Location>)DataContext, LocationTypes.Building, HierarchicalDirection.Descendants);
                    else
                        child = Location.FullLocationListFromTopLevel(AllLocations, (List<Location>)DataContext, LocationTypes.Building, HierarchicalDirection.Descendants);

                    // Only the highest locations are ticked and clicked. A location whose parent
                    // is also in the set is dropped here, because the parent's click cascades down
                    // to it anyway.
                    var topChild = AllLocationsToDisplay.Where(l => child.Contains(l));
                    var ChildIds = topChild.Select(l => l.LocationId);
                    // A root location with no ParentLocationId is always kept.
                    topChild = topChild.Where(c => !c.ParentLocationId.HasValue || (!ChildIds.Contains(c.ParentLocationId.Value)));

                    var cbs = AllCheckBoxes.Where(c => topChild.Contains((Location)c.DataContext)).ToList();
                    foreach (var cb in cbs)
                    {
                        cb.IsChecked = true;
                        // Setting IsChecked from code does not raise Click, so the event is raised
                        // by hand to run the cascade in chkLocation_Click and rewrite the bound
                        // collection.
                        cb.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                    }
                    // When the bound data holds locations the user cannot see, the whole tree is
                    // locked so the user cannot overwrite them.
                    if (ProtectedLocations.Count > 0)
                        IsEnabled = false;
                }
            }
            catch
            {
                // Do nothing for the present
                return;
            }
        }

        private void Locations_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This is also important as it caters for dynamic binding when the DataSource is dynamic e.g. 
            // using Prism and Regions as the TreeView is bound to the Observable Collection, it isn't
            // rebound to the new one.

            if (e.NewValue == null)
                return;
            else
            {
                // This is captured before any boxes are changed, but it only holds the locations
                // that are currently shown.
                var AllLocationsInTreeView = AllCheckBoxes.Select(c => (Location)c.DataContext).ToList();
                if ((e.NewValue is EntityCollection<Location>) || (e.NewValue is List<Location>))
                // We need to carry out further checking based on the DataContext being have South or Group Locations in it
                {
                    IsEnabled = true;                               // Turn on teh control so we can make selection
                    // Store any locations in the DataContext which are not covered by the users permissions
                    StoreProtectedLocations();

                    // Set all Locations to be unchecked
                    foreach (var checkBox in AllCheckBoxes)
                        checkBox.IsChecked = false;

                    // Disabling a chld doesn't disable it's parents and checking a child automaticaly affects all of it's parents via a call to the GetParentLocation
                    // All of this happens in the Checked event.  So, having turned off all of the boxes that were assumed to already be checked, we ened to ensure
                    // the Checked event fires and causes a recalculation of all of the checkboxes.
                    List<Location> child;
                    if (DataContext is EntityCollection<Location>)
                        child = Location.FullLocationListFromTopLevel(AllLocations, (EntityCollection<Location>)DataContext, (LocationTypes?)_locationType, HierarchicalDirection.Descendants);
                    else
                        child = Location.FullLocationListFromTopLevel(AllLocations, (List<Location>)DataContext, (LocationTypes?)_locationType, HierarchicalDirection.Descendants);

                    var topChild = AllLocationsInTreeView.Where(l => child.Contains(l));
                    var ChildIds = topChild.Select(l => l.LocationId);
                    topChild = topChild.Where(c => !c.ParentLocationId.HasValue || (!ChildIds.Contains(c.ParentLocationId.Value)));

                    var cbs = AllCheckBoxes.Where(c => topChild.Contains((Location)c.DataContext)).ToList();
                    foreach (var cb in cbs)
                    {
                        cb.IsChecked = true;
                        cb.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                    }
                    // Same lock as on load: any protected location makes the tree read-only.
                    if (ProtectedLocations.Count > 0)
                        IsEnabled = false;
                }
            }


        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// An indeterminate (null) state after the click changes no children or parents, but still
        /// rewrites the bound collection.
        /// </summary>
        private void chkLocation_Click(object sender, RoutedEventArgs e)
        {
            var chkLocation = ((CheckBox)sender);
            var Location = (Location)chkLocation.DataContext;
            if (chkLocation.IsChecked == true)
            {
                SetAllDescendants(Location, true);
                // Ancestors go indeterminate, not checked, even when every sibling is now checked.
                NullAncestors(Location);
            }
            else if (chkLocation.IsChecked == false)
            {
                SetAllDescendants(Location, false);
                UpdateAncestorsBasedOnChildren(Location);
            }
            ReassessTrueTopLevelLocations();
        }
        /// <summary>
        /// This fires before the click changes the state, so handlers see the old IsChecked value.
        /// </summary>
        private void chkLocation_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FireCheckBoxChecked(sender, e);
        }
        #endregion



        public void ReEvaluateLocations(List<List<Location>> LocationLists)
        {
            DeselectAllCheckBoxes();    // We clear everything first
            ProtectedLocations.Clear();
            foreach (var LocationList in LocationLists)
            {
                foreach (var Location in LocationList)
                {
                    var cb = LocationCheckBox(Location);
                    // A location with no visible box is outside the user's view and is held as
                    // protected.
                    if (cb == null)
                    {
                        if (!ProtectedLocations.Contains(Location))
                            ProtectedLocations.Add(Location);
                    }
                    else if (cb.IsChecked != true)
                    {
                        cb.IsChecked = true;
                        cb.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                    }
                }
            }

            // A protected location under another protected one is covered by its ancestor, so only
            // the highest are kept. ToList lets the list be changed during the loop.
            foreach (var pl in ProtectedLocations.ToList())
                if (AreAnyAncestorsInProtectedList(pl))
                    ProtectedLocations.Remove(pl);

            // Only root items are checked here, so this forces a whole visible root on when it
            // sits under a protected location.
            foreach (var cb in Items.Cast<Location>())
                if (AreAnyAncestorsInProtectedList(cb))
                {
                    var Chk = LocationCheckBox(cb);
                    if (Chk != null)
                        if (Chk.IsChecked != true)
                        {
                            Chk.IsChecked = true;
                            Chk.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                        }
                }

            // DontStore discards protected locations so they are not written back.
            // DontAffectPrevious keeps them and freezes roots under them. Merge keeps them with no
            // locking.
            if (ProtectedLocationTreatment == FoxGeneric.UI.UserControls.ProtectedLocationTreatment.DontStore)
                ProtectedLocations.Clear();
            else if (ProtectedLocationTreatment == FoxGeneric.UI.UserControls.ProtectedLocationTreatment.DontAffectPrevious)
                foreach (var cb in Items.Cast<Location>())
                    if (AreAnyAncestorsInProtectedList(cb))
                        DisableAllDescendants(cb);


            ReassessTrueTopLevelLocations();
        }

        public void ReEvaluateLocations(List<Location> LocationList)
        {
            ReEvaluateLocations(new List<List<Location>> { LocationList });
        }

        #region Cascading Capability
        /// <summary>
        /// When selecting an item it's descendants should automatically be checked, and when selecting one
        /// where all of its children are unselected it should automatically unselect all of its ascendants
        /// This method sets all ancestors of the checked box to the indeterminate state
        /// </summary>
        /// <param name="Location"></param>
        private void NullAncestors(Location Location)
        {
            Location Parent = GetParentLocation(Location);
            if (Parent == null)
                return;

            CheckBox ParentCheckBox = LocationCheckBox(Parent);
            if (ParentCheckBox == null)
                return;

            // The walk stops at the first ancestor with no visible box, so higher boxes keep their
            // state.
            ParentCheckBox.IsChecked = null;
            NullAncestors(Parent);
        }

        /// <summary>
        /// Sets all checkboxex to whatevet state is passed in (bool though we can't assign a nullable bool in a lambda so we use nullable bool
        /// to avoid compile errors)
        /// </summary>
        /// <param name="Location">The parent Location to start with</param>
        /// <param name="State">The state to set the descendents too</param>
        private void SetAllDescendants(Location Location, bool? State)
        {
            // Unlike SetAllDescendants, this leaves the starting box itself alone.
            foreach (var cb in ChildCheckBoxes(Location))
            {
                cb.IsChecked = State;
                SetAllDescendants((Location)cb.DataContext, State);
            }
        }

        /// <summary>
        /// Carries out the second of the affects describer in the NullAncestors method, it's basicaly the same but upside
        /// down by running up the genelogical tree until it either hits the top or runs into a null parent
        /// This method only carries on up the tree as long as all of the children are false
        /// </summary>
        /// <param name="Location"></param>
        private void UpdateAncestorsBasedOnChildren(Location Location)
        {
            bool AllAreFalse = true;

            var Parent = GetParentLocation(Location);
            if (Parent == null)
                return;

            // Any checked or indeterminate sibling keeps the parent indeterminate.
            foreach (var ChildCheckBox in ChildCheckBoxes(Parent))
                if (ChildCheckBox.IsChecked != false)
                {
                    AllAreFalse = false;
                    break;
                }

            var pcb = LocationCheckBox(Parent);
            if (pcb == null)
                return;

            if (AllAreFalse)
            {
                pcb.IsChecked = false;
                UpdateAncestorsBasedOnChildren(Parent);
            }
            else
            {
                // Both branches keep climbing, so one partly selected level makes every higher
                // level indeterminate.
                pcb.IsChecked = null;  // All Ancestors are surely supposed to be null if there are 'some' branches selected
                UpdateAncestorsBasedOnChildren(Parent);
            }
        }
        #endregion

        /// <summary>
        /// As some visible parents may not actually be in the data context (entity collection) and as such we could end up
        /// with for example 2000 students in the entity collection and lots of others in non-visible parents, because the
        /// teachers group has been selected, you suddenly need to remove the teachers group from the data context too.  This
        /// method recalcultes what can be added and removes anything that no-longer is actually in the data set but the code
        /// has added because a parent has been selected
        /// </summary>
        private void ReassessTrueTopLevelLocations()
        {
            // A checked box whose parent is not fully checked (unchecked, indeterminate or not
            // shown) counts as top-level. For example, checking a building with three groups gives
            // four selected locations but one top-level location.
            var SelectedLocations = AllCheckBoxes.Where(c => c.IsChecked == true).Select(c => (Location)c.DataContext);
            TrueTopLevelLocations = new List<Location>();
            AllSelectedLocations = new List<Location>();
            foreach (var Location in SelectedLocations)
            {
                AllSelectedLocations.Add(Location);
                var Parent = GetParentLocation(Location);
                if (Parent == null)
                    TrueTopLevelLocations.Add(Location);
                else
                {
                    var cb = LocationCheckBox(Parent);
                    if ((cb == null) || (cb.IsChecked != true))
                        TrueTopLevelLocations.Add(Location);
                }
            }

            // The bound collection is cleared and rebuilt on every recalculation, so anything put
            // into it outside this control is lost at the next click.
            if (DataContext is EntityCollection<Location>)
            {
                var DataType = (EntityCollection<Location>)DataContext;
                if (DataType != null)
                {
                    DataType.Clear();
                    if (ProtectedLocations.Count == 0 || ProtectedLocationTreatment == FoxGeneric.UI.UserControls.ProtectedLocationTreatment.Merge)
                    {
                        foreach (var ec in TrueTopLevelLocations)
                            DataType.Add(ec);
                    }
                    foreach (var ec in ProtectedLocations)
                        DataType.Add(ec);
                }
            }
            if (DataContext is List<Location>)
            {
                var DataType = (List<Location>)DataContext;
                if (DataType != null)
                {
                    DataType.Clear();
                    if (ProtectedLocations.Count == 0 || ProtectedLocationTreatment == FoxGeneric.UI.UserControls.ProtectedLocationTreatment.Merge)
                    {
                        // Outside Merge, when any protected location is held, the user's own
                        // top-level picks are dropped from the bound collection and only the
                        // protected ones are written back.
                        foreach (var ec in TrueTopLevelLocations)
                            DataType.Add(ec);
                    }
                    foreach (var ec in ProtectedLocations)
                        DataType.Add(ec);
                }
            }

            FireRecalculationFinished();
        }
    }
}
