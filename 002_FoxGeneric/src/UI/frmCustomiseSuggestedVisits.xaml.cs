/*
 * Lets the user choose which fields are shown for suggested visits. Saved choices are kept in
 * SettingsManager.SuggestedVisitorVisibleFields as checkbox Tag strings. The constructor first
 * adds checkboxes for custom field types read from the database into two grids. It then ticks
 * every checkbox, static or added, whose Tag matches a saved entry. Finish gathers the Tags of all
 * ticked boxes into a new StringCollection, stores it, sets the duplicate-name session flag and
 * closes the window. Cancel and the close icon ask for confirmation and close without writing
 * anything.
 */
namespace FoxGeneric.UI
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Fox.ORM;

    using FoxGeneric.Classes;

    using FoxMessage;

    /// <summary>
    /// Interaction logic for frmCustomiseSuggestedVisits.xaml
    /// </summary>
    public partial class frmCustomiseSuggestedVisits : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="frmCustomiseSuggestedVisits"/> class.
        /// </summary>
        /// <param name="Owner">
        /// The owner.
        /// </param>
        public frmCustomiseSuggestedVisits(Window Owner)
        {
            this.InitializeComponent();

            this.Owner = Owner;

            // CustomFields must run before the loop below, because saved "CustomField|id" entries
            // can only be ticked once their checkboxes exist in the two grids.
            this.CustomFields();

            foreach (var listItem in SettingsManager.SuggestedVisitorVisibleFields)
            {
                // The static panel is searched first, then the user grid, then the visit grid, and
                // ?? stops at the first match. Every checkbox in these panels needs a Tag, since
                // ToString is called on it. For example, a saved entry "CustomField|12" matches
                // the box that CustomFields created with Tag "CustomField|12".
                var checkBox = this.stkFieldCheckboxes.Children.OfType<CheckBox>()
                                   .Where(c => c.Tag.ToString().Equals(listItem)).FirstOrDefault()
                               ?? this.grdCustomCheckBoxUser.Children.OfType<CheckBox>()
                                   .Where(c => c.Tag.ToString().Equals(listItem)).FirstOrDefault()
                               ?? this.grdCustomCheckBoxVisit.Children.OfType<CheckBox>()
                                   .Where(c => c.Tag.ToString().Equals(listItem)).FirstOrDefault();

                // A saved entry with no matching checkbox is ignored, such as a custom field no
                // longer returned for the user's locations.
                if (checkBox != null)
                {
                    checkBox.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// The grd header_ mouse left button down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void grdHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// The img close_ mouse left button up.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void imgClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a Yes answer closes the window, and no settings are written on this path.
            if (MessageDialog.Show(
                    this,
                    "Are you sure you wish to discard this Setup and close the wizard?",
                    "Discard Setup?",
                    DialogMode.YesNo) == DialogResultState.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Adds one checkbox per custom field type and runs two queries: User, GuestManagementGDPR
        /// and Generic categories go into grdCustomCheckBoxUser, and Visit and Email categories go
        /// into grdCustomCheckBoxVisit. The "CustomField|" + id Tag is the exact string that
        /// SaveVisibleFields stores and the constructor matches.
        /// </summary>
        private void CustomFields()
        {
            using (var dbContext = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                var loggedInUser = SessionVariables.GetLoggedInUser(dbContext, false);
                // The user's locations are expanded from their top level into a full list and
                // reduced to ids. The Select is lazy, so it is enumerated by each
                // GetReleventCustomFieldTypes call while dbContext is still open.
                var userLocations = Location.FullLocationListFromTopLevel(Location.All(dbContext), loggedInUser.UserLocations)
                    .Select(l => l.LocationId);

                var ListOfCustomFieldTypes = CustomFieldType.GetReleventCustomFieldTypes(
                    userLocations,
                    new List<int>() { (int)CustomFieldCategories.User, (int)CustomFieldCategories.GuestManagementGDPR, (int)CustomFieldCategories.Generic },
                    CustomFieldFieldAccess.Visitors,
                    dbContext).ToList();

                var rowIndex = 0;
                foreach (var customField in ListOfCustomFieldTypes)
                {
                    // Each field adds its own row, so a checkbox's row matches its position in the
                    // list; the third field goes into row 2.
                    this.grdCustomCheckBoxUser.RowDefinitions.Add(new RowDefinition());

                    var cb = new CheckBox() { Content = customField.DataCaption, Tag = "CustomField|" + customField.CustomFieldTypeId.ToString() };

                    Grid.SetRow(cb, rowIndex);
                    this.grdCustomCheckBoxUser.Children.Add(cb);
                    // The grid is made visible only when at least one field is added; with an
                    // empty list its visibility stays as the XAML sets it.
                    this.grdCustomCheckBoxUser.Visibility = Visibility.Visible;

                    rowIndex = rowIndex + 1;
                }

                ListOfCustomFieldTypes = CustomFieldType.GetReleventCustomFieldTypes(
                    userLocations,
                    new List<int>() { (int)CustomFieldCategories.Visit, (int)CustomFieldCategories.Email },
                    CustomFieldFieldAccess.Visitors,
                    dbContext).ToList();

                // The visit grid numbers its rows from 0 independently of the user grid.
                rowIndex = 0;
                foreach (var customField in ListOfCustomFieldTypes)
                {
                    this.grdCustomCheckBoxVisit.RowDefinitions.Add(new RowDefinition());

                    var cb = new CheckBox() { Content = customField.DataCaption, Tag = "CustomField|" + customField.CustomFieldTypeId.ToString() };

                    Grid.SetRow(cb, rowIndex);
                    this.grdCustomCheckBoxVisit.Children.Add(cb);
                    this.grdCustomCheckBoxVisit.Visibility = Visibility.Visible;

                    rowIndex = rowIndex + 1;
                }
            }
        }

        /// <summary>
        /// The btn finish_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            this.SaveVisibleFields();
        }

        /// <summary>
        /// The save visible fields.
        /// </summary>
        private void SaveVisibleFields()
        {
            // The stored collection is emptied and then replaced outright below, so boxes left
            // unticked drop out of the setting.
            SettingsManager.SuggestedVisitorVisibleFields.Clear();

            var VisibleFieldsList = new StringCollection();

            // Entries are collected in order: static fields, then user custom fields, then visit
            // custom fields. Only IsChecked == true counts, so a null (indeterminate) box is
            // treated as unticked.
            foreach (var cb in this.stkFieldCheckboxes.Children.OfType<CheckBox>()
                                   .Where(c => c.IsChecked == true))
            {
                VisibleFieldsList.Add(cb.Tag.ToString());
            }

            foreach (var cb in this.grdCustomCheckBoxUser.Children.OfType<CheckBox>()
                                   .Where(c => c.IsChecked == true))
            {
                VisibleFieldsList.Add(cb.Tag.ToString());
            }

            foreach (var cb in this.grdCustomCheckBoxVisit.Children.OfType<CheckBox>()
                                   .Where(c => c.IsChecked == true))
            {
                VisibleFieldsList.Add(cb.Tag.ToString());
            }

            SettingsManager.SuggestedVisitorVisibleFields = VisibleFieldsList;

            // The flag is true only if a checkbox tagged exactly "DuplicateName" was ticked.
            SessionVariables.SuggestedVisitDuplicateNames = VisibleFieldsList.Contains("DuplicateName");
            
            this.Close();
        }

        /// <summary>
        /// The btn cancel_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // This is the same confirmation as the close icon: Yes closes without saving.
            if (MessageDialog.Show(
                    this,
                    "Are you sure you wish to discard this Setup\nand close the wizard?",
                    "Discard Setup?",
                    DialogMode.YesNo) == DialogResultState.Yes)
            {
                this.Close();
            }
        }
    }
}
