/*
 * A TreeView that shows the enabled locations the logged-in user may reach, reading them through
 * an ObjectContext supplied by a dependency property, and lets callers select a location by object
 * or by id. On Loaded, if no ItemsSource was given, it loads the locations, filters them by user,
 * and roots the tree at those whose parent is not in the user's list. Selection walks the
 * generated TreeViewItem containers, expanding nodes along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Fox.ORM;
using FoxGeneric.Classes;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Interaction logic for uctLocation.xaml
    /// </summary>
    public partial class uctLocation : TreeView
    {
        #region Variables
        /// <summary>
        /// Object Context
        /// </summary>
        public static DependencyProperty ObjectContextProperty = DependencyProperty.Register("ObjectContext", typeof(BriroTo), typeof(uctLocation), new PropertyMetadata(null));
        /// <summary>
        /// Must be set before the tree loads; TreeView_Loaded queries it, and any exception there
        /// is swallowed, leaving the tree without items.
        /// </summary>
        public BriroTo ObjectContext
        {
            get { return (BriroTo)GetValue(ObjectContextProperty); }
            set { SetValue(ObjectContextProperty, value); }
        }
        
        
        /// <summary>
        /// Holds every location the user may see, nested ones included; SelectedLocationId looks
        /// ids up here.
        /// </summary>
        List<Location> _locations = new List<Location>();
        List<Location> ProtectedLocations = new List<Location>();
        /// <summary>
        /// Logged In User
        /// </summary>
        User LoggedInUser;

        /// <summary>
        /// Selected Location
        /// </summary>
        public Location SelectedLocation
        {
            get
            {
                // SelectedItem is cast directly, so the tree's items must be Location objects.
                return (Location)this.SelectedItem;
            }
            set
            {
                SelectLocation(this, value);
            }
        }

        public int SelectedLocationId
        {
            set
            {
                try
                {
                    // Any exception in this lookup or in the selection below is swallowed, so an
                    // id that cannot be selected changes nothing.
                    var location = _locations.FirstOrDefault(l => l.LocationId == value);
                    DependencyObject myDepObj = this.ItemContainerGenerator.ContainerFromItem(location);
                    if (myDepObj == null && location != null)
                    {
                        // Nested items have no container at the root level, so search the levels below.
                        SelectLocation(this, location);
                        return;
                    }

                    // For a root-level container, TreeViewItem's non-public Select(bool) method is
                    // called through reflection.
                    MethodInfo selectMethod = typeof(TreeViewItem).GetMethod("Select", BindingFlags.NonPublic | BindingFlags.Instance);
                    selectMethod.Invoke(myDepObj, new object[] { true });
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Constructors
        public uctLocation()
        {
            InitializeComponent();
            IsEnabled = false;
        }
        #endregion

        #region Private Methods
        private void TreeView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A caller-supplied ItemsSource skips loading entirely, and once ItemsSource is
                // set, a later Loaded does not reload.
                if (ItemsSource == null)
                {
                    var Locations = Location.All(ObjectContext).Where(l => l.IsEnabled).ToList();
                    LoggedInUser = SessionVariables.GetLoggedInUser(ObjectContext);

                    _locations = LoggedInUser.GetUserLocations(ObjectContext, Locations, default(LocationTypes), HierarchicalDirection.Down);
                    Location.ConfigureCahcedLocations(Locations);

                    // Roots are locations whose Parent is not itself in the list, sorted by
                    // Description. For example, if the user may see a site and its rooms, only the
                    // site becomes a root.
                    this.ItemsSource = _locations.Where(l => !_locations.Contains(l.Parent)).OrderBy(l => l.Description);
                    this.Items.Refresh();
                    this.UpdateLayout();
                }
            }
            catch { }
        }

        /// <summary>
        /// Expects Items to hold TreeViewItem objects whose headers are Locations. It selects the
        /// first match depth-first and expands each ancestor as the recursion returns.
        /// </summary>
        private TreeViewItem SelectTreeViewItem(ItemCollection Collection, Location Value)
        {
            if (Collection == null)
                return null;

            foreach (TreeViewItem item in Collection)
            {
                if (item.Header.Equals(Value))
                {
                    item.IsSelected = true;
                    return item;
                }
                else
                {
                    if (item.Items != null)
                    {
                        var found = SelectTreeViewItem(item.Items, Value);
                        if (found != null)
                        {
                            item.IsExpanded = true;
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        private void SelectLocation(ItemsControl ParentContainer, Location LocationToSelect)
        {
            // Depth-first over realized containers; items without a generated container are
            // skipped.
            foreach (Object item in ParentContainer.Items)
            {
                TreeViewItem currentContainer = ParentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (currentContainer != null)
                {
                    // Reference equality: the exact Location instance shown in the tree must be
                    // passed.
                    if (item == LocationToSelect)
                    {
                        currentContainer.IsSelected = true;
                        // break ends only this level; the calling levels keep iterating and
                        // expanding their remaining siblings.
                        break;
                    }
                    else
                    {
                        if (currentContainer.Items.Count > 0)
                        {
                            SelectLocation(currentContainer, LocationToSelect);
                        }
                        bool isExpanded = currentContainer.IsExpanded;
                        // Every non-matching container visited is expanded, whether or not it
                        // holds the target, which lets WPF generate containers for its children.
                        currentContainer.IsExpanded = true;
                    }
                }
            }               
        }
        #endregion
    }
}
