/*
 * A WPF wizard for editing the export-file settings for either checkout or check-in events. The
 * constructor sets the captions for the chosen mode, builds the catalogue of selectable fields
 * (fixed columns plus custom field types read from the database), and loads the saved settings
 * into an ExportFile, which becomes the DataContext. A single btn_Click handler serves the
 * buttons: it switches between the main page (tab 0) and the filename page (tab 1), saves or loads
 * the whole ExportFile as XML, and on Finish writes everything back to SettingsManager. Selected
 * fields are stored as strings prefixed '1' for a database column or '2' for literal text.
 */
using FoxGeneric.Classes;
using FoxMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace FoxGeneric.UI
{
    /// <summary>
    /// Interaction logic for frmExportFile.xaml
    /// </summary>
    public partial class frmExportFile : System.Windows.Window
    {
        /// <summary>
        /// Chooses which SettingsManager group (Checkout or CheckIn) is read and written, and
        /// whether the check-in-only date fields are offered; it must be set before PopulateFields
        /// runs.
        /// </summary>
        bool _checkout = false;

        /// <summary>
        /// The binding source for the window; importing settings replaces this instance, so the
        /// DataContext has to be reassigned whenever it changes.
        /// </summary>
        ExportFile _exportFile = new ExportFile();

        public frmExportFile(Window Owner, bool Checkout = false)
        {
            InitializeComponent();
            this.Owner = Owner;

            _checkout = Checkout;

            // Collapsing every TabItem hides the tab headers, so the user can change pages only
            // through the buttons that set tcPages.SelectedIndex.
            foreach (TabItem ti in tcPages.Items)
                ti.Visibility = Visibility.Collapsed;

            if (Checkout)
            {
                txtHeaderTitle.Text = "Export Checkout File";
                chkOnce.Content = "First Checkout Only";
            }
            else
            {
                txtHeaderTitle.Text = "Export Check-in File";
                chkOnce.Content = "First Check-in Only";
            }

            // Both calls read _checkout, assigned above; PopulateFields fills FieldList and
            // PopulateDetails fills Fields, so the two lists do not interfere.
            PopulateFields();
            PopulateDetails();
            
            // ExportFile has plain auto-properties with no change notification, so the DataContext
            // is assigned last, after both lists and all values are filled, for the bindings to
            // pick them up.
            this.DataContext = _exportFile;
        }

        /// <summary>
        /// Lets the user move the window by dragging the header grid; DragMove needs the left
        /// button held down, which this event guarantees.
        /// </summary>
        private void grdHeader_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Closing from the icon asks for confirmation first and saves nothing to SettingsManager.
        /// </summary>
        private void imgClose_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (MessageDialog.Show(this, "Are you sure you wish to discard this Setup and close the wizard?", "Discard Setup?", DialogMode.Ok_Cancel, DialogIcon.Information, SoundTypes.None) == DialogResultState.OK)
                Close();
        }

        /// <summary>
        /// Copies the saved settings for the current mode into _exportFile and decodes each stored
        /// field string by its first character: "1User.FirstName" becomes a column field with empty
        /// Text, "2;" becomes literal text ";", and any other prefix is skipped.
        /// </summary>
        private void PopulateDetails()
        {
            if (_checkout)
            {
                _exportFile.FileType = SettingsManager.CheckoutFileFormatFileType;
                _exportFile.Append = SettingsManager.CheckoutFileFormatAppend;
                _exportFile.Overwrite = SettingsManager.CheckoutFileFormatOverwrite;
                _exportFile.DelimiterField = SettingsManager.CheckoutFileFormatFieldDelimiter;
                _exportFile.DelimiterTermination = SettingsManager.CheckoutFileFormatFieldTermination;
                _exportFile.Filename = SettingsManager.CheckoutFilename;
                _exportFile.Once = SettingsManager.CheckoutOnce;
                _exportFile.IncludeHeader = SettingsManager.CheckoutFileFormatIncludeHeader;

                // Clearing first means a second call replaces the rows instead of appending
                // duplicates; a null stored collection leaves Fields empty.
                _exportFile.Fields.Clear();
                if (SettingsManager.CheckoutFields != null)
                    foreach (string f in SettingsManager.CheckoutFields)
                    {
                        if (f[0] == '1')
                            _exportFile.Fields.Add(new Field() { DatabaseColumn = f.Substring(1), Text = System.String.Empty });
                        else if (f[0] == '2')
                            _exportFile.Fields.Add(new Field() { Text = f.Substring(1) });
                    }
            }
            else
            {
                _exportFile.FileType = SettingsManager.CheckInFileFormatFileType;
                _exportFile.Append = SettingsManager.CheckInFileFormatAppend;
                _exportFile.Overwrite = SettingsManager.CheckInFileFormatOverwrite;
                _exportFile.DelimiterField = SettingsManager.CheckInFileFormatFieldDelimiter;
                _exportFile.DelimiterTermination = SettingsManager.CheckInFileFormatFieldTermination;
                _exportFile.Filename = SettingsManager.CheckInFilename;
                _exportFile.Once = SettingsManager.CheckInOnce;
                _exportFile.IncludeHeader = SettingsManager.CheckInFileFormatIncludeHeader;

                _exportFile.Fields.Clear();
                if (SettingsManager.CheckInFields != null)
                    foreach (string f in SettingsManager.CheckInFields)
                    {
                        if (f[0] == '1')
                            _exportFile.Fields.Add(new Field() { DatabaseColumn = f.Substring(1), Text = System.String.Empty });
                        else if (f[0] == '2')
                            _exportFile.Fields.Add(new Field() { Text = f.Substring(1) });
                    }
            }
        }

        /// <summary>
        /// Builds FieldList, the catalogue of fields the user can pick from, pairing each column
        /// name with its display caption. Custom field types come from the database for the
        /// logged-in user's locations.
        /// </summary>
        private void PopulateFields()
        {
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "Visit.VisitId", Text = "Visit Id" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "Visit.Description", Text = "Visit Description" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "Visit.VisitTypeString", Text = "Visit Category" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "Visit.MainHostFullName", Text = "Main Host Full Name" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "Visit.LocationString", Text = "Location" });

            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUser.VisitUserId", Text = "Visitor Id" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUser.UserId", Text = "User Id" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "User.FirstName", Text = "First Name" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "User.LastName", Text = "Last Name" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "User.FullName", Text = "Full Name" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUser.IsVIP", Text = "VIP" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUser.IsHost", Text = "Host" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUser.VisitUserTypeString", Text = "Visitor Type" });

            // Expected, end and recurrence date fields are offered only in check-in mode.
            if (!_checkout)
            {
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.ExpectedPaddedDateString", Text = "Expected Date" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.ExpectedTimeString", Text = "Expected Time" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.ExpectedPaddedDateTimeString", Text = "Expected Date and Time" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.EndPaddedDateString", Text = "End Date" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.EndTimeString", Text = "End Time" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.EndPaddedDateTimeString", Text = "End Date and Time" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.RecurrenceDayFrequencyString", Text = "Recurrence Frequency" });
                _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitUserDate.RecurrencePaddedEndString", Text = "Recurrence End Date" });
            }

            // The escaped "\\" gives a single backslash in the caption, so it reads
            // Check-in\Checkout Time.
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitEvent.TimePaddedString", Text = "Check-in\\Checkout Time" });
            _exportFile.FieldList.Add(new Field() { DatabaseColumn = "VisitEvent.TypeName", Text = "Event Type" });

            // The database context uses the session's active connection string and is disposed
            // once the custom field types have been read.
            using (Fox.ORM.BriroTo db = new Fox.ORM.BriroTo(SessionVariables.ActiveConnectionString))
            {
                Fox.ORM.User LoggedInUser = SessionVariables.GetLoggedInUser(db, false);
                // Expands the logged-in user's locations from the top level down and keeps only
                // the LocationId values, so that only custom fields relevant to those locations
                // are listed.
                IEnumerable<int> locationList = Fox.ORM.Location.FullLocationListFromTopLevel(Fox.ORM.Location.All(db), LoggedInUser.UserLocations, Fox.ORM.LocationTypes.Location).Select(l => l.LocationId);

                // Asks for custom field types attached to any of these user, vehicle, visit and
                // visit-date input kinds to which the user has Select access.
                List<Fox.ORM.CustomFieldType> CustomFieldTypes = Fox.ORM.CustomFieldType.GetReleventCustomFieldTypes(locationList, new List<int> { Fox.ORM.CustomFieldInputType.User, Fox.ORM.CustomFieldInputType.Vehicle, Fox.ORM.CustomFieldInputType.Visit, Fox.ORM.CustomFieldInputType.User_Vehicle, Fox.ORM.CustomFieldInputType.Visit_Vehicle, Fox.ORM.CustomFieldInputType.Visit_User, Fox.ORM.CustomFieldInputType.Visit_User_Vehicle, Fox.ORM.CustomFieldInputType.Visit_UserDate, Fox.ORM.CustomFieldInputType.Visit_UserDate_Vehicle }, Fox.ORM.CustomFieldFieldAccess.Select, db).ToList();
                foreach (Fox.ORM.CustomFieldType cft in CustomFieldTypes)
                {
                    // Each custom field is keyed by its type id, e.g. id 7 gives "CustomField.7",
                    // and is captioned with its DataCaption.
                    _exportFile.FieldList.Add(new Field() { DatabaseColumn = "CustomField." + cft.CustomFieldTypeId.ToString(), Text = cft.DataCaption });
                }
            }
        }

        /// <summary>
        /// Shared click handler; each block compares sender with a specific button, so only the
        /// matching block runs.
        /// </summary>
        private void btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Splits the current full path into directory and filename for the filename page, e.g.
            // "C:\Exports\out.csv" gives "C:\Exports" and "out.csv". If Path throws, for example
            // on invalid characters, that box is simply left empty.
            if (sender == btnFilename)
            {
                tbxDirectory.Text = String.Empty;
                tbxFilename.Text = String.Empty;
                if (tbxFile.Text != String.Empty)
                {
                    try { tbxDirectory.Text = System.IO.Path.GetDirectoryName(tbxFile.Text); }
                    catch { }
                    try { tbxFilename.Text = System.IO.Path.GetFileName(tbxFile.Text); }
                    catch { }
                }

                tcPages.SelectedIndex = 1;
            }

            // Import replaces the whole model with the deserialized one, including both Fields and
            // FieldList, so the field catalogue then comes from the file rather than from
            // PopulateFields.
            if (sender == btnImportSettings)
            {
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog()
                {
                    Filter = "XML file (*.xml)|*.xml|Any file (*.*)|*.*",
                    DefaultExt = "xml",
                    Title = "Load Settings"
                };
                if (dialog.ShowDialog() == true)
                {
                    System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(ExportFile));
                    System.IO.StreamReader xr = new System.IO.StreamReader(dialog.FileName);

                    ExportFile imported = null;
                    // XmlSerializer reports malformed or mismatched XML as
                    // InvalidOperationException; in that case a message is shown, imported stays
                    // null and the current settings are kept.
                    try { imported = (ExportFile)x.Deserialize(xr); }
                    catch (InvalidOperationException) { System.Windows.MessageBox.Show(this, "The selected file does not contain valid export settings.", "Load Settings"); }

                    xr.Close();

                    if (imported != null)
                    {
                        _exportFile = imported;
                        // Reassigning the DataContext moves every binding onto the newly imported
                        // object.
                        this.DataContext = _exportFile;
                    }
                }
            }

            // Writes the whole current model, FieldList included, to the chosen file in the shape
            // the import above reads back.
            if (sender == btnExportSettings)
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog()
                {
                    Filter = "XML file (*.xml)|*.xml|Any file (*.*)|*.*",
                    DefaultExt = "xml",
                    Title = "Save Settings"
                };
                if (dialog.ShowDialog() == true)
                {
                    System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(ExportFile));
                    System.IO.StreamWriter xr = new System.IO.StreamWriter(dialog.FileName);

                    x.Serialize(xr, _exportFile);

                    xr.Close();
                }
            }

            // Rebuilds the full path from the two boxes, trimming trailing backslashes first so
            // "C:\Exports\" and "out.csv" give "C:\Exports\out.csv" with no doubled separator.
            if (sender == btnFilenameFinish)
            {
                tcPages.SelectedIndex = 0;
                tbxFile.Text = tbxDirectory.Text.TrimEnd(new char[] { '\\' }) + @"\" + tbxFilename.Text;
                // Stores the path on the model as well, so Finish saves it even without a binding
                // update from tbxFile.
                _exportFile.Filename = tbxFile.Text;
            }

            if (sender == btnFilenameCancel)
            {
                tcPages.SelectedIndex = 0;
            }

            // Writes the model back to the settings group for the current mode and then closes
            // without asking. The field encoding mirrors PopulateDetails: a non-null
            // DatabaseColumn is stored as '1' plus the column and anything else as '2' plus Text.
            // Because '1' entries reload with empty Text, any text on a column field is not kept.
            if (sender == btnFinish)
            {
                if (_checkout)
                {
                    SettingsManager.CheckoutFileFormatFileType = _exportFile.FileType;
                    SettingsManager.CheckoutFileFormatAppend = _exportFile.Append;
                    SettingsManager.CheckoutFileFormatOverwrite = _exportFile.Overwrite;
                    SettingsManager.CheckoutFileFormatFieldDelimiter = _exportFile.DelimiterField;
                    SettingsManager.CheckoutFileFormatFieldTermination = _exportFile.DelimiterTermination;
                    SettingsManager.CheckoutFilename = _exportFile.Filename;
                    SettingsManager.CheckoutOnce = _exportFile.Once;
                    SettingsManager.CheckoutFileFormatIncludeHeader = _exportFile.IncludeHeader;

                    // A new StringCollection replaces the previous list entirely, so removed or
                    // reordered rows are saved exactly as now shown.
                    SettingsManager.CheckoutFields = new System.Collections.Specialized.StringCollection();
                    foreach (Field f in _exportFile.Fields)
                    {
                        if (f.DatabaseColumn != null)
                            SettingsManager.CheckoutFields.Add('1' + f.DatabaseColumn);
                        else
                            SettingsManager.CheckoutFields.Add('2' + f.Text);
                    }
                }
                else
                {
                    SettingsManager.CheckInFileFormatFileType = _exportFile.FileType;
                    SettingsManager.CheckInFileFormatAppend = _exportFile.Append;
                    SettingsManager.CheckInFileFormatOverwrite = _exportFile.Overwrite;
                    SettingsManager.CheckInFileFormatFieldDelimiter = _exportFile.DelimiterField;
                    SettingsManager.CheckInFileFormatFieldTermination = _exportFile.DelimiterTermination;
                    SettingsManager.CheckInFilename = _exportFile.Filename;
                    SettingsManager.CheckInOnce = _exportFile.Once;
                    SettingsManager.CheckInFileFormatIncludeHeader = _exportFile.IncludeHeader;

                    SettingsManager.CheckInFields = new System.Collections.Specialized.StringCollection();
                    foreach (Field f in _exportFile.Fields)
                    {
                        if (f.DatabaseColumn != null)
                            SettingsManager.CheckInFields.Add('1' + f.DatabaseColumn);
                        else
                            SettingsManager.CheckInFields.Add('2' + f.Text);
                    }
                }

                Close();
            }

            // Same confirmation as the close icon; nothing is written to SettingsManager.
            if (sender == btnCancel)
            {
                if (MessageDialog.Show(this, "Are you sure you wish to discard this Setup\nand close the wizard?", "Discard Setup?", DialogMode.Ok_Cancel, DialogIcon.Information, SoundTypes.None) == DialogResultState.OK)
                    Close();
            }

            // Fills only the directory box; nothing reaches the model until btnFilenameFinish
            // recombines the path.
            if (sender == btnDirectory)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Select Directory";
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tbxDirectory.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Adds a literal-text row with a null DatabaseColumn. Fields is a plain List that sends no
        /// change notifications, so the ListView has to be refreshed by hand.
        /// </summary>
        private void btnFieldAdd_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _exportFile.Fields.Add(new Field() { Text = String.Empty });

            lsvFields.Items.Refresh();
        }

        /// <summary>
        /// Each row's remove button has that row's Field as its DataContext. Its position in the
        /// ListView's items is used as the index into Fields, so the view must show Fields in the
        /// same order, with no sorting or filtering.
        /// </summary>
        private void btnFieldRemove_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            object dataContext = ((System.Windows.Controls.Button)sender).DataContext;
            int position = lsvFields.Items.IndexOf(dataContext);

            _exportFile.Fields.RemoveAt(position);

            lsvFields.Items.Refresh();
        }

        /// <summary>
        /// Inserts the chosen item's Tag as a placeholder at the caret in the filename box, e.g.
        /// Tag "Date" with text "out_.csv" and caret 4 gives "out_&lt;Date&gt;.csv" with the caret
        /// moved to 10.
        /// </summary>
        private void cbxFilename_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cbxFilename.SelectedItem != null)
            {
                string tag = String.Format("<{0}>", ((ComboBoxItem)cbxFilename.SelectedItem).Tag);

                int position = tbxFilename.SelectionStart;
                if (position < 0 || position > tbxFilename.Text.Length)
                {
                    tbxFilename.Text = tbxFilename.Text + tag;
                    tbxFilename.SelectionStart = tag.Length;
                }
                else
                {
                    tbxFilename.Text = tbxFilename.Text.Insert(position, tag);
                    tbxFilename.SelectionStart = position + tag.Length;
                }

                // Resetting the selection lets the same tag be chosen again; the SelectionChanged
                // event this raises is ignored by the null check above.
                cbxFilename.SelectedItem = null;
            }
        }
    }

    /// <summary>
    /// One export column: a database field when DatabaseColumn is set, or fixed literal text when
    /// DatabaseColumn is null. In FieldList both are set and Text is the caption.
    /// </summary>
    public class Field
    {
        public string DatabaseColumn { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Model bound to the wizard and also the shape of the settings XML. Fields holds the ordered
    /// output columns and FieldList the catalogue they are picked from.
    /// </summary>
    public class ExportFile
    {
        public string FileType { get; set; }
        public bool Append { get; set; }
        public bool Overwrite { get; set; }
        public bool Once { get; set; }

        public string DelimiterField { get; set; }
        public string DelimiterTermination { get; set; }
        public bool IncludeHeader { get; set; }

        public string Filename { get; set; }
        public List<Field> Fields { get; set; }

        public List<Field> FieldList { get; set; }

        /// <summary>
        /// Creating both lists up front lets callers Add without null checks; the public
        /// parameterless constructor is also what XmlSerializer needs to create instances.
        /// </summary>
        public ExportFile()
        {
            FieldList = new List<Field>();
            Fields = new List<Field>();
        }
    }
}
