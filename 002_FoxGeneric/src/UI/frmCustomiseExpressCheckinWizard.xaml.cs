/*
 * Lets the user choose which fields the express check-in form shows, previewing each chosen field
 * as they tick its checkbox. The constructor hides the reserved items, documents, jobs and permits
 * checkboxes according to the logged-in user's permissions. It then wires the built-in checkboxes
 * and builds a checkbox, label and textbox for each writable custom field type. Saved field names
 * are then replayed, so the Checked handlers reveal the matching preview controls. A checkbox Tag
 * string is the shared key: it matches a Grid Tag in stkControlLayout or a label/textbox Tag in
 * grdCustom, and it is the value stored in SettingsManager.ExpressCheckinVisibleFields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fox.ORM;
using FoxGeneric.Classes;
using FoxMessage;

namespace FoxGeneric.UI
{
    /// <summary>
    /// Interaction logic for frmCustomiseExpressCheckinWizard.xaml
    /// </summary>
    public partial class frmCustomiseExpressCheckinWizard : Window
    {
        public frmCustomiseExpressCheckinWizard(Window Owner)
        {
            InitializeComponent();
            // Make this window owned by the specified window
            this.Owner = Owner;

            // The context is used only to read the user's visibility permissions and is disposed
            // before any handlers run.
            using (BriroTo Context = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                User User = SessionVariables.GetLoggedInUser(Context, false, true);

                // HasVisibility yields a Visibility value that is assigned straight to each
                // checkbox, so a hidden box can still be checked from saved settings.
                chkIssuableItems.Visibility = User.HasVisibility(ConfigurationTypes.EditOtherUsersVisit, "Reserved Items", Context);
                chkDocuments.Visibility = User.HasVisibility(ConfigurationTypes.EditOtherUsersVisit, "Documents", Context);
                chkJobs.Visibility = User.HasVisibility(ConfigurationTypes.EditOtherUsersVisit, "Jobs", Context);
                chkPermits.Visibility = User.HasVisibility(ConfigurationTypes.EditOtherUsersVisit, "Permits", Context);
            }

            // Handlers must be attached and custom checkboxes created before settings are applied,
            // because applying them only sets IsChecked and relies on the Checked event to show
            // controls.
            WireUpFieldSelectionCheckBoxes();
            CustomFields();

            // Have to load the saved values after the user has been mucked around with above so that
            // new fields are visible according to their saved preferences.
            SetFieldVisibilitiesFromSettings();
        }

        #region DragWindow
        private void grdHeader_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        #region Close

        /// <summary>
        /// Same confirmation as Cancel; answering No keeps the window open with settings untouched.
        /// </summary>
        private void imgClose_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //Prompt the user to confirm that they want to exit the wizard
            if (MessageDialog.Show(this, "Are you sure you wish to discard this Setup and close the wizard?", "Discard Setup?", DialogMode.YesNo, DialogIcon.Question) == DialogResultState.Yes)
                Close();
        }

        #endregion

        #region Custom Fields

        private void CustomFields()
        {
            using (BriroTo Context = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                User User = SessionVariables.GetLoggedInUser(Context, false, true);

                //Create a list of locations the user has access to
                var UserLocationIds =
                    Location.FullLocationListFromTopLevel(Location.All(Context), User.UserLocations)
                        .Select(l => l.LocationId);

                // Only Visitor, Host, Vehicle, HealthQuestion and Appointment field types the user
                // can write at their accessible locations are offered.
                var CustomFieldTypesForDisplay =
                    CustomFieldType.GetReleventCustomFieldTypes(UserLocationIds,
                        new[]
                        {
                            (int) CustomFieldTypes.Visitor,
                            (int) CustomFieldTypes.Host,
                            (int) CustomFieldTypes.Vehicle,
                            (int) CustomFieldTypes.HealthQuestion,
                            (int) CustomFieldTypes.Appointment
                        }, CustomFieldFieldAccess.Write, Context).ToList();

                // One counter indexes rows in both grids, so checkbox row i in grdCustomCheckBox
                // lines up with label and textbox row i in grdCustom.
                int i = 0;
                foreach (CustomFieldType CustomField in CustomFieldTypesForDisplay)
                {
                    grdCustomCheckBox.RowDefinitions.Add(new RowDefinition());

                    // The tag takes the form "CustomField|<id>", so id 7 gives "CustomField|7".
                    // The label and textbox get the identical tag, which is how the handlers find
                    // them by exact string comparison.
                    var chkCustomFieldToShow = new CheckBox()
                    {
                        Content = CustomField.DataCaption, Tag = $"CustomField|{CustomField.CustomFieldTypeId}"
                    };
                    chkCustomFieldToShow.Checked += FieldVisibilityCheckBox_Checked;
                    chkCustomFieldToShow.Unchecked += FieldVisibilityCheckBox_Unchecked;
                    Grid.SetRow(chkCustomFieldToShow, i);
                    grdCustomCheckBox.Children.Add(chkCustomFieldToShow);
                    // The checkbox grid is made visible only when at least one custom field
                    // exists; with none, it keeps its XAML setting.
                    grdCustomCheckBox.Visibility = Visibility.Visible;

                    grdCustom.RowDefinitions.Add(new RowDefinition());

                    // Preview controls start collapsed and appear only when their checkbox is
                    // checked.
                    Label lblCustomFieldToShow = new Label()
                    {
                        Content = CustomField.DataCaption,
                        Visibility = Visibility.Collapsed,
                        Padding = new Thickness(10, 10, 0, 0),
                        Tag = $"CustomField|{CustomField.CustomFieldTypeId}"
                    };

                    Grid.SetRow(lblCustomFieldToShow, i);

                    TextBox txtCustomFieldToShow = new TextBox()
                    {
                        Height = 25,
                        Visibility = Visibility.Collapsed,
                        BorderThickness = new Thickness(1),
                        Tag = $"CustomField|{CustomField.CustomFieldTypeId}"
                    };

                    // The textbox sits in column 1 beside its label, which stays in the default
                    // column 0.
                    Grid.SetColumn(txtCustomFieldToShow, 1);
                    Grid.SetRow(txtCustomFieldToShow, i);

                    grdCustom.Children.Add(lblCustomFieldToShow);
                    grdCustom.Children.Add(txtCustomFieldToShow);
                    i++;
                }
            }
        }
        #endregion

        #region Form Field Visibility


        private void SetFieldVisibilitiesFromSettings()
        {
            // First hide everything
            foreach (Grid ctrl in stkControlLayout.Children.OfType<Grid>().Where(g => g.Tag.ToString() != "None"))
            {
                // Every layout grid is collapsed except those tagged "None", which always keep
                // their visibility.
                ctrl.Visibility = Visibility.Collapsed;
            }

            // Show what should be visible based on the settings for the wizard.
            foreach (string fName in SettingsManager.ExpressCheckinVisibleFields)
            {
                // Built-in checkboxes are searched first, then custom ones. A saved name with no
                // matching checkbox, such as a custom field the user no longer has write access
                // to, is ignored.
                var chkbox = stkFieldCheckboxes.Children.OfType<CheckBox>().Where(c => c.Tag.ToString().Equals(fName)).FirstOrDefault() ??
                             grdCustomCheckBox.Children.OfType<CheckBox>().Where(c => c.Tag.ToString().Equals
                             (fName))
                                  .FirstOrDefault();
                if (chkbox != null)
                {
                    // Setting IsChecked raises the Checked handler, which does the actual showing
                    // of the matching control.
                    chkbox.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Only the built-in checkboxes are wired here; CustomFields attaches the same handlers to
        /// the ones it creates.
        /// </summary>
        private void WireUpFieldSelectionCheckBoxes()
        {
            foreach (CheckBox chk in stkFieldCheckboxes.Children.OfType<CheckBox>())
            {
                chk.Checked += FieldVisibilityCheckBox_Checked;
                chk.Unchecked += FieldVisibilityCheckBox_Unchecked;
            }
        }

        /// <summary>
        /// Dispatches on the checkbox Tag. "InstructionMessages" first collapses
        /// grdInstructionMessage and then still reaches the final branch, which shows the grid with
        /// that tag. "CustomField…" tags show the grdCustom label and textbox, "Notes" shows an
        /// image, and any other tag shows the stkControlLayout grid with the same tag.
        /// </summary>
        private void FieldVisibilityCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox) sender).Tag.ToString().Equals("InstructionMessages"))
                grdInstructionMessage.Visibility = Visibility.Collapsed;

            if (((CheckBox)sender).Tag.ToString().StartsWith("CustomField"))
            {
                var lblCustomFieldHeader =
                    grdCustom.Children.OfType<Label>()
                        .Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString())
                        .FirstOrDefault();

                if (lblCustomFieldHeader != null)
                    lblCustomFieldHeader.Visibility = Visibility.Visible;

                var txtCustominput =
                    grdCustom.Children.OfType<TextBox>()
                        .Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString())
                        .FirstOrDefault();

                if (txtCustominput != null)
                    txtCustominput.Visibility = Visibility.Visible;
            }
            else if (((CheckBox) sender).Tag.ToString().Equals("Notes"))
            {
                // Notes is previewed by an image rather than a layout grid.
                imgNotes.Visibility = Visibility.Visible;
            }

            else
            {
                // A tag with no matching grid changes nothing.
                var grdControl =
                    stkControlLayout.Children.OfType<Grid>()
                        .Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString())
                        .FirstOrDefault();

                if (grdControl != null)
                    grdControl.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Mirrors the Checked handler, collapsing the same controls it would show.
        /// </summary>
        private void FieldVisibilityCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (((CheckBox) sender).Tag.ToString().Equals("InstructionMessages"))
                grdInstructionMessage.Visibility = Visibility.Collapsed;

            if (((CheckBox)sender).Tag.ToString().StartsWith("CustomField"))
            {
                var lblCustomFieldHeader =
                    grdCustom.Children.OfType<Label>().Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString()).FirstOrDefault();

                if (lblCustomFieldHeader != null)
                    lblCustomFieldHeader.Visibility = Visibility.Collapsed;

                var txtCustominput =
                    grdCustom.Children.OfType<TextBox>()
                        .Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString())
                        .FirstOrDefault();

                if (txtCustominput != null)
                    txtCustominput.Visibility = Visibility.Collapsed;
            }
            else if (((CheckBox) sender).Tag.ToString().Equals("Notes"))
            {
                imgNotes.Visibility = Visibility.Collapsed;
            }
            else
            {
                var grdControl =
                    stkControlLayout.Children.OfType<Grid>().Where(g => g.Tag.ToString() == ((CheckBox) sender).Tag.ToString())
                        .FirstOrDefault();

                if (grdControl != null)
                    grdControl.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        /// <summary>
        /// Finish saves without asking for confirmation, unlike Cancel and the close icon.
        /// </summary>
        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            SaveVisibleFields();
        }

        /// <summary>
        /// The saved list holds built-in checked tags first, then custom field tags, each in visual
        /// order. That same order is replayed on the next open.
        /// </summary>
        private void SaveVisibleFields()
        {
            // Clear out the existing Fields, will set back to what it currently is.
            SettingsManager.ExpressCheckinVisibleFields.Clear();
            // A fresh collection is built and assigned back, so the setting ends up holding
            // exactly the currently checked tags.
            var fieldNames = new System.Collections.Specialized.StringCollection();
            foreach (var chkbox in
                stkFieldCheckboxes.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => c))
            {
                // Record the items that are checked
                fieldNames.Add(chkbox.Tag.ToString());

            }
            // Include the checked custom field items
            foreach (var chkbox in
                grdCustomCheckBox.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => c))
            {
                // Record the items that are checked
                fieldNames.Add(chkbox.Tag.ToString());

            }
            // Save the List back to the Settings    
            SettingsManager.ExpressCheckinVisibleFields = fieldNames;
            // The window closes only after the new list has been assigned to the setting.
            Close();
        }

        /// <summary>
        /// The confirmation guards against losing the current choices; only Yes closes the window,
        /// and nothing is saved.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            //Prompt the user to confirm that they want to exit the wizard
            if (MessageDialog.Show(this, "Are you sure you wish to discard this Setup and close the wizard?", "Discard Setup?", DialogMode.YesNo, DialogIcon.Question) == DialogResultState.Yes)
                Close();
        }
    }
}
