namespace FoxGeneric.UI.UserControls {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Data;

    using System.Windows.Shapes;
    using System.Windows.Media.Animation;
    using FenraFen;
    using FoxCamera;
    
    using FoxDataModel;
    using System.ComponentModel;
    using IxvaVio;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Reflection;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Windows.Threading;
    using System.Text.RegularExpressions;
    using System.Management;
    using System.Runtime.InteropServices;
    using Microsoft.Windows.Controls;
    using System.Security.Cryptography;
    using ORMTier;
    using System.Data.Entity;

    public partial class uctConfiguration : UserControl, INotifyPropertyChanged {

        #region Dark Window Delegate Calls
        /// <summary>
        /// Signature for a short on-screen message shown for the given duration; the USB scanner
        /// and barcode camera handlers pass camera error text with a ten-second TimeSpan.
        /// </summary>
        public delegate void FoxyFeedback(string message, TimeSpan duration);

        /// <summary>
        /// Assigned by the host. The scanner handlers invoke it without checking for null, so it
        /// has to be set before a camera listing can fail.
        /// </summary>
        public FoxyFeedback InstaFeedback;
        #endregion

        #region Properties Set

        /// <summary>
        /// Backing field for CurrentAdmin; only the property writes it, so every change goes
        /// through the notifying setter.
        /// </summary>
        private System_Users _currentAdmin;
        /// <summary>
        /// The constructor fills this from its argument. The setter raises PropertyChanged with the
        /// literal "CurrentAdmin", which must keep matching the property name for bindings to
        /// refresh.
        /// </summary>
        public System_Users CurrentAdmin {
            get { return _currentAdmin; }
            set { _currentAdmin = value;NotifyPropertyChanged("CurrentAdmin"); }
        }

        public List<string> MySqlServers { get; set; }
        public List<string> Instances { get; set; }
        public List<string> Versions { get; set; }

        /// <summary>
        /// Loaded by InstallHistory.CreateInstallHistory in the constructor. SyncCompleted checks
        /// whether it has any Entries and, if so, writes it back with
        /// InstallHistory.WriteInstallHistory.
        /// </summary>
        public InstallHistory History;



        //Tabled Connection Settings
        private TabControl _tabConnection;
        /// <summary>
        /// Each of the following property pairs keeps one rule: the setter stores the value and
        /// raises PropertyChanged with the property's own name, so a binding to the property sees a
        /// replaced control. Changes made inside the control itself raise nothing here.
        /// </summary>
        public TabControl TabConnection {
            get { return _tabConnection; }
            set { _tabConnection = value; NotifyPropertyChanged("TabConnection"); }
        }
        
        //Tabbed Offline Settings
        private TabControl _tabOffline;
        public TabControl TabOffline {
            get { return _tabOffline; }
            set { _tabOffline = value; NotifyPropertyChanged("TabOffline"); }
        }

        //Tabled Reporting Settings
        private TabControl _tabReport;
        public TabControl TabReport {
            get { return _tabReport; }
            set { _tabReport = value; NotifyPropertyChanged("TabReport"); }
        }
        
        //Database Connections
        private Grid _grdOfflineSql;
        /// <summary>
        /// Grid and check box references for the offline database section; replacing any of them
        /// notifies bindings under the same name.
        /// </summary>
        public Grid GrdOfflineSql {
            get { return _grdOfflineSql; }
            set { _grdOfflineSql = value; NotifyPropertyChanged("GrdOfflineSql"); }
        }
        private Grid _grdOfflineCloud;
        public Grid GrdOfflineCloud {
            get { return _grdOfflineCloud; }
            set { _grdOfflineCloud = value; NotifyPropertyChanged("GrdOfflineCloud"); }
        }
        private CheckBox _chkDefaultSql;
        public CheckBox ChkDefaultSql {
            get { return _chkDefaultSql; }
            set { _chkDefaultSql = value; NotifyPropertyChanged("ChkDefaultSql"); }
        }
        private CheckBox _chkDefaultCloud;
        public CheckBox ChkDefaultCloud {
            get { return _chkDefaultCloud; }
            set { _chkDefaultCloud = value; NotifyPropertyChanged("ChkDefaultCloud"); }
        }
     

        //Server Connections
        private Grid _gridLocalServerConnection;

        /// <summary>
        /// btnTestSQLConnection_Click raises change notifications for this property and
        /// GridLocalServerConnectionLogin after a test tagged "Local", so bindings re-read them
        /// even though the reference itself has not changed.
        /// </summary>
        public Grid GridLocalServerConnection {
            get { return _gridLocalServerConnection; }
            set { _gridLocalServerConnection = value; NotifyPropertyChanged("GridLocalServerConnection"); }
        }
        private Grid _gridLocalServerConnectionDatabase;
        public Grid GridLocalServerConnectionDatabase {
            get { return _gridLocalServerConnectionDatabase; }
            set { _gridLocalServerConnectionDatabase = value; NotifyPropertyChanged("GridLocalServerConnectionDatabase"); }
        }
        private Grid _gridLocalServerConnectionDirectory;
        public Grid GridLocalServerConnectionDirectory {
            get { return _gridLocalServerConnectionDirectory; }
            set { _gridLocalServerConnectionDirectory = value; NotifyPropertyChanged("GridLocalServerConnectionDirectory"); }
        }

        private Grid _gridLocalServerConnectionLogin;
        public Grid GridLocalServerConnectionLogin {
            get { return _gridLocalServerConnectionLogin; }
            set { _gridLocalServerConnectionLogin = value; NotifyPropertyChanged("GridLocalServerConnectionLogin"); }
        }

        private Grid _gridCentralServerConnection;

        /// <summary>
        /// Re-announced together with GridCentralServerConnectionLogin after a connection test
        /// tagged "Central" in btnTestSQLConnection_Click.
        /// </summary>
        public Grid GridCentralServerConnection {
            get { return _gridCentralServerConnection; }
            set { _gridCentralServerConnection = value; NotifyPropertyChanged("GridCentralServerConnection"); }
        }
        private Grid _gridCentralServerConnectionDatabase;
        public Grid GridCentralServerConnectionDatabase {
            get { return _gridCentralServerConnectionDatabase; }
            set { _gridCentralServerConnectionDatabase = value; NotifyPropertyChanged("GridCentralServerConnectionDatabase"); }
        }
        private Grid _gridCentralServerHost;
        public Grid GridCentralServerHost {
            get { return _gridCentralServerHost; }
            set { _gridCentralServerHost = value; NotifyPropertyChanged("GridCentralServerHost"); }
        }

        private Grid _gridCentralServerConnectionLogin;
        public Grid GridCentralServerConnectionLogin {
            get { return _gridCentralServerConnectionLogin; }
            set { _gridCentralServerConnectionLogin = value; NotifyPropertyChanged("GridCentralServerConnectionLogin"); }
        }

        //Paxton NETLinc Integration
        private Grid _grdPaxtonConnectionSettings;

        /// <summary>
        /// Grid holding the Net2 connection settings; the setter notifies bindings like the others.
        /// </summary>
        public Grid GrdPaxtonConnectionSettings {
            get { return _grdPaxtonConnectionSettings; }
            set { _grdPaxtonConnectionSettings = value; NotifyPropertyChanged("GrdPaxtonConnectionSettings"); }
        }

        //Paxton NETLinc Integration
        private Grid _grdPaxtonAssignCard;

        public Grid GrdPaxtonAssignCard {
            get { return _grdPaxtonAssignCard; }
            set { _grdPaxtonAssignCard = value; NotifyPropertyChanged("GrdPaxtonAssignCard"); }
        }

        //Background and Location Images
        private ObservableCollection<ImagePath> _backgroundImages;
        /// <summary>
        /// Replacing the whole collection raises this notification; adding or removing items is
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<ImagePath> BackgroundImages {
            get { return _backgroundImages; }
            set { _backgroundImages = value; NotifyPropertyChanged("BackgroundImages"); }
        }
        private ObservableCollection<AlertSounds> _soundAlerts;
        public ObservableCollection<AlertSounds> SoundAlerts {
            get { return _soundAlerts; }
            set { _soundAlerts = value; NotifyPropertyChanged("SoundAlerts"); }
        }

        #endregion

        /// <summary>
        /// CurrentAdmin and History are set before InitializeComponent, so both are ready before
        /// the tab control can raise Loaded and start RefreshAllSettings on the thread pool.
        /// </summary>
        public uctConfiguration(System_Users currentAdmin) {
            CurrentAdmin = currentAdmin;
            History = InstallHistory.CreateInstallHistory();

            InitializeComponent();
        }

        /// <summary>
        /// Runs RefreshAllSettings on a thread-pool thread so that Loaded returns at once. WPF can
        /// raise Loaded more than once, for example when the control is re-attached to a tree, and
        /// each time another refresh is queued. RefreshAllSettings is also called on the UI thread
        /// by SyncCompleted, so it runs from both kinds of thread.
        /// </summary>
        private void TabControl_Loaded(object sender, RoutedEventArgs e) {            
            ThreadPool.QueueUserWorkItem(x => {
            
               
            RefreshAllSettings();
            });

            
        }

        #region Design Tab Events

        #region Screen Update
        /// <summary>
        /// Host callback for redrawing after a setting has changed; most handlers in this file
        /// reach it through UpdateScreenEvent.
        /// </summary>
        public delegate void UpdateScreenDelegate();
        public UpdateScreenDelegate UpdateScreen;

        /// <summary>
        /// Calls UpdateScreen through Dispatcher.Invoke, which blocks the caller until the delegate
        /// has run on the UI thread; from the UI thread itself it runs inline. When no delegate is
        /// assigned nothing happens.
        /// </summary>
        private void UpdateScreenEvent () {

         if (UpdateScreen != null) {
                Dispatcher.Invoke(new Action(() => {
                    UpdateScreen();
                }));

            }
        }

        #endregion

        #region Checkin Tab

        #region Expected Visitor Delegate Calls

        #region All Expected
        /// <summary>
        /// Host callback answering a yes/no question; AllExpectedEvent wraps it.
        /// </summary>
        public delegate bool AllExpectedDelegate();
        public AllExpectedDelegate AllExpected;

        /// <summary>
        /// Returns the host's answer, or false when AllExpected is unassigned, so callers treat a
        /// missing handler as "no".
        /// </summary>
        private bool AllExpectedEvent () {

            if (AllExpected != null) {
                bool callDelegate = (bool)AllExpected();
                return callDelegate;
            }
            return false;
        }
        #endregion

        #region All On site
        public delegate bool AllOnsiteDelegate();
        public AllOnsiteDelegate AllonSite;

        /// <summary>
        /// Same pattern as AllExpectedEvent for AllonSite: false when unassigned.
        /// </summary>
        private bool AllOnsiteEvent () {

            if (AllonSite != null) {
                bool callDelegate = (bool)AllonSite();
                return callDelegate;
            }
            return false;
        }
        #endregion

        #endregion

        #region Expected Visitor

        /// <summary>
        /// Maps the wrap combo's index to a background colour and a one-letter code stored on the
        /// ExpectedVisitorWrap setting: 0 gives Goldenrod and "O", 1 GreenYellow and "G", 2 Silver
        /// and "S". Choosing the second item therefore saves "G". The in-memory setting is changed
        /// before SaveColorSetting so the save writes the new code. An index of -1 (no selection)
        /// or above 2 matches no case, yet UpdateScreenEvent still runs. Nothing happens at all
        /// while FrameworkControl.Settings is null.
        /// </summary>
        private void cbxExpectedVisitorWrap_SelectionChanged (object sender, SelectionChangedEventArgs e) {

            if (FrameworkControl.Settings != null) {
                switch (cbxExpectedVisitorWrap.SelectedIndex) {                   
                    case (0):
                        grdExpectedVisitor.Background = Brushes.Goldenrod;
                        System.Windows.Documents.TextElement.SetForeground(grdExpectedVisitor, Brushes.White);

                        // List.Find returns the first setting with this name, or null; if the name
                        // is missing the code is not stored but SaveColorSetting is still called.
                        SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "ExpectedVisitorWrap"));

                        if (Setting != null) {
                            Setting.Setting = "O";
                        }

                        FrameworkControl.SaveColorSetting("ExpectedVisitorWrap");

                        break;
                    case (1):
                        grdExpectedVisitor.Background = Brushes.GreenYellow;
                        System.Windows.Documents.TextElement.SetForeground(grdExpectedVisitor, Brushes.White);

                        SystemSettings Setting2 = FrameworkControl.Settings.Find(a => (a.Name == "ExpectedVisitorWrap"));

                        if (Setting2 != null) {
                            Setting2.Setting = "G";
                        }
                        FrameworkControl.SaveColorSetting("ExpectedVisitorWrap");

                        break;

                    case (2):
                        grdExpectedVisitor.Background = Brushes.Silver;
                        System.Windows.Documents.TextElement.SetForeground(grdExpectedVisitor, Brushes.White);

                        SystemSettings Setting3 = FrameworkControl.Settings.Find(a => (a.Name == "ExpectedVisitorWrap"));

                        if (Setting3 != null) {
                            Setting3.Setting = "S";
                        }
                        FrameworkControl.SaveColorSetting("ExpectedVisitorWrap");

                        break;
                }
                UpdateScreenEvent();
            }
        }

        /// <summary>
        /// The checked and unchecked handlers for each option write opposite values, "Y" and "N",
        /// under one setting name and then ask the host to redraw.
        /// </summary>
        private void chkAllExpected_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpectedVisitorAll", "Y");
            UpdateScreenEvent();
        }

        private void chkAllExpected_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpectedVisitorAll", "N");
            UpdateScreenEvent();
        }

        /// <summary>
        /// Writes the same OffSiteVisitorAll key as chkAllonSite_Checked and
        /// chkAllonSite_Unchecked, so whichever of those check boxes changed last decides the
        /// stored value.
        /// </summary>
        private void chkAlloffSite_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("OffSiteVisitorAll", "Y");
            UpdateScreenEvent();
        }

        private void chkAlloffSite_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("OffSiteVisitorAll", "N");
            UpdateScreenEvent();
        }

        private void chkExpiredVisits_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpiredVisitorAll", "Y");
            UpdateScreenEvent();
        }

        private void chkExpiredVisits_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpiredVisitorAll", "N");
            UpdateScreenEvent();
        }

        /// <summary>
        /// Any change of selection in the expected-visitor list clears the selection in
        /// lbExpectedStages, so a new choice here drops any stage chosen before it.
        /// </summary>
        private void lbExpected_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            lbExpectedStages.UnselectAll();
        }
        #endregion


        #region Onsite Visitor

        /// <summary>
        /// Same mapping as the expected-visitor wrap, stored under OffSiteVisitorWrap: 0 gives
        /// OrangeRed and "O", 1 Gold and "G", 2 Gray and "S". This handler reads
        /// FrameworkControl.Settings without a null check first, so the settings list has to be
        /// loaded before the combo's selection changes.
        /// </summary>
        private void cbxOnSiteVisitorWrap_SelectionChanged (object sender, SelectionChangedEventArgs e)
                {

                        switch (cbxOnSiteVisitorWrap.SelectedIndex) {
                            case (0):
                                grdOnsiteVisitor.Background = Brushes.OrangeRed;
                                System.Windows.Documents.TextElement.SetForeground(grdOnsiteVisitor, Brushes.White);

                                // First match or null, as in the expected-visitor handler; a
                                // missing entry still leads to SaveColorSetting.
                                SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "OffSiteVisitorWrap"));

                                if (Setting != null) {
                                    Setting.Setting = "O";
                                }

                                FrameworkControl.SaveColorSetting("OffSiteVisitorWrap");
        
                                break;
                            case (1):
                                grdOnsiteVisitor.Background = Brushes.Gold;
                                System.Windows.Documents.TextElement.SetForeground(grdOnsiteVisitor, Brushes.White);

                                SystemSettings Setting2 = FrameworkControl.Settings.Find(a => (a.Name == "OffSiteVisitorWrap"));

                                if (Setting2 != null) {
                                    Setting2.Setting = "G";
                                }
                            FrameworkControl.SaveColorSetting("OffSiteVisitorWrap");
                            break;

                            case (2):
                                grdOnsiteVisitor.Background = Brushes.Gray;
                                System.Windows.Documents.TextElement.SetForeground(grdOnsiteVisitor, Brushes.White);

                                SystemSettings Setting3 = FrameworkControl.Settings.Find(a => (a.Name == "OffSiteVisitorWrap"));

                                if (Setting3 != null) {
                                    Setting3.Setting = "S";
                                }
                            FrameworkControl.SaveColorSetting("OffSiteVisitorWrap");
                            break;
                        }
            UpdateScreenEvent();
        }

        private void chkAllonSite_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("OffSiteVisitorAll", "Y");
            UpdateScreenEvent();

        }

        private void chkAllonSite_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("OffSiteVisitorAll", "N");
            UpdateScreenEvent();
        }

        /// <summary>
        /// Mirrors lbExpected_SelectionChanged: a new choice here clears lbOnSiteStages.
        /// </summary>
        private void lbOffSite_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            lbOnSiteStages.UnselectAll();
        }
        #endregion

        #region Host Controls


        /// <summary>
        /// SingleHostMode takes "Y" when ticked and "N" when cleared; both paths redraw through the
        /// host.
        /// </summary>
        private void chkSingleHost_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("SingleHostMode", "Y");
            UpdateScreenEvent();
        }

        private void chkSingleHost_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("SingleHostMode", "N");
            UpdateScreenEvent();
        }

        private void chkAutoAddHosts_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("UnexpectedHostAdd", "Y");
            UpdateScreenEvent();
        }

        private void chkAutoAddHosts_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("UnexpectedHostAdd", "N");
            UpdateScreenEvent();
        }
        #endregion

        #region Notifications
        /// <summary>
        /// Each notification box owns a distinct setting name (VisitorOnSiteNotification,
        /// ReturningVisitorNotification, ExpectedVisitorNotification, VisitorWarningNotes), so
        /// changing one never alters another.
        /// </summary>
        private void chkNotifyVisitorOnSite_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("VisitorOnSiteNotification", "Y");
            UpdateScreenEvent();
        }

        private void chkNotifyVisitorOnSite_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("VisitorOnSiteNotification", "N");
            UpdateScreenEvent();
        }

        private void chkNotifyReturning_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ReturningVisitorNotification", "Y");
            UpdateScreenEvent();
        }

        private void chkNotifyReturning_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ReturningVisitorNotification", "N");
            UpdateScreenEvent();
        }

        private void chkNotifyPrebookings_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpectedVisitorNotification", "Y");
            UpdateScreenEvent();
        }

        private void chkNotifyPrebookings_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ExpectedVisitorNotification", "N");
            UpdateScreenEvent();
        }

        private void chkPoPUpWarningNotes_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("VisitorWarningNotes", "Y");
            UpdateScreenEvent();
        }

        private void chkPoPUpWarningNotes_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("VisitorWarningNotes", "N");
            UpdateScreenEvent();
        }

        #endregion

        #region Check-In Wizard
        /// <summary>
        /// ShowCheckinWizardPopups follows the same "Y"/"N" rule as the other check boxes.
        /// </summary>
        private void chkShowWizardPopups_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ShowCheckinWizardPopups", "Y");
            UpdateScreenEvent();
        }

        private void chkShowWizardPopups_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ShowCheckinWizardPopups", "N");
            UpdateScreenEvent();
        }

        #endregion

        /// <summary>
        /// Stores the picker's value as text from ToString, so a value of 5 is saved as "5", then
        /// asks the host to redraw.
        /// </summary>
        private void intpickPopupCheckinTime_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            FrameworkControl.SetSetting("VisitorPopupDelay", intpickPopupCheckinTime.Value.ToString());
            UpdateScreenEvent();
        }

        /// <summary>
        /// HostMessageDelay is stored as text in the same way as VisitorPopupDelay.
        /// </summary>
        private void intpickPopupHostDetails_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            FrameworkControl.SetSetting("HostMessageDelay", intpickPopupHostDetails.Value.ToString());
            UpdateScreenEvent();
        }

        #region Imports
        /// <summary>
        /// AutoExpandFirstResult holds "Y" while the box is ticked and "N" once cleared.
        /// </summary>
        private void chkAutoExpandFirstItem_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("AutoExpandFirstResult", "Y");
            UpdateScreenEvent();
        }

        private void chkAutoExpandFirstItem_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("AutoExpandFirstResult", "N");
            UpdateScreenEvent();
        }
        #endregion

        #endregion

        #region Checkout Tab
        /// <summary>
        /// ItemHasNotBeenReturned holds "Y" while ticked and "N" when cleared.
        /// </summary>
        private void chkNotifyVisitorHasItemsOnCheckOut_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ItemHasNotBeenReturned", "Y");
            UpdateScreenEvent();
        }

        private void chkNotifyVisitorHasItemsOnCheckOut_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("ItemHasNotBeenReturned", "N");
            UpdateScreenEvent();
        }

        /// <summary>
        /// DepartingVisitorPopupDelay is stored as the picker value's text.
        /// </summary>
        private void intpickPopupCheckoutTime_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            FrameworkControl.SetSetting("DepartingVisitorPopupDelay", intpickPopupCheckoutTime.Value.ToString());
            UpdateScreenEvent();
        }

        #endregion

        #region Connections Tab
        #region Central Server

        #region Event Delegation

        public delegate void DeletedCacheDelegate();
        public DeletedCacheDelegate DeletedCacheEvent;

        #region Sync Central
        /// <summary>
        /// Host callback that reports whether the central sync settings are usable.
        /// </summary>
        public delegate bool CheckSyncCentralDelegate();
        public CheckSyncCentralDelegate CheckSyncCentral;

        /// <summary>
        /// Returns false when no handler is assigned; btnSyncCentral_Click then marks its button
        /// red with a hint to check settings, so an unassigned hook stops every sync started from
        /// that button.
        /// </summary>
        private bool CheckSyncCentralEvent () {
            if (CheckSyncCentral != null) {
                bool Sql = (bool)CheckSyncCentral();
                return Sql;
            }
            return false;
        }
        #endregion
       
        #region Get Stats
        /// <summary>
        /// Host callback run on the UI thread at the end of btnGetCentralStatistics_Click's worker;
        /// while it is unassigned that worker skips all of its table work.
        /// </summary>
        public delegate void RebuildCentralStatsDelegate();
        public RebuildCentralStatsDelegate RebuildCentralStatsEvent;

        #endregion

        #region Sync On

        public delegate void SyncOnLoginDelegate();
        public SyncOnLoginDelegate SyncOnLoginEvent;

        public delegate void SyncOnCheckinDelegate();
        public SyncOnCheckinDelegate SyncOnCheckinEvent;

        public delegate void SyncOnCheckoutDelegate();
        public SyncOnCheckoutDelegate SyncOnCheckoutEvent;

        public delegate void SyncOnEditDelegate();
        public SyncOnEditDelegate SyncOnEditEvent;


        public delegate void SyncOnDeletionDelegate();
        public SyncOnDeletionDelegate SyncOnDeletionEvent;

        public delegate void SyncDocumentsDelegate();
        public SyncDocumentsDelegate SyncDocumentsEvent;

        /// <summary>
        /// Invoked by intpickOfflineMinRefresh_ValueChanged after the new interval is saved, and
        /// only when assigned.
        /// </summary>
        public delegate void IntervalConnectionRefreshDelegate();
        public IntervalConnectionRefreshDelegate IntervalConnectionRefreshEvent;

        #endregion

        #endregion

        //Testing Connection
        private void btnTestSQLConnection_Click (object sender, RoutedEventArgs e) {
            // Shared by the central and local test buttons. The clicked control's Content must be
            // a Grid whose last child is the Button that shows the result.
            // TestSQLConnection(sender) must return at least three items in this order: a bool for
            // pass or fail, a message string for the tooltip, and "Central" or "Local" naming
            // which server was tested.
            ContentControl control = (ContentControl)sender;
            Grid grid = (Grid)control.Content;
            Button testButton = (Button)grid.Children[grid.Children.Count - 1];
            // items[0] decides colour and caption: a pass turns the button green with "Passed."
            // and a failure red with "Failed.".
            List<object> items = TestSQLConnection(sender);
            if ((bool)items[0] == true) {                
                testButton.Content = "Passed.";
                testButton.Background = Brushes.Green;         
                
            } else {
                testButton.Content = "Failed.";
                testButton.Background = Brushes.Red;
            }
            // An empty message leaves any earlier tooltip in place rather than clearing it.
            if ((string)items[1] != "") {
                testButton.ToolTip = items[1];
            }
            // Raising notifications for the grids lets bindings re-read their state after the
            // test; a tag other than "Central" or "Local" raises none.
            if ((string)items[2] == "Central") {
                NotifyPropertyChanged("GridCentralServerConnection");
                NotifyPropertyChanged("GridCentralServerConnectionLogin");

            }
            if ((string)items[2] == "Local") {
                NotifyPropertyChanged("GridLocalServerConnection");
                NotifyPropertyChanged("GridLocalServerConnectionLogin");
            }
        }

        #region Database Synchronisation
       
        /// <summary>
        /// The first child of the clicked control's Grid is the sync button, and its caption
        /// doubles as state. When SyncEnd has left it reading "Resolve Errors", this click opens
        /// uctCloudConnections in "Errors" mode and clears syncDb so no new Sync is created. In
        /// either mode CheckSyncCentralEvent must succeed, otherwise the button turns red. On
        /// success a fresh Sync gets this control's callbacks and runs SyncAllCenter, its
        /// collection counts are formatted into syncStatsCentral, and SyncApplied refreshes the
        /// totals.
        /// </summary>
        private void btnSyncCentral_Click (object sender, RoutedEventArgs e) {
            string syncDb = "syncDb";
            ContentControl control = (ContentControl)sender;
            Grid grid = (Grid)control.Content;
            Button btnSync = (Button)grid.Children[0];

            // This literal must stay identical to the caption SyncEnd sets after errors, or the
            // error view can no longer be reached from this button.
            if (btnSync.Content.ToString() == "Resolve Errors") {
                syncDb = "";
                Child.Content = new uctCloudConnections(this, this.CurrentTenant, "Errors");
            }
            
            if (!CheckSyncCentralEvent()) {
                
                btnSync.ToolTip = "Check settings are correct.";
                btnSync.Background = Brushes.Red;
               
            } else {
                btnSync.Background = Brushes.LightBlue;
                if (syncDb == "syncDb") btnSync.Content = "Syncing Database...";
                

                MyApplicationEvents MyApp = new MyApplicationEvents(); 
                
                if(syncDb == "syncDb")  {
                    // Each run replaces the Sync field, and with it the object whose counters and
                    // SyncErrors updateStats and SyncEnd read later; "NotCache" and the scope name
                    // are handed over as they are.
                    Sync = new Sync(MyApp.LocalConnection, MyApp.CloudConnection, "NotCache");
                    Sync.ScopeName = "CloudSync";
                    // Every callback is attached before SyncAllCenter, so events raised during the
                    // run reach this control.
                    Sync.DatabaseSyncAppliedDelegate = this.SyncApplied;
                    Sync.DatabaseSyncProgressDelegate = this.SyncProgress;
                    Sync.DatabaseSyncFailedDelegate = this.SyncFail;
                    Sync.DatabaseSyncStartedDelegate = this.SyncStarted;
                    Sync.DatabaseSyncCompletedDelegate = this.SyncCompleted;
                    Sync.DatabaseChangingDelegate = this.SyncChanged;
                    Sync.SyncEndedDelegate = this.SyncEnd;
                    Sync.DataCollectionCompletedDelegate = this.CollectionComplete;

                    Sync.SyncAllCenter();
                }

                // In "Resolve Errors" mode no new Sync is created above, so these counts come from
                // the Sync object of the previous run.
                int countCollection, countDocumentCollection;

                countCollection = Sync.CollectableItems;
                countDocumentCollection = Sync.CollectableDocuments;

                // The table count is twelve plus the batch count; with 3 collectable items and 5
                // documents the text reads "15 tables in 3 batches and 5 files in 1 batch".
                syncStatsCentral = (12 + countCollection).ToString() + " tables in " + countCollection.ToString() + " batches and " + countDocumentCollection.ToString() + " files in 1 batch";    
                
                // Called directly as well as through DatabaseSyncAppliedDelegate, so the totals
                // refresh even when the Sync object never raises that callback.
                SyncApplied();
              
               
            }
        }

        

        /// <summary>
        /// Ignores null or blank work items. The two fixed captions "Sync Started" and "Sync
        /// Completed" are shown as they are; anything else is prefixed, so "Visitor" becomes
        /// "Syncing Visitor". btnCentralSync's parent must be a ContentControl whose Content is the
        /// Grid holding the sync button at index 0.
        /// </summary>
        public void SyncStarted (string workItem) {
            if (!string.IsNullOrWhiteSpace(workItem)) {
                Dispatcher.Invoke(new Action(() => {
                    ContentControl control = (ContentControl)btnCentralSync.Parent;
                    Grid grid = (Grid)control.Content;
                    Button btnSync = (Button)grid.Children[0];
                    btnSync.Background = Brushes.LightBlue;
                    if (workItem == "Sync Started" || workItem == "Sync Completed" ) {
                        btnSync.Content = workItem;
                    } else {
                        btnSync.Content = "Syncing " + workItem;
                    }
                    
                }));
            }
            
        }

        /// <summary>
        /// Shows the same captions as SyncStarted when a work item is given, but the rest runs even
        /// for a blank one. When CurrentSite.SyncTimer is null and History holds at least one
        /// entry, the filled checks run only while MyApplicationEvents reports the database online,
        /// and the install history is then written back. RefreshAllSettings runs last, inside the
        /// same Invoke, and so on the UI thread.
        /// </summary>
        public void SyncCompleted(string workItem) {
            
            Dispatcher.Invoke(new Action(() => {
                ContentControl control = (ContentControl)btnCentralSync.Parent;
                Grid grid = (Grid)control.Content;
                Button btnSync = (Button)grid.Children[0];
                if (!string.IsNullOrWhiteSpace(workItem)) {
                    btnSync.Background = Brushes.LightBlue;
                    if (workItem == "Sync Started" || workItem == "Sync Completed") {
                        btnSync.Content = workItem;
                    } else {
                        btnSync.Content = "Syncing " + workItem;
                    }
                }
                if (CurrentSite.SyncTimer == null && History.Entries.Count > 0) {
                    MyApplicationEvents MyApp = new MyApplicationEvents();
                    if (MyApp.DatabaseOffline == false) {
                        ChkCentralDatabaseFilled();
                        ChkOfflineDatabaseFilled();
                    }

                    InstallHistory.WriteInstallHistory(History);
                }

                RefreshAllSettings();                

            }));

            


        }

        /// <summary>
        /// Acts only while the sync button is enabled. With zero SyncErrors on the current Sync the
        /// button turns green, the sync-on settings are rechecked and both databases are checked
        /// for content; with one or more errors it turns red and reads "Resolve Errors", the
        /// caption btnSyncCentral_Click looks for to switch into error mode.
        /// </summary>
        public void SyncEnd () {
            Dispatcher.Invoke(new Action(() => {
                ContentControl control = (ContentControl)btnCentralSync.Parent;
                Grid grid = (Grid)control.Content;
                Button btnSync = (Button)grid.Children[0];

                if (btnSync.IsEnabled == true) {

                    if (Sync.SyncErrors.Count == 0) {
                        btnSync.Background = Brushes.Green;
                        btnSync.Content = "Synchronisation Complete";
                        CheckSyncOn();
                        ChkCentralDatabaseFilled();
                        ChkOfflineDatabaseFilled();
                    } else {
                        btnSync.Background = Brushes.Red;
                        btnSync.Content = "Resolve Errors";
                    }
                }
            }));

        }

        /// <summary>
        /// Shows a red "Failed" on the sync button; the work item text is not displayed.
        /// </summary>
        public void SyncFail (string workItem) {
            Dispatcher.Invoke(new Action(() => {
                ContentControl control = (ContentControl)btnCentralSync.Parent;
                Grid grid = (Grid)control.Content;
                Button btnSync = (Button)grid.Children[0];
                btnSync.Background = Brushes.Red;
                btnSync.Content = "Failed";
            }));
           
        }

        /// <summary>
        /// The progress bar is the third child (index 2) of the sync button's Grid, and its range
        /// is reset to 0–100 on every call. While downloading reports a total, the percentage is
        /// downloaded rows over total rows, so 45 of 180 gives 25. The division is done in decimal
        /// and only the final cast to int truncates, so 1 of 3 gives 33.
        /// </summary>
        public void SyncProgress (DataSyncProgress progress) {

            Dispatcher.Invoke(new Action(() => {
                ContentControl control = (ContentControl)btnCentralSync.Parent;
                Grid grid = (Grid)control.Content;
                uctProgressBar progBar = (uctProgressBar)grid.Children[2];
                progBar.Pgbar.Minimum = 0;
                progBar.Pgbar.Maximum = 100;

                int percentage;
                if ((int)progress.DownloadingTotalRows > 0) {
                    percentage = (int)(Convert.ToDecimal(progress.DownloadingRowsSoFar) / (decimal)Convert.ToDecimal((int)progress.DownloadingTotalRows) * (decimal)100.00);

                    progBar.Pgbar.Value = percentage;
                } else {

                    // Used once downloading reports no rows. For example, 30 of 120 applied gives
                    // 25. A zero ApplyingTotalRows shows 0.
                    percentage = progress.ApplyingTotalRows != 0 ? (int)(progress.ApplyingRowsSoFar / (decimal)progress.ApplyingTotalRows * (decimal)100.00) : 0;

                    progBar.Pgbar.Value = percentage;
                }

                // The label shows the same whole number as the bar, followed by "%".
                progBar.lblPercent.Content = percentage.ToString() + "%";

            }));

        }


        /// <summary>
        /// If either totals list is still null a change notification for it is raised first, so
        /// bindings can pick the list up once it exists. The filled checks and
        /// FrameworkControl.Inform then run on the UI thread. This method is both a Sync callback
        /// and the last step of btnSyncCentral_Click.
        /// </summary>
        public void SyncApplied() {

            if (CentralDatabaseTotals == null) {
                NotifyPropertyChanged("CentralDatabaseTotals");
            }

            if (OfflineDatabaseTotals == null) {
                NotifyPropertyChanged("OfflineDatabaseTotals");
            }

            Dispatcher.Invoke(new Action(() => {
                ChkCentralDatabaseFilled();
                ChkOfflineDatabaseFilled();

                FrameworkControl.Inform();
            }));            

            
        }

        /// <summary>
        /// Acts only while the sync button is enabled, using the same Grid layout as the other
        /// callbacks. A Started change sets the bar's Maximum to the expected apply count and shows
        /// it; each inserted, modified or deleted change moves the bar to ApplyCount; an Ended
        /// change hides the bar and refreshes the central totals and the filled checks.
        /// </summary>
        public void SyncChanged (DataSyncObjectChanged change) {
            Dispatcher.Invoke(new Action(() => {
                ContentControl control = (ContentControl)btnCentralSync.Parent;
                Grid grid = (Grid)control.Content;
                Button btnSync = (Button)grid.Children[0];
                if (btnSync.IsEnabled == true) {
                    if (change.ChangeType == ChangeType.Started) {
                        btnSync.Background = Brushes.LightBlue;
                        btnSync.Content = "Syncing...";

                        uctProgressBar progBar = (uctProgressBar)grid.Children[2];
                        progBar.Pgbar.Maximum = (double)change.ExpectedApplyCount;
                        progBar.Pgbar.Visibility = Visibility.Visible;

                    }
                    if (change.ChangeType == ChangeType.Modified || change.ChangeType == ChangeType.Inserted || change.ChangeType == ChangeType.Deleted) {
                        uctProgressBar progBar = (uctProgressBar)grid.Children[2];
                        progBar.Pgbar.Value = (double)change.ApplyCount;
                        // The percentage is written without rounding, so 1 of 3 applied shows
                        // 33.333… with many decimal places rather than 33.
                        progBar.lblPercent.Content = (((decimal)change.ApplyCount) / (decimal)change.ExpectedApplyCount)*100 + "%";

                    }
                    // After Ended the bar stays hidden until the next Started change makes it
                    // visible again.
                    if (change.ChangeType == ChangeType.Ended) {
                        uctProgressBar progBar = (uctProgressBar)grid.Children[2];
                        progBar.Pgbar.Visibility = Visibility.Hidden;

                        FillCentralDbTotals();

                        ChkCentralDatabaseFilled();
                        ChkOfflineDatabaseFilled();
                    }
                }
            }));        
        }

        /// <summary>
        /// Refreshes the offline totals on the UI thread once Sync reports that its data collection
        /// has finished.
        /// </summary>
        public void CollectionComplete () {
            Dispatcher.Invoke(new Action(() => {
                FillOfflineDbTotals();
            }));
            
        }

        /// <summary>
        /// Copies the counters of the current Sync object into the "Sync" entry of
        /// OfflineDatabaseTotals, but only when both totals lists hold an entry named "Sync" and
        /// Sync has run more batches than the central entry records. For example, 7 local batches
        /// against 5 central copies every field, while 5 against 5 copies nothing. The filled
        /// checks then run in a second Invoke whether or not anything was copied.
        /// </summary>
        public void updateStats () {
    

            if (OfflineDatabaseTotals == null) {
                NotifyPropertyChanged("OfflineDatabaseTotals");
            }

                Dispatcher.Invoke(new Action(delegate () {

                MyApplicationEvents MyApp = new MyApplicationEvents();

                // Entries are found by casting each item to Control and matching its Name, so
                // every item in both lists must be a Control.
                var sync = OfflineDatabaseTotals.Find(x => ((Control)x).Name == "Sync");
                var CentralSync = CentralDatabaseTotals.Find(x => ((Control)x).Name == "Sync");

                if (sync != null && CentralSync != null) {
                    if (Sync != null) {
                        if (Sync.Batches > CentralSync.Batches) {

                            string syncerrors;

                            // With errors on the current run the text becomes "Sync Errors: " plus
                            // the count, such as "Sync Errors: 2"; with none, the central entry's
                            // SyncErrors value is carried over as text.
                            if (Sync.SyncErrors.Count > 0) {
                                syncerrors = "Sync Errors: " + Sync.SyncErrors.Count.ToString();
                            } else {
                                syncerrors = CentralSync.SyncErrors.ToString();
                            }

                            sync.LastSync = Sync.LastSync;
                                sync.Batches = Sync.Batches;
                                sync.OwnedRecords = Sync.OwnedRecords;
                                sync.SharedRecords = Sync.SharedRecords;
                                sync.DeletedRecords = Sync.DeletedRecords;
                                sync.FilesRead = Sync.FilesRead;
                                sync.FilesUploaded = Sync.FilesUploaded;
                                sync.FilesDownloaded = Sync.FilesDownloaded;
                                sync.FilesDeleted = Sync.FilesDeleted;
                                sync.Changes = Sync.Changes;
                                sync.ElapsedTimeLastSync = Sync.ElapsedTimeLastSync;
                                sync.LastDuration = Sync.LastDuration;
                                sync.RecordsSynced = Sync.RecordsSynced;
                                sync.SyncErrors = syncerrors;
                            }
                    }
                }
                
            }));

            Dispatcher.Invoke(new Action(() => {
                ChkCentralDatabaseFilled();
                ChkOfflineDatabaseFilled();
            }));

        }


        #endregion

        #region Database Table Rebuild
        /// <summary>
        /// Runs only while the statistics button is enabled. The caption changes to "Measuring
        /// Database..." on the UI thread, then a BackgroundWorker does the table work off that
        /// thread and sends each UI change back through Dispatcher.Invoke. The button ends red with
        /// "No Database" when no cloud model exists, otherwise grey with "Get Statistics" after
        /// both totals lists are refilled.
        /// </summary>
        private void btnGetCentralStatistics_Click (object sender, RoutedEventArgs e) {
            ContentControl control = (ContentControl)sender;
            Grid grid = (Grid)control.Content;
            Button btnGetStats = (Button)grid.Children[0];
            if (btnGetStats.IsEnabled == true) {
                btnGetStats.Background = Brushes.LightBlue;
                btnGetStats.Content = "Measuring Database...";
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (send, evnt) => {
                    MyApplicationEvents MyApp = new MyApplicationEvents();

                    if (RebuildCentralStatsEvent != null) {
                        Dispatcher.Invoke(new Action(() => {
                            btnGetStats.Background = Brushes.LightBlue;

                        }));
                        // A cloud context is created on demand, but only when a cloud connection
                        // exists; without one CloudModel stays null and the cloud steps below are
                        // skipped.
                        if (MyApp.CloudModel == null && MyApp.CloudConnection != null) MyApp.NewCloudDbContext();

                        if (MyApp.CloudModel != null) {
                            // RemoveRange marks every OfflineSync entity in this context for
                            // deletion before the per-table statistics are rebuilt.
                            MyApp.CloudModel.Data.OfflineSync.RemoveRange(MyApp.CloudModel.Data.OfflineSync);
                        }

                        string offline = (string)SystemSetting("OfflineTablesMaintained");

                        // The setting holds table names joined by "][";
                        // "Visitor][Company][VisitorDocument" splits into three names. Brackets at
                        // the very start or end are not stripped, so "[Visitor][Company]" yields
                        // "[Visitor" and "Company]", which match neither special case below.
                        string[] offlineTables = offline.Split(new string[] { "][" }, StringSplitOptions.None);

                        foreach (string tableName in offlineTables) {
                            Dispatcher.Invoke(new Action(() => {
                                // A new local context is created for each table on the UI thread
                                // and stored in the shared OfflineModel field, which the calls
                                // below then use from the worker thread.
                                if (MyApp.CloudModel != null) OfflineModel = CurrentSite.NewLocalDbContext();
                            }));
                            // Document tables only get statistics, taken from the cloud and local
                            // contexts for the current tenant; both calls are skipped without a
                            // cloud model.
                            if (tableName == "VisitorDocument") {
                                if (MyApp.CloudModel != null) {
                                    MyApplicationEvents.GetTableStats((int)CurrentTenant.TenantID, tableName, MyApp.CloudModel);

                                    MyApplicationEvents.GetTableStats((int)CurrentTenant.TenantID, tableName, OfflineModel);
                                }
                            } else {
                                bool SearchSecret = false;
                                bool VisitorDocument = false;

                                string EntityName;

                                // Only the table named exactly "Visitor" turns on SearchSecret for
                                // the local checksum.
                                if (tableName == "Visitor") {
                                    SearchSecret = true;
                                }

                                if (tableName == "VisitorDocument") {
                                    VisitorDocument = true;
                                }

                                EntityName = tableName;

                                // The cloud-side checksum steps run in this order, creating the
                                // sum, then its table, then updating it, before the local sum is
                                // built against both contexts.
                                MyChecksum.CreateSumFromCloud(tableName);

                                MyChecksum.CreateSumTableFromCloud(tableName);
                                MyChecksum.UpdateSumTableFromCloud(tableName);

                                if (OfflineModel != null) MyChecksum.CreateSumFromLocal((int)CurrentTenant.TenantID, EntityName, SearchSecret, VisitorDocument, MyApp.CloudModel, OfflineModel);
                            }
                        }

                        // Once every table is done, the host's rebuild callback and the button
                        // update run together on the UI thread.
                        Dispatcher.Invoke(new Action(() => {
                            RebuildCentralStatsEvent();

                            if (MyApp.CloudModel == null || MyApp.CloudModel == null) {
                                btnGetStats.Background = Brushes.Red;
                                btnGetStats.Content = "No Database";
                            } else {
                                btnGetStats.Background = Brushes.LightGray;
                                FillOfflineDbTotals();
                                FillCentralDbTotals();

                                btnGetStats.Content = "Get Statistics";
                            }
                        }));
                    }                    

                };
                bw.RunWorkerAsync();
            }            

        }

        #endregion

        #region Server Location

        /// <summary>
        /// Sets CountDownToFill, then reads the installed instances whose version starts with
        /// "10.5." into InstanceNamesComboBox, passing whether the operating system is 32-bit. The
        /// server ComboBox is the first child of the Grid inside the button's parent
        /// ContentControl; the central and local find buttons share this handler and each fills its
        /// own ComboBox that way.
        /// </summary>
        private void btnFindServer_Click (object sender, RoutedEventArgs e) {
            CountDownToFill = true;

            Registry registry = new Registry();
            
            ContentControl parent = (ContentControl)((Button)sender).Parent;

            Grid parentgrid = (Grid)parent.Content;
            ComboBox serverNames = (ComboBox)parentgrid.Children[0];
            
            CancellationTokenSource source = new CancellationTokenSource();
            CancellationToken token = source.Token;

            bool is32bitOS = registry.Is32BitOperatingSystem();

            registry.ReadInstancesForSpecifiedVersion(false, ref InstanceNamesComboBox, "10.5.", is32BitOperatingSystem: is32bitOS, token: token);

            Task task = Task.Factory.StartNew(() => {
                Thread.Sleep(5000);
            });

            // When the registry read leaves InstanceNamesComboBox null, the server list keeps its
            // previous items.
            if (InstanceNamesComboBox != null) {

                // Items.Cast<string> expects every item to be a string and throws on the first one
                // that is not. ToList copies the names, so later changes to InstanceNamesComboBox
                // do not show in the server list.
                List<String> InstanceNamesPre = InstanceNamesComboBox.Items.Cast<string>().ToList();


                serverNames.ItemsSource = new List<string>();
                serverNames.ItemsSource = InstanceNamesPre;
            }
        }

        private void cboServer_SelectionChanged (object sender, SelectionChangedEventArgs e) {

        }

        private void cboServer_TextChanged (object sender, TextChangedEventArgs e) {

        }

        #endregion

        #region Local Storage Location
        /// <summary>
        /// The target TextBox is the first child of the Grid inside the button's parent
        /// ContentControl, and it is filled with the directory returned by
        /// Registry.GetOfflineDbDirectory. Invoke from the UI thread runs the body inline.
        /// </summary>
        private void btnSelectOfflineDirectory_Click (object sender, RoutedEventArgs e) {
            Registry registry = new Registry();

            Dispatcher.Invoke(new Action(() => {
                ContentControl parent = (ContentControl)((Button)sender).Parent;

                Grid parentgrid = (Grid)parent.Content;
                TextBox offlinedata = (TextBox)parentgrid.Children[0];
                offlinedata.Text = registry.GetOfflineDbDirectory();
            }));
       
        }

        /// <summary>
        /// Same layout rule as the data directory button, filled from GetOfflineDbLogDirectory.
        /// </summary>
        private void btnSelectOfflineLogDirectory_Click (object sender, RoutedEventArgs e) {
            Registry registry = new Registry();

            Dispatcher.Invoke(new Action(() => {
                ContentControl parent = (ContentControl)((Button)sender).Parent;

                Grid parentgrid = (Grid)parent.Content;
                TextBox offlinedatalog = (TextBox)parentgrid.Children[0];
                offlinedatalog.Text = registry.GetOfflineDbLogDirectory();
            }));
        }
        #endregion

        #region Device Synchronisation

        /// <summary>
        /// Wired to all seven sync check boxes. Instead of handling only the sender, it rewrites
        /// every sync setting from the current state of each box, so one click brings all seven
        /// stored values into line with the screen. The refresh-interval picker and its label are
        /// enabled only while sync-on-timer is ticked. CheckSyncOn runs last.
        /// </summary>
        private void chkSync_Checked (object sender, RoutedEventArgs e) {
            #region OnLogin
            // IsChecked is a bool?, and the cast assumes two-state boxes: a null value makes the
            // cast throw InvalidOperationException.
            if ((bool)chkSyncOnLogin.IsChecked) {
                SetSetting("SyncOnLogin", "Y");
            } else {
                SetSetting("SyncOnLogin", "N");
            }
            #endregion

            #region OnTimer
            if ((bool)chkSyncOnTimer.IsChecked) {
                intpickOfflineMinRefresh.IsEnabled = true;
                lblOfflineMinRefresh.IsEnabled = true;
                SetSetting("SyncOnTimer", "Y");
            } else {
                intpickOfflineMinRefresh.IsEnabled = false;
                lblOfflineMinRefresh.IsEnabled = false;
                SetSetting("SyncOnTimer", "N");
            }
            #endregion

            #region OnCheckIn
            if ((bool)chkSyncOnCheckIn.IsChecked) {
                SetSetting("SyncOnCheckin", "Y");
            } else {
                SetSetting("SyncOnCheckin", "N");
            }
            #endregion

            #region OnCheckOut
            if ((bool)chkSyncOnCheckOut.IsChecked) {
                SetSetting("SyncOnCheckout", "Y");
            } else {
                SetSetting("SyncOnCheckout", "N");
            }
            #endregion

            #region OnEdit
            if ((bool)chkSyncOnEdit.IsChecked) {
                SetSetting("SyncOnEdit", "Y");
            } else {
                SetSetting("SyncOnEdit", "N");
            }
            #endregion

            #region OnDeletion
            if ((bool)chkSyncOnDeletion.IsChecked) {
                SetSetting("SyncOnDeletion", "Y");
            } else {
                SetSetting("SyncOnDeletion", "N");
            }
            #endregion

            #region Documents
            if ((bool)chkSyncDocuments.IsChecked) {
                SetSetting("SyncDocuments", "Y");
            } else {
                SetSetting("SyncDocuments", "N");
            }
            #endregion

            CheckSyncOn();
        }

        /// <summary>
        /// Performs the same full rewrite of the seven settings and the same enabling of the
        /// interval controls as chkSync_Checked.
        /// </summary>
        private void chkSync_Unchecked (object sender, RoutedEventArgs e) {

            #region OnLogin
            if ((bool)chkSyncOnLogin.IsChecked) {
                SetSetting("SyncOnLogin", "Y");
            } else {
                SetSetting("SyncOnLogin", "N");
            }
            #endregion

            #region OnTimer
            if ((bool)chkSyncOnTimer.IsChecked) {
                intpickOfflineMinRefresh.IsEnabled = true;
                lblOfflineMinRefresh.IsEnabled = true;
                SetSetting("SyncOnTimer", "Y");
            } else {
                intpickOfflineMinRefresh.IsEnabled = false;
                lblOfflineMinRefresh.IsEnabled = false;
                SetSetting("SyncOnTimer", "N");
            }
            #endregion

            #region OnCheckIn
            if ((bool)chkSyncOnCheckIn.IsChecked) {
                SetSetting("SyncOnCheckin", "Y");
            } else {
                SetSetting("SyncOnCheckin", "N");
            }
            #endregion

            #region OnCheckOut
            if ((bool)chkSyncOnCheckOut.IsChecked) {
                SetSetting("SyncOnCheckout", "Y");
            } else {
                SetSetting("SyncOnCheckout", "N");
            }
            #endregion

            #region OnEdit
            if ((bool)chkSyncOnEdit.IsChecked) {
                SetSetting("SyncOnEdit", "Y");
            } else {
                SetSetting("SyncOnEdit", "N");
            }
            #endregion

            #region OnDeletion
            if ((bool)chkSyncOnDeletion.IsChecked) {
                SetSetting("SyncOnDeletion", "Y");
            } else {
                SetSetting("SyncOnDeletion", "N");
            }
            #endregion

            #region Documents
            if ((bool)chkSyncDocuments.IsChecked) {
                SetSetting("SyncDocuments", "Y");
            } else {
                SetSetting("SyncDocuments", "N");
            }
            #endregion

        }
        
        /// <summary>
        /// Ignored until FrameworkControl.Settings is loaded and non-empty, so changes raised
        /// before settings exist are not written. After saving SyncInterval as text,
        /// IntervalConnectionRefreshEvent and then SyncOnTimerEvent run, but only when the former
        /// is assigned; with no handler the new interval is stored and nothing is restarted.
        /// </summary>
        private void intpickOfflineMinRefresh_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (FrameworkControl.Settings != null && FrameworkControl.Settings.Count > 0) {
                FrameworkControl.SetSetting("SyncInterval", intpickOfflineMinRefresh.Value.ToString());

                if (IntervalConnectionRefreshEvent != null) {
                    IntervalConnectionRefreshEvent();

                    SyncOnTimerEvent();
                }
            }
            
        }

        /// <summary>
        /// Writes SyncVisitorSecret only while chkOfflineMemoryCache is ticked; changes made with
        /// it cleared are dropped, not kept for later.
        /// </summary>
        private void intpickOfflineMemoryCache_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            if ((bool)chkOfflineMemoryCache.IsChecked) {
                SetSetting("SyncVisitorSecret", intpickOfflineMemoryCache.Value.ToString());
            }
        }

        /// <summary>
        /// Also gated on chkOfflineMemoryCache, so the batch size is saved only while that box is
        /// ticked.
        /// </summary>
        private void intpickOfflineBatchSize_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            if ((bool)chkOfflineMemoryCache.IsChecked) {
                SetSetting("SyncBatchSize", intpickOfflineBatchSize.Value.ToString());
            }
        }
        #endregion
        #endregion
        #endregion

        #region Input Tab

        #region Formatting
        /// <summary>
        /// AutocompleteWordsToUpperCase holds "Y" while ticked and "N" when cleared.
        /// </summary>
        private void chkUseUpperCase_Checked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting ("AutocompleteWordsToUpperCase", "Y");
            UpdateScreenEvent();
        }

        private void chkUseUpperCase_Unchecked (object sender, RoutedEventArgs e) {
            FrameworkControl.SetSetting("AutocompleteWordsToUpperCase", "N");
            UpdateScreenEvent();
        }
        #endregion

        #region Fuzzy Search Delegate Calls
        /// <summary>
        /// Host callback invoked after each fuzzy-search switch changes; the handlers call it
        /// directly, so it must be assigned before those check boxes change.
        /// </summary>
        public delegate void FiddleSearchDelegate();
        public FiddleSearchDelegate FiddleSearchEvent;

       
        #endregion

        #region Fuzzy Search

        #region Visitor
        /// <summary>
        /// Finds the FuzzySearchNewVisitorUseEnabled entry and sets it to "Y". The entry must
        /// exist, because the result of Find is used without a null check. Only the in-memory
        /// SystemSettings object changes; unlike the reporting handlers, no SaveSetting call
        /// follows.
        /// </summary>
        private void chkUseFuzzySearchNewVisitor_Checked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewVisitorUseEnabled");
                UsingFiddleBox.Setting = "Y";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }            
        }

        private void chkUseFuzzySearchNewVisitor_Unchecked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewVisitorUseEnabled");
                UsingFiddleBox.Setting = "N";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }
        }

        /// <summary>
        /// Stores the slider value as double text from ToString, which follows the current culture:
        /// 0.75 becomes "0.75" with a dot decimal separator and "0,75" with a comma one. The redraw
        /// runs even when Settings is still null.
        /// </summary>
        private void sliderFuzzySearchNewVisitor_ValueChanged (object sender, RoutedPropertyChangedEventArgs<double> e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleFillSearchValue = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewVisitorUseCutoff");
                UsingFiddleFillSearchValue.Setting = sliderFuzzySearchNewVisitor.Value.ToString();
            }
            UpdateScreenEvent();
        }
        #endregion

        #region Company
        /// <summary>
        /// Same rule as the visitor switch for FuzzySearchNewCompanyUseEnabled: the entry must
        /// exist and only memory is changed.
        /// </summary>
        private void chkUseFuzzySearchNewCompany_Checked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewCompanyUseEnabled");
                UsingFiddleBox.Setting = "Y";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }            
        }

        private void chkUseFuzzySearchNewCompany_Unchecked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewCompanyUseEnabled");
                UsingFiddleBox.Setting = "N";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }
        }

        /// <summary>
        /// Same culture-dependent text as the visitor slider, stored under
        /// FuzzySearchNewCompanyUseCutoff.
        /// </summary>
        private void sliderFuzzySearchNewCompany_ValueChanged (object sender, RoutedPropertyChangedEventArgs<double> e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleFillSearchValue = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchNewCompanyUseCutoff");
                UsingFiddleFillSearchValue.Setting = sliderFuzzySearchNewCompany.Value.ToString();
            }
            UpdateScreenEvent();
        }
        #endregion

        #region System Users
        /// <summary>
        /// Same rule for FuzzySearchSystemUserUseEnabled; the entry must exist and
        /// FiddleSearchEvent must be assigned.
        /// </summary>
        private void chkUseFuzzySearchSystemUser_Checked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchSystemUserUseEnabled");
                UsingFiddleBox.Setting = "Y";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }
            
        }

        private void chkUseFuzzySearchSystemUser_Unchecked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleBox = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchSystemUserUseEnabled");
                UsingFiddleBox.Setting = "N";
                FiddleSearchEvent();
                UpdateScreenEvent();
            }
        }

        /// <summary>
        /// Stores the system-user cutoff as culture-dependent text, like the other two sliders.
        /// </summary>
        private void sliderFuzzySearchSystemUser_ValueChanged (object sender, RoutedPropertyChangedEventArgs<double> e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings UsingFiddleFillSearchValue = FrameworkControl.Settings.Find(x => x.Name == "FuzzySearchSystemUserUseCutoff");
                UsingFiddleFillSearchValue.Setting = sliderFuzzySearchSystemUser.Value.ToString();
            }
            UpdateScreenEvent();
        }

        #endregion

        #endregion
        #endregion
        #region Reporting Tab

        #region Events
        /// <summary>
        /// Updates FireAutoPrintMode in memory when the entry exists, then persists it by name with
        /// SaveSetting; a missing entry still reaches SaveSetting. Nothing runs while Settings is
        /// null.
        /// </summary>
        private void chkReportFireAutoPrint_Checked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "FireAutoPrintMode"));

                if (Setting != null) {
                    Setting.Setting = "Y";
                }

                FrameworkControl.SaveSetting("FireAutoPrintMode");

                UpdateScreenEvent();
            }
        }

        private void chkReportFireAutoPrint_Unchecked (object sender, RoutedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "FireAutoPrintMode"));

                if (Setting != null) {
                    Setting.Setting = "N";
                }

                FrameworkControl.SaveSetting("FireAutoPrintMode");

                UpdateScreenEvent();
            }
        }

        /// <summary>
        /// Same find, update and save steps for FireAutoPreviewTimer, with the picker value stored
        /// as text.
        /// </summary>
        private void intpickReportFirePrintTimer_ValueChanged (object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "FireAutoPreviewTimer"));

                if (Setting != null) {
                    Setting.Setting = intpickReportFirePrintTimer.Value.ToString();
                }

                FrameworkControl.SaveSetting("FireAutoPreviewTimer");

                UpdateScreenEvent();

            }
        }

        /// <summary>
        /// Index 0 saves "Location" and index 1 saves "Name"; any other index, including -1 when
        /// nothing is selected, saves an empty string.
        /// </summary>
        private void cboReportFireSort_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            if (FrameworkControl.Settings != null) {
                SystemSettings Setting = FrameworkControl.Settings.Find(a => (a.Name == "FireSortOrder"));

                string sSetting = "";

                if (cboReportFireSort.SelectedIndex == 0) {
                    sSetting = "Location";
                }
                if (cboReportFireSort.SelectedIndex == 1) {
                    sSetting = "Name";
                }

                if (Setting != null) {
                    Setting.Setting = sSetting;
                }

                FrameworkControl.SaveSetting("FireSortOrder");

                UpdateScreenEvent();
            }
        }

       
        #endregion
        #endregion

        #region Paxton Tab
        /// <summary>
        /// Shared by all six user radio buttons. It checks four of them and stores "N", "ClearPIN",
        /// "DeleteUser" or "Disable" under PaxtonOnDeleteUser; rbPaxtonUserDelete and
        /// rbPaxtonUserCard are not among them, so choosing either writes nothing.
        /// </summary>
        private void PaxtonUser_Checked (object sender, RoutedEventArgs e) {
            if (rbPaxtonUserRetain.IsChecked == true) SetSetting("PaxtonOnDeleteUser", "N");
            if (rbPaxtonUserClearPin.IsChecked == true) SetSetting("PaxtonOnDeleteUser", "ClearPIN");


            if (rbPaxtonUserClearPinDeleteUser.IsChecked == true) SetSetting("PaxtonOnDeleteUser", "DeleteUser");
            if (rbPaxtonUserDisable.IsChecked == true) SetSetting("PaxtonOnDeleteUser", "Disable");
        }

         /// <summary>
         /// Writes UsePaxton as "Y" here and as "N" in the Unchecked handler, each only when
         /// IsChecked agrees with the event.
         /// </summary>
         private void cbxUsePaxton_Checked (object sender, RoutedEventArgs e) {
            if (cbxUsePaxton.IsChecked == true) {
                SetSetting("UsePaxton", "Y");
            }
        }

        private void cbxUsePaxton_Unchecked (object sender, RoutedEventArgs e) {
            if (cbxUsePaxton.IsChecked != true) {
                SetSetting("UsePaxton", "N");
            }
        }

        /// <summary>
        /// Runs on every text change, so each keystroke clears and rebuilds the connection settings
        /// on the object GetNet2Interface returns, using the typed text as the server name, and
        /// then tries to open a connection with errMsg filled by reference. An empty box does
        /// nothing.
        /// </summary>
        private void txtNet2ServerName_TextChanged (object sender, TextChangedEventArgs e) {
            string errMsg = null;

            if (txtNet2ServerName.Text.ToString() != "") {
                Net2Interface net2Interface = Net2Interface.GetNet2Interface(FrameworkControl);

                net2Interface.ClearDBConnection();
                net2Interface.SetDBConnection("SQLOLEDB");
                net2Interface.SelectConnection();
                net2Interface.SetGlobalConnection(txtNet2ServerName.Text);
                net2Interface.SetGlobalUsernamePassword("net2", "<net2-db-password>");

                if (!net2Interface.OpenConnection(ref errMsg)) {
                    SetSetting("NET2DatabaseServer", txtNet2ServerName.Text);
                    
                }          
            }
        }

        /// <summary>
        /// Needs a non-empty operator name. OperatorUtils is fetched from DataAccess and only
        /// created, with a connection opened, when none exists yet. The operator is then looked up
        /// by tenancy name and operator name. On a match it is selected, the previous new password
        /// moves to OldPassword, the typed password becomes the new one, the name is filled when
        /// blank, AddOperator runs, and the name and password settings are stored.
        /// </summary>
        private void txtNet2OperatorName_TextChanged (object sender, TextChangedEventArgs e) {
            string errMsg = null;

            if (txtNet2OperatorName.Text.ToString() != "" && txtNet2Password.Password != null) {
                Net2Interface net2Interface = Net2Interface.GetNet2Interface(FrameworkControl);
                OperatorUtils operatorUtils = DataAccess.GetOperatorUtils();

                if (operatorUtils == null) {
                    operatorUtils = DataAccess.NewOperatorUtils(net2Interface);

                    if (!net2Interface.OpenConnection(ref errMsg)) {

                        

                    }
                }
                net2Interface.SetOperator(txtNet2OperatorName.Text, txtNet2Password.Password);
                net2Interface.Operator.Live = true;
                net2Interface.Operator.Directory = 4;
                net2Interface.Operator.OID = -1;

                // FindTOIDFromName returns -1 when no operator matches, and then nothing is added
                // or saved.
                net2Interface.Operator.TOID = operatorUtils.FindTOIDFromName(net2Interface.Tenancy.Name, txtNet2OperatorName.Text);
                if (net2Interface.Operator.TOID != -1) {
                    net2Interface.SelectOperator();
                    if (net2Interface.Operator.NewPassword != null)
                        net2Interface.Operator.OldPassword = net2Interface.Operator.NewPassword;
                    net2Interface.Operator.NewPassword = txtNet2Password.Password;
                    if (string.IsNullOrEmpty(net2Interface.Operator.Name))
                        net2Interface.Operator.Name = txtNet2OperatorName.Text;

                    net2Interface.AddOperator();

                    SetSetting("NET2OperatorName", txtNet2OperatorName.Text);
                    SetSetting("NET2OperatorPassword", txtNet2Password.Password.ToString());
                    NotifyPropertyChanged("Net2OperationName");
                    NotifyPropertyChanged("Net2OperatorPassword");
                }
            }
        }



        /// <summary>
        /// Hides the placeholder text over the password box as soon as the box gains keyboard
        /// focus.
        /// </summary>
        private void txtNet2Password_GotKeyboardFocus (object sender, KeyboardFocusChangedEventArgs e) {
            txtPasswordOverlay.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// An empty password brings the placeholder back. A non-empty one re-runs the operator
        /// handler with a freshly built TextChangedEventArgs, whose values that handler does not
        /// read, so the typed password is applied without waiting for another name edit.
        /// </summary>
        private void txtNet2Password_LostFocus (object sender, RoutedEventArgs e) {
            if (txtNet2Password.Password == "") {
                txtPasswordOverlay.Visibility = Visibility.Visible;
            } else {
                txtPasswordOverlay.Visibility = Visibility.Hidden;

                txtNet2OperatorName_TextChanged(sender, new TextChangedEventArgs(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, UndoAction.None));
            }
        }

       

        /// <summary>
        /// Fills the shared Net2Interface, OperatorUtils and CredentialUtils fields on first use,
        /// each first from an existing instance and then by creating one when still null. The
        /// background task manager is started with them, a SYNCHRONISE task is queued, and the
        /// handler blocks while WaitForTaskFinish waits with a limit of 10000. A task not finished
        /// by then is logged with code 4053 and its task number; StopBackgroundTasks runs in both
        /// cases.
        /// </summary>
        private void btnSyncPaxton_Click (object sender, RoutedEventArgs e) {
            int tsk;
            string errmsg = null;

            if(Net2Interface == null)    
                Net2Interface = Net2Interface.GetNet2Interface(FrameworkControl);
            
            if (OperatorUtils == null)
                 OperatorUtils = DataAccess.GetOperatorUtils();

            if (OperatorUtils == null)
                OperatorUtils = DataAccess.NewOperatorUtils(Net2Interface);

            if (CredentialUtils == null)
                CredentialUtils = DataAccess.GetCredentialUtils();

            if (CredentialUtils == null)
                CredentialUtils = DataAccess.NewCredentialUtils(Net2Interface);

            if (BackgroundTaskManager == null) {
                BackgroundTaskManager = BackgroundTaskManager.GetBackgroundTaskManager();

                BackgroundTaskManager = BackgroundTaskManager.CreateBackgroundTaskManager();
            }

            BackgroundTaskManager background = BackgroundTaskManager;

            background.StartBackgroundTasks(Net2Interface, CredentialUtils, OperatorUtils);

            tsk = background.StartTask(new TaskType((int)BackgroundTaskManager.BackgroundTask.SYNCHRONISE), Net2Interface, CredentialUtils, OperatorUtils, false, false);
            if (!background.WaitForTaskFinish(tsk, 10000)) {
                Log(FrameworkControl, $"{this.GetType().Name }->{MethodBase.GetCurrentMethod().Name}", 4053, "Exception - Did not synchronise config" + " Repeat " + tsk, 1000, true, ref errmsg);
            }

            background.StopBackgroundTasks();
        }


        /// <summary>
        /// Runs a callback and turns any exception into a log entry with code 4052, so the caller
        /// never sees it.
        /// </summary>
        private void OpExecute (PaxtonCallback pc, object param) {
            try {
                pc(param);
            }
            catch (Exception err) {
                string errmsg = null;

                Log(FrameworkControl, $"{this.GetType().Name }->{MethodBase.GetCurrentMethod().Name}", 4052, err, 1000, true, ref errmsg);
            }
        }

        private void btnPaxtonRemove_Click (object sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// Callback signature with one untyped argument, as accepted by OpExecute.
        /// </summary>
        public delegate void PaxtonCallback(object param);

        #endregion

        #endregion

        #region Property Changed Event Handler
        /// <summary>
        /// Holds the arguments of the most recent notification; each call replaces it.
        /// </summary>
        PropertyChangedEventArgs eventArgs;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name. The name is not checked, so it must match a
        /// public property exactly for bindings to react.
        /// </summary>
        private void NotifyPropertyChanged (string propertyName) {
            eventArgs = new PropertyChangedEventArgs((propertyName));

            PropertyChangedEventHandler handler = PropertyChanged;

            if (PropertyChanged != null) {
                PropertyChanged(this, eventArgs);
            }                      
            
        }
        #endregion

        #region Paxton NetLinc

        #region Alter Default Cache Settings on Category Check
        /// <summary>
        /// The three pane radio buttons only relabel btnAdd: pane 1 for "Add Apb", pane 2 for "Add
        /// Cache", pane 3 for "Add Access Group".
        /// </summary>
        private void rbPane2_Checked (object sender, RoutedEventArgs e) {
            btnAdd.Content = "Add Cache";

        }
        private void rbPane1_Checked (object sender, RoutedEventArgs e) {
            btnAdd.Content = "Add Apb";

        }
        private void rbPane3_Checked (object sender, RoutedEventArgs e) {
            btnAdd.Content = "Add Access Group";
        }
        #endregion

        private void btnPaxtonRemove_2_Click(object sender, RoutedEventArgs e) {
        }


        /// <summary>
        /// Returns early when CheckPaxtonConnection reports no connection; otherwise closes the
        /// Net2Interface connection.
        /// </summary>
        private void btnSyncCard(object sender, RoutedEventArgs e) {

            if (!CheckPaxtonConnection()) {
                return;
            }

            Net2Interface.CloseConnection();
        }

        /// <summary>
        /// Replaces the Net2Interface field before connecting. After the server search and the
        /// single operator read the connection is closed, and the server box is filled only when
        /// the ini file's Database section has exactly one Hostname value; zero or several leave
        /// the box as it was. Setting that text raises txtNet2ServerName_TextChanged, which
        /// rebuilds and opens a connection with the new name. Any exception is logged with code
        /// 4054 and its message rather than rethrown.
        /// </summary>
        private void btnSearchServer_Click (object sender, RoutedEventArgs e) {
            Net2Interface = Net2Interface.GetNet2Interface(FrameworkControl);
            Operator op;

            try {
                Net2Interface.CreateDBConnection();
                Net2Interface.SearchAndHighlightNet2Server();
                Net2Interface.SelectConnection();
                // Reads the first operator once, so the UI thread is not held when none can be
                // read.
                Net2Interface.GetOperatorFirst(out op);
                Net2Interface.CloseConnection();
                if (IniFile.ValueCount("Database", "Hostname") == 1)
                    txtNet2ServerName.Text = IniFile.Value("Database", "Hostname");
            }
            catch (Exception ex) {
                string msg;

                // The message is assigned inside the argument list and the same variable is then
                // passed by reference.
                Log(FrameworkControl, this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name, 4054, msg = ex.Message, 0, false, ref msg);
            }

        }

        /// <summary>
        /// Builds a one-row table only when both mui.Installation and mui.Contractor are set, and
        /// the row count then picks one of two switch blocks. Both blocks map the same five button
        /// names to the same handlers, so that check does not change which handler runs, and any
        /// other button name does nothing.
        /// </summary>
        private void NetLincButton_Click (object sender, RoutedEventArgs e) {
            Button NetLincButton = (Button)sender;

            DataTable dtNetLinc = new DataTable();

            if (mui.Installation != null) {
                if (mui.Contractor != null) {
                    dtNetLinc.Columns.Add("Install");

                    dtNetLinc.Columns.Add("Contractor");

                    dtNetLinc.Rows.Add(new object[] { true, "NetLinc For Contractors" });
                }
            }
           
            if (dtNetLinc.Rows.Count == 1) {
                switch (NetLincButton.Name) {
                    case ("btnSyncPaxton"): {
                            btnSyncPaxton_Click(sender, e);
                        }
                            break;
                    case ("btnSyncCard"): {
                            btnSyncCard(sender, e);
                        }
                        break;
                    case ("btnSearchServer"): {
                            btnSearchServer_Click(sender, e);
                        }
                        break;
                    case ("btnNetLincPinRemove"): {
                            btnPaxtonRemove_Click(sender, e);
                        }
                        break;
                    case ("btnNetLincCardRemove"): {
                            btnPaxtonRemove_2_Click(sender, e);
                        }
                        break;

                }
            } else {
                switch (NetLincButton.Name) {
                    case ("btnSyncPaxton"): {

                            btnSyncPaxton_Click(sender, e);
                        }
                        break;
                    case ("btnSyncCard"): {
                            btnSyncCard(sender, e);
                        }
                        break;
                    case ("btnSearchServer"): {
                            btnSearchServer_Click(sender, e);
                        }
                        break;
                    case ("btnNetLincPinRemove"): {
                            btnPaxtonRemove_Click(sender, e);
                        }
                        break;
                    case ("btnNetLincCardRemove"): {
                            btnPaxtonRemove_2_Click(sender, e);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Appends a new WifiPW entry holding the password box text and saves it by name. A result
        /// of -1 removes the entry again; otherwise the else branch, which covers the whole
        /// foreach, copies the three PIN texts onto every device in Net2DeviceList. A successful
        /// save leaves the entry in Settings, so another click adds a second entry with the same
        /// name, and Find elsewhere returns the first.
        /// </summary>
        private void btnSaveInstallDefaults_Click (object sender, RoutedEventArgs e) {
            SystemSettings Setting = new SystemSettings();

            Setting.Name = "WifiPW";
            Setting.Setting = WiFiPW.Password;

            FrameworkControl.Settings.Add(Setting);

            if (FrameworkControl.SaveSetting("WifiPW") == -1) {
                FrameworkControl.Settings.Remove(Setting);
            } else

                foreach (Net2Devices Net2Device in Net2DeviceList) {
                Net2Device.PermanentUnlockPIN = PermanentUnlockPW.Text;
                Net2Device.TemporaryUnlockPIN = TemporaryUnlockPW.Text;
                Net2Device.MasterLockPIN = MasterLockPW.Text;
            }
        }

        #endregion

        #region Design

        #region DataSource
        /// <summary>
        /// Thirteen entries, each three comma-separated fields: a control type name, a bind field
        /// and a caption. Their order lines up with index cases 0 to 12 in checkVisualUsers, where
        /// both 10 and 11 are uctReporting; case 13 there has no entry here. Entries written with
        /// "+" produce the same single strings as the unsplit ones.
        /// </summary>
        public static List<string> _usercontrol = new List<string>
            {
                "uctMessaging,---bind strings---,Messaging",
                "uctSystemUser,---bind strings---,System Users",
                "uctCompany" + ",---bind strings---" + ",Companies",
                "uctTraining,---bind strings---,Training",
                "uctResponse" + ",---bind strings---" + ",Responses",
                "uctVisitType" + ",---bind strings---" + ",Visit Types",
                "uctPrintSelect" + ",---bind strings---" + ",---bind strings---",
                "uctAdministrator" + ",---bind strings---" + ",---bind strings---",
                "uctArchive" + ",---bind strings---" + ",Archive",
                "uctVisitorImports_2" + ",---bind strings---" + ",Import",
                "uctReporting" + ",---bind strings---" + ",Exports",
                "uctReporting" + ",---bind strings---" + ",Paxton",
                "uctVisitorTypes" + ",---bind strings---" + ",Visitor Types"
            };
        #endregion

        #region Event Handling




        /// <summary>
        /// Walks SiteConfig.StyleSheets recursively from index j. For each sheet it simulates a
        /// left mouse-down on the sheet's design element and compares the returned element with the
        /// sheet's Resource by their DataContext strings; equal means true. A null Resource or a
        /// null returned element ends the walk with false. Any exception, such as the one thrown
        /// when j passes the end of a list or array, falls back to checkVisualUsers(i); with three
        /// sheets and no match, j reaches 3, the read fails and the visual-child search decides.
        /// </summary>
        private bool checkStyleSheets (int i, int j) {
            try {
                StyleSheet ss = SiteConfig.StyleSheets[j];
                IDesignElement ie = ss.Design as IDesignElement;
                MouseButtonEventArgs e = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                UIElement a = ie.OnDesignMouseDown(e);


                // Resource is checked only after OnDesignMouseDown has run, so the simulated click
                // happens even for a sheet with no Resource.
                if (ss.Resource == null)
                    return false;

                if (a == null)
                    return false;            

                if ((string)ss.Resource.DataContext == (string)a.GetValue(DataContextProperty)) {
                    return true;
                }

                if (checkStyleSheets(i, j + 1))
                    return true;

                return false;

            }
            catch {
                if (checkVisualUsers(i))
                    return true;                

                return false;
            }
            
         
        }

        /// <summary>
        /// Elements sharing the DataContext of the last isolated rectangle; their strokes are reset
        /// the next time a rectangle is isolated.
        /// </summary>
        public List<UIElement> rctSelected = new List<UIElement>();

        /// <summary>
        /// Elements hidden with Opacity 0 during isolation; rectangle_MouseDown restores them to
        /// full opacity when a red-stroked rectangle is double-clicked while its type differs from
        /// the combo's text.
        /// </summary>
        public List<UIElement> rctNotSelected = new List<UIElement>();

        /// <summary>
        /// Acts on double-clicks only. It scans stkSample for the first child whose DataContext
        /// string equals the clicked rectangle's and stops at the first such child that is a
        /// Rectangle. With matching combo text and a red, gray or dark slate gray stroke, that type
        /// is isolated: strokes reset and every other element with a DataContext is hidden and
        /// recorded. A red stroke with non-matching text shows hidden elements again. For children
        /// "A", "B", "A" and a double-click on "A" with text "A", both "A" entries are selected and
        /// "B" is hidden.
        /// </summary>
        private void rectangle_MouseDown (object sender, MouseButtonEventArgs e) {
            if (e.ClickCount == 2) {
                System.Windows.Shapes.Rectangle rectangle = (System.Windows.Shapes.Rectangle)sender;

                SiteConfig.CheckingStyleSheets = true;

                int i = 0;

                foreach (UIElement item in stkSample.Children) {
                    if (item.GetValue(DataContextProperty) != null)
                        if ((string)item.GetValue(DataContextProperty) == (string)rectangle.DataContext) {


                            if (item is System.Windows.Shapes.Rectangle) {
                                System.Windows.Shapes.Rectangle rct = (System.Windows.Shapes.Rectangle)item;

                                // Brushes are compared by reference, not by colour, so a
                                // separately created brush of the same colour does not match.
                                if (rct.Stroke == Brushes.Red) {

                                    if ((string)rectangle.DataContext == (string)cbxSettingType.Text) {
                                        rct.Stroke = Brushes.DarkSlateGray;

                                        for (int j = 0; rctSelected.Count > j; j++) {
                                            ((System.Windows.Shapes.Shape)rctSelected[j]).Stroke = Brushes.DarkSlateGray;
                                        }

                                        rctSelected.Clear();

                                        rctNotSelected.Clear();

                                        for (int j = 0; j < stkSample.Children.Count; j++) {
                                            if (((FrameworkElement)stkSample.Children[j]).DataContext != null) {
                                                if ((string)((FrameworkElement)stkSample.Children[j]).DataContext != (string)rectangle.DataContext) {
                                                    rctNotSelected.Add(stkSample.Children[j]);
                                                    stkSample.Children[j].Opacity = 0.0;
                                                } else {
                                                    rctSelected.Add(stkSample.Children[j]);
                                                }
                                            }
                                        }

                                        return;
                                    }


                                    rct.Stroke = Brushes.DarkSlateGray;

                                    foreach (UIElement elem in rctNotSelected) {
                                        elem.Opacity = 1.0;
                                    }

                                    rctNotSelected.Clear();

                                    return;

                                } else if ((string)rectangle.DataContext == (string)cbxSettingType.Text) {
                                    if (rct.Stroke == Brushes.Gray || rct.Stroke == Brushes.DarkSlateGray) {
                                        rct.Stroke = Brushes.DarkSlateGray;

                                        for (int j = 0; rctSelected.Count > j; j++) {
                                            ((System.Windows.Shapes.Shape)rctSelected[j]).Stroke = Brushes.DarkSlateGray;
                                        }

                                        rctSelected.Clear();

                                        rctNotSelected.Clear();

                                        for (int j = 0; j < stkSample.Children.Count; j++) {
                                            if (((FrameworkElement)stkSample.Children[j]).DataContext != null) {
                                                if ((string)((FrameworkElement)stkSample.Children[j]).DataContext != (string)rectangle.DataContext) {
                                                    rctNotSelected.Add(stkSample.Children[j]);
                                                    stkSample.Children[j].Opacity = 0.0;
                                                } else {
                                                    rctSelected.Add(stkSample.Children[j]);
                                                }
                                            }
                                        }

                                        return;
                                    }
                                }

                                return;
                            }

                            i += 1;
                        } else { i += 1; }
                }
            }
        }

        /// <summary>
        /// Recursively tests the visual children of SiteConfig.Content from index i, one per call,
        /// returning false when there are no children or i reaches the count. A UserControl child
        /// matches when its type is the one picked by cbxSettingType.SelectedIndex, from 0 for
        /// uctMessaging to 13 for uctEnvoy. For example, with index 1 and uctSystemUser as the
        /// third child, the calls for 0 and 1 fail and the call for 2 returns true. Recursion depth
        /// grows with the number of children.
        /// </summary>
        private bool checkVisualUsers (int i) {
            int c = VisualTreeHelper.GetChildrenCount(SiteConfig.Content);

            if (c == 0) {
                return false;
            } else if (i == c) {
                return false;
            }
            if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is System.Windows.Controls.UserControl) {
                switch (cbxSettingType.SelectedIndex) {
                    case (0):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctMessaging) {
                            return true;
                        };
                        break;
                    case (1):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctSystemUser) {
                            return true;
                        };
                        break;
                    case (2):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctCompany) {
                            return true;
                        };
                        break;
                    case (3):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctTraining) {
                            return true;
                        };
                        break;
                    case (4):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctResponse) {
                            return true;
                        };
                        break;
                    case (5):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctVisitType) {
                            return true;
                        };
                        break;
                    case (6):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctPrintSelect) {
                            return true;
                        };
                        break;
                    case (7):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctAdministrator) {
                            return true;
                        };
                        break;
                    case (8):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctArchive) {
                            return true;
                        };
                        break;
                    case (9):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctVisitorImports_2) {
                            return true;
                        };
                        break;
                    case (10):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctReporting) {
                            return true;
                        };
                        break;
                    case (11):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctReporting) {
                            return true;
                        };
                        break;
                    case (12):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctVisitorTypes) {
                            return true;
                        };
                        break;
                    case (13):
                        if ((UIElement)VisualTreeHelper.GetChild(SiteConfig.Content, i) is uctEnvoy) {
                            return true;
                        };
                        break;
                }
            }

            if (checkVisualUsers(i + 1))
                return true;

            return false;
        }

        /// <summary>
        /// Marks SiteConfig as checking style sheets, then tries three ways to match the chosen
        /// type. A stkSample child whose DataContext string equals the combo's text is passed to
        /// item_MouseDown with null arguments and the method returns there. Otherwise a style-sheet
        /// match, and failing that a visual-child match, hides stkSample; both of those paths clear
        /// the flag and raise notifications for StyleSheets and Selected.
        /// </summary>
        private void cbxSettingType_SelectionChanged (object sender, SelectionChangedEventArgs e) {            
            SiteConfig.CheckingStyleSheets = true;

            int i = 0;            

            foreach (UIElement item in stkSample.Children) {
                if (item.GetValue(DataContextProperty) != null)
                    if ((string)item.GetValue(DataContextProperty) == cbxSettingType.Text) {
                        item_MouseDown(item, null);
                        return;
                    }
            }

            if (checkStyleSheets(0, 0)) {
                stkSample.Visibility = Visibility.Hidden;

                SiteConfig.CheckingStyleSheets = false;

                NotifyPropertyChanged("StyleSheets");
                NotifyPropertyChanged("Selected");

                return;
            }

            if (checkVisualUsers(0)){
                stkSample.Visibility = Visibility.Hidden;               
            }

            SiteConfig.CheckingStyleSheets = false;

            NotifyPropertyChanged("StyleSheets");
            NotifyPropertyChanged("Selected");
        }

        #endregion

        #region Settings Methods

        private void Picker_SelectedColorChanged (object sender, RoutedPropertyChangedEventArgs<Color> e) {

        }


        public delegate bool FindObject (ref bool item, int i, object myControl);

        public delegate void ChangeObject (int i, bool bf, bool other, object myControl);

        #endregion

        #endregion

        #region Sound Alerts
        private void cmbSoundCheckinSuccessful_SelectionChanged (object sender, SelectionChangedEventArgs e) {

        }

        private void btnSoundCheckinSuccessful_Click (object sender, RoutedEventArgs e) {

        }

        private void cmbSoundCheckinUnsuccessful_SelectionChanged (object sender, SelectionChangedEventArgs e) {

        }

        private void btnSoundCheckinUnsuccessful_Click (object sender, RoutedEventArgs e) {

        }

        private void cmbSoundCheckoutSuccessful_SelectionChanged (object sender, SelectionChangedEventArgs e) {

        }

        private void btnSoundCheckoutSuccessful_Click (object sender, RoutedEventArgs e) {

        }

        private void btnSoundUpload_Click (object sender, RoutedEventArgs e) {

        }
        #endregion

        #region Scanner Input

        #region RS232
        
        /// <summary>
        /// Stores ReceiveRS232FromScannerType with SettingFiles.Sites, creates the first scanner
        /// when none exists and hands it to the login control, then lists serial ports into
        /// cbxComPorts: those from GetSerialPorts first, then the local ones. Items are appended on
        /// every call, so ticking the box again adds the same ports a second time. Errors while
        /// listing are swallowed and the drop-down opens regardless, possibly empty.
        /// </summary>
        private void chkUserRS232_Checked (object sender, RoutedEventArgs e)
                {
                    SetSetting("ReceiveRS232FromScannerType", "Y", SettingFiles.Sites);

                    if (Scanner == null) {
                        if (Scanner == null) Scanner = FrameworkControl.NewCamera();

                        if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera = Scanner;
                    }

                    List<string> ListOfLocalPorts = new List<string>();
                    List<string> ListOfPorts = new List<string>();
                    try {
                        PhidgetProperties.GetLocalSerialPorts(ref ListOfLocalPorts);
                        PhidgetProperties.GetSerialPorts(ref ListOfPorts);

                        if (ListOfPorts.Count > 0) {
                            for (int i = 0; i <= ListOfPorts.Count - 1; i++) {
                                cbxComPorts.Items.Add(ListOfPorts[i]);
                            }
                        }
                        if (ListOfLocalPorts.Count > 0) {
                            for (int i = 0; i <= ListOfLocalPorts.Count - 1; i++) {
                                cbxComPorts.Items.Add(ListOfLocalPorts[i]);
                            }
                        }
                    }
                    catch {
                    }

                    cbxComPorts.IsDropDownOpen = true;
                }

        /// <summary>
        /// Only reopens the drop-down; it does not list the ports again.
        /// </summary>
        private void btnReScanProts_Click (object sender, RoutedEventArgs e) {
            cbxComPorts.IsDropDownOpen = true;
        }

     

        /// <summary>
        /// Second-scanner copy of chkUserRS232_Checked using Scanner2, the login control's Camera2,
        /// cbxComPorts2 and ReceiveRS232FromScannerType2; it hands Scanner2 to the login control on
        /// every call, not only when creating it.
        /// </summary>
        private void chkUserRS2322_Checked (object sender, RoutedEventArgs e) {
            SetSetting("ReceiveRS232FromScannerType2", "Y", SettingFiles.Sites);

            if (Scanner2 == null) Scanner2 = FrameworkControl.NewCamera();

            if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera2 = Scanner2;
            

            List<string> ListOfLocalPorts = new List<string>();
            List<string> ListOfPorts = new List<string>();
            try {
                PhidgetProperties.GetLocalSerialPorts(ref ListOfLocalPorts);
                PhidgetProperties.GetSerialPorts(ref ListOfPorts);

                if (ListOfPorts.Count > 0) {
                    for (int i = 0; i <= ListOfPorts.Count - 1; i++) {
                        cbxComPorts2.Items.Add(ListOfPorts[i]);
                    }
                }
                if (ListOfLocalPorts.Count > 0) {
                    for (int i = 0; i <= ListOfLocalPorts.Count - 1; i++) {
                        cbxComPorts2.Items.Add(ListOfLocalPorts[i]);
                    }
                }
            }
            catch {
            }

            cbxComPorts2.IsDropDownOpen = true;
        }

        private void btnReScanPorts2_Click (object sender, RoutedEventArgs e) {
            cbxComPorts2.IsDropDownOpen = true;
        }
        #endregion

        #region USB
        /// <summary>
        /// Creates the first scanner when needed, shares it with the login control and sets its
        /// device type to "barcode". If listing devices fails, the host shows the scanner's message
        /// for ten seconds; otherwise DeviceIndex becomes the position of CGlobals.DeviceName in
        /// DeviceNames, so with names "X", "Y", "Z" and a saved name "Y" the index is 1. A later
        /// duplicate overwrites an earlier one, and no match leaves the index unchanged. The clear
        /// and change buttons are enabled only when at least one device name exists.
        /// </summary>
        private void chkUseUSB_Checked (object sender, RoutedEventArgs e) {
            SetSetting("ReceiveUSBFromScannerType", "Y");

            if (Scanner == null) Scanner = FrameworkControl.NewCamera();

            if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera = Scanner;

            if (Scanner != null) {
                Scanner.DeviceType = "barcode";

                if (!Scanner.ListCameraDevices()) {
                    InstaFeedback("Camera Error - " + Scanner.Message, new TimeSpan(0, 0, 10));
                } else {
                    int iter = 0;
                    foreach (string devname in Scanner.DeviceNames) {
                        if ((CGlobals.DeviceName == devname))
                            Scanner.DeviceIndex = iter;
                        iter += 1;
                    }
                }

                if (Scanner.DeviceNames.Length > 0) {
                    btnClearBarcodeCamera.IsEnabled = true;
                    btnChangeBarcodeCamera.IsEnabled = true;
                    txbBarcodeCameraName.Text = CGlobals.DeviceName;
                } else {
                    btnClearBarcodeCamera.IsEnabled = false;
                    btnChangeBarcodeCamera.IsEnabled = false;
                    txbBarcodeCameraName.Text = "";
                }
            }
        }

        private void btnReScanPorts_Click (object sender, RoutedEventArgs e) {
            cbxComPorts.IsDropDownOpen = true;
        }

        /// <summary>
        /// Starts with direction 0 and reads the radio buttons from a fixed path: the second child
        /// of grdPeripheralScanner must be a Grid whose first child is a ContentControl holding a
        /// Panel. rbEntranceOnly1 ticked gives 1, rbExitOnly1 ticked gives -1, and anything else
        /// keeps 0. The owner window is darkened before the scanner form opens at point (10, 50)
        /// with that direction.
        /// </summary>
        private void btnVirtualScanner_Click (object sender, RoutedEventArgs e) {

            vrtScannerType1Direction = 0;

            // Once.MyDark's parent must be a Window whose Owner is a DarkWindow; a null parent
            // skips the darkening.
            Window win = (Window)Once.MyDark.Parent;
            
            if (win != null)  ((DarkWindow)win.Owner).Darken();

            UIElementCollection uic = ((Panel)((ContentControl)((Grid)grdPeripheralScanner.Children[1]).Children[0]).Content).Children;

            foreach (UIElement item in uic) {
                if (((FrameworkElement)item).Name == "rbEntranceOnly1") {
                    if (((RadioButton)item).IsChecked == true) vrtScannerType1Direction = 1;
                } else if (((FrameworkElement)item).Name == "rbExitOnly1") {
                    if (((RadioButton)item).IsChecked == true) vrtScannerType1Direction = -1;
                }
            }

            frmVirtualScanner VirtualScanner = new frmVirtualScanner(FrameworkControl);

            

            VirtualScanner.ShowScanner(new Point(10, 50), vrtScannerType1Direction);

            VirtualScanner = null;
        }

        /// <summary>
        /// Same steps as chkUseUSB_Checked for the second scanner, matching CGlobals.DeviceName2
        /// and driving the second set of buttons and caption.
        /// </summary>
        private void chkUseUSB2_Checked (object sender, RoutedEventArgs e) {
            SetSetting("ReceiveUSBFromScannerType2", "Y");

            if (Scanner2 == null) Scanner2 = FrameworkControl.NewCamera();

            if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera2 = Scanner2;

            if (Scanner2 != null) {
                Scanner2.DeviceType = "barcode";

                if (!Scanner2.ListCameraDevices()) {
                    InstaFeedback("Camera Error - " + Scanner2.Message, new TimeSpan(0, 0, 10));
                } else {
                    int iter = 0;
                    foreach (string devname in Scanner2.DeviceNames) {
                        if ((CGlobals.DeviceName2 == devname))
                            Scanner2.DeviceIndex = iter;
                        iter += 1;
                    }
                }

                if (Scanner2.DeviceNames.Length > 0) {
                    btnClearBarcodeCamera2.IsEnabled = true;
                    btnChangeBarcodeCamera2.IsEnabled = true;
                    txbBarcodeCameraName2.Text = CGlobals.DeviceName2;
                } else {
                    btnClearBarcodeCamera2.IsEnabled = false;
                    btnChangeBarcodeCamera2.IsEnabled = false;
                    txbBarcodeCameraName2.Text = "";
                }
            }
        }

        /// <summary>
        /// Same as btnVirtualScanner_Click but reads the third child of grdPeripheralScanner and
        /// the second set of radio buttons; the result goes into the same vrtScannerType1Direction
        /// field.
        /// </summary>
        private void btnVirtualScanner2_Click (object sender, RoutedEventArgs e) {
            vrtScannerType1Direction = 0;

            Window win = (Window)Once.MyDark.Parent;

            if (win != null)  ((DarkWindow)win.Owner).Darken();

            UIElementCollection uic = ((Panel)((ContentControl)((Grid)grdPeripheralScanner.Children[2]).Children[0]).Content).Children;

            foreach (UIElement item in uic) {
                if (((FrameworkElement)item).Name == "rbEntranceOnly2") {
                    if (((RadioButton)item).IsChecked == true) vrtScannerType1Direction = 1;
                } else if (((FrameworkElement)item).Name == "rbExitOnly2") {
                    if (((RadioButton)item).IsChecked == true) vrtScannerType1Direction = -1;
                }
            }

            frmVirtualScanner VirtualScanner = new frmVirtualScanner(FrameworkControl);

            VirtualScanner.ShowScanner(new Point(10, 50), vrtScannerType1Direction);

            VirtualScanner = null;
        }
        #endregion

        #region Barcode Cameras

        /// <summary>
        /// Host callback raised after a barcode camera has been chosen; it is null-checked before
        /// use.
        /// </summary>
        public delegate void CameraRebootDelegate();
        public CameraRebootDelegate CameraRebootEvent;

        /// <summary>
        /// Creates and shares the first scanner when needed and sets its type to "barcode". A
        /// listing failure is reported through InstaFeedback, yet the selection form still opens
        /// with whatever the scanner holds; CameraRebootEvent runs once ShowCameraSelect returns.
        /// </summary>
        private void btnChangeBarcodeCamera_Click (object sender, RoutedEventArgs e) {
            if (Scanner == null) Scanner = FrameworkControl.NewCamera();

            if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera = Scanner;

            Scanner.DeviceType = "barcode";

            if (!Scanner.ListCameraDevices()) {
                InstaFeedback("Camera Error - " + Scanner.Message, new TimeSpan(0, 0, 10));
            }

            frmCamerasNames frCamera = new frmCamerasNames(Scanner);

            frCamera.ShowCameraSelect();

            if (CameraRebootEvent != null) {
                CameraRebootEvent();
            }
        }

        /// <summary>
        /// Clears the saved device name and this control's scanner reference, disables both buttons
        /// and empties the caption; the next change or USB tick creates a new scanner.
        /// </summary>
        private void btnClearBarcodeCamera_Click (object sender, RoutedEventArgs e) {
            CGlobals.DeviceName = null;
            Scanner = null;
            btnClearBarcodeCamera.IsEnabled = false;
            btnChangeBarcodeCamera.IsEnabled = false;
            txbBarcodeCameraName.Text = "";
        }

        /// <summary>
        /// Second-camera copy of btnChangeBarcodeCamera_Click using Scanner2 and the login
        /// control's Camera2.
        /// </summary>
        private void btnChangeBarcodeCamera2_Click (object sender, RoutedEventArgs e) {
            if (Scanner2 == null) Scanner2 = FrameworkControl.NewCamera();

            if ((uctLogin)FrameworkControl.UCLogin != null) ((uctLogin)FrameworkControl.UCLogin).Camera2 = Scanner2;

            Scanner2.DeviceType = "barcode";

            if (!Scanner2.ListCameraDevices()) {
                InstaFeedback("Camera Error - " + Scanner2.Message, new TimeSpan(0, 0, 10));
            }

            frmCamerasNames frCamera = new frmCamerasNames(Scanner2);

            frCamera.ShowCameraSelect();

            if (CameraRebootEvent != null) {
                CameraRebootEvent();
            }
        }

        private void btnClearBarcodeCamera2_Click (object sender, RoutedEventArgs e) {
            CGlobals.DeviceName2 = null;
            Scanner2 = null;

            btnClearBarcodeCamera2.IsEnabled = false;
            btnChangeBarcodeCamera2.IsEnabled = false;
            txbBarcodeCameraName2.Text = "";
        }

        /// <summary>
        /// Writes PhotoCaptureOneClickMode "Y" only if the box really is ticked when the event
        /// arrives; the Unchecked handler likewise writes "N" only when it is cleared.
        /// </summary>
        private void chkPhotoCaptureOneClickMode_Checked (object sender, RoutedEventArgs e) {
            if (chkPhotoCaptureOneClickMode.IsChecked == true) {
                SetSetting("PhotoCaptureOneClickMode", "Y");
            }
        }

        private void chkPhotoCaptureOneClickMode_Unchecked (object sender, RoutedEventArgs e) {
            if (chkPhotoCaptureOneClickMode.IsChecked == false) {
                SetSetting("PhotoCaptureOneClickMode", "N");
            }
        }
        #endregion

        #region Badge Signature Tablet

        /// <summary>
        /// Ignores a null selection. Saves the chosen item's text as ActiveElo and creates a new
        /// EloInterface for it on every change. Pen handlers are attached only where the new object
        /// has none, and its Client is pointed at the element named "EloClient" in the login
        /// control; FindName returns null when no such name is registered, which leaves Client
        /// null.
        /// </summary>
        private void cbxSignatureTablet_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            if (((ComboBox)sender).SelectedItem != null) {
                SetSetting("ActiveElo", ((ComboBox)sender).SelectedItem.ToString());
                
                sigCapt = new EloInterface(FrameworkControl, ((ComboBox)sender).SelectedItem.ToString());

                if (sigCapt.PenDown == null) {
                    sigCapt.PenDown = SignaturePenDown;
                }

                if (sigCapt.PenUp == null) {
                    sigCapt.PenUp = SignaturePenUp;
                }

                // Rectangle here is System.Windows.Shapes.Rectangle, brought in by the using
                // directive.
                Rectangle Eloclient = (Rectangle)((FrameworkElement)FrameworkControl.UCLogin).FindName("EloClient");


                if (sigCapt.Client != Eloclient) {

                    sigCapt.Client = Eloclient;
                }
            }
        }

        /// <summary>
        /// Each item of this combo must be an object array whose second element is a ComboBoxItem;
        /// that item's Content text is saved as SignatureText.
        /// </summary>
        private void cbxSignatureTabletText_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            if (((ComboBox)sender).SelectedItem != null) {
                SetSetting("SignatureText", ((ComboBoxItem)((object[])(((ComboBox)sender).SelectedItem))[1]).Content.ToString());
            }
        }

        /// <summary>
        /// Each of the four texts is saved on its own: a new entry is appended, saved by name, and
        /// removed again when SaveSetting returns -1, so one failed save does not stop the others.
        /// txtSigLine1 goes to DeviceAccessPointSSID, txtSigLine2 to SignatureRequestText,
        /// txtSigLine3 to SignatureExplainText and txtSigLine4 to SignatureOptOutText. The texts
        /// are then copied to the signature object and the login control whatever the save results
        /// were.
        /// </summary>
        private void btnSaveSigTabletText_Click (object sender, RoutedEventArgs e) {
            SystemSettings Setting = new SystemSettings();

            Setting.Name = "DeviceAccessPointSSID";
            Setting.Setting = txtSigLine1.Text;

            FrameworkControl.Settings.Add(Setting);

            if (FrameworkControl.SaveSetting("DeviceAccessPointSSID") == -1) {
                FrameworkControl.Settings.Remove(Setting);
            }

            Setting = new SystemSettings();

            Setting.Name = "SignatureRequestText";
            Setting.Setting = txtSigLine2.Text;

            FrameworkControl.Settings.Add(Setting);

            if (FrameworkControl.SaveSetting("SignatureRequestText") == -1) {
                FrameworkControl.Settings.Remove(Setting);
            }

            Setting = new SystemSettings();

            Setting.Name = "SignatureExplainText";
            Setting.Setting = txtSigLine3.Text;

            FrameworkControl.Settings.Add(Setting);

            if (FrameworkControl.SaveSetting("SignatureExplainText") == -1) {
                FrameworkControl.Settings.Remove(Setting);
            }

            Setting = new SystemSettings();

            Setting.Name = "SignatureOptOutText";
            Setting.Setting = txtSigLine4.Text;

            FrameworkControl.Settings.Add(Setting);

            if (FrameworkControl.SaveSetting("SignatureOptOutText") == -1) {
                FrameworkControl.Settings.Remove(Setting);
            }

            if (sigCapt != null) sigCapt.BasicText = txtSigLine3.Text;

            FrameworkControl.UCLogin.PrintUsername = txtSigLine1.Text;
            FrameworkControl.UCLogin.WelcomeText = txtSigLine2.Text;
            FrameworkControl.UCLogin.Corporation = txtSigLine4.Text;

            // Client is looked up again so the signature object points at the login control's
            // current "EloClient" element.
            if (sigCapt != null) sigCapt.Client = (Rectangle)((FrameworkElement)FrameworkControl.UCLogin).FindName("EloClient");

        }
        #endregion

        #region Thermal Printers
        /// <summary>
        /// Opens the printer picker seeded with the current badge printer, its side and the shared
        /// printer lists. Only a true DialogResult with a selected printer changes anything: the
        /// global printer and caption, the side taken from txtBadgePrintedSide, the shared lists
        /// and PrinterCheck. The badge preview for the current visit is then rebuilt through a new
        /// check-out queue.
        /// </summary>
        private void btnPickBadgePrinter_Click (object sender, RoutedEventArgs e) {
            PrintSelect PrintSelectFrame = new PrintSelect();

            PrintSelectFrame.PrinterCheck = PrinterCheck;
            PrintSelectFrame.DefaultPrinter = CGlobals.Printer;
            PrintSelectFrame.DefaultPrinterSide = CGlobals.PrinterSide;
            PrintSelectFrame.LocalPrinters = LocalPrinters;
            PrintSelectFrame.NetworkPrinters = NetworkPrinters;
            PrintSelectFrame.ShowPrintersList();

            if (PrintSelectFrame.DialogResult == true) {
                if (PrintSelectFrame.SelectedPrinter != null) {
                    CGlobals.Printer = PrintSelectFrame.SelectedPrinter;
                    txbBadgePrinter.Text = PrintSelectFrame.SelectedPrinter;

                    CGlobals.PrinterSide = txtBadgePrintedSide.Text;

                    CGlobals.LocalPrinters = LocalPrinters;
                    CGlobals.NetworkPrinters = NetworkPrinters;

                    PrinterCheck = PrintSelectFrame.CheckPrinters;

                    FrameworkControl.NewCheckOutQueue().Display = Visit.CreateBadge(Visit.Visitor, Visit.Visit);
                }
            }

            PrintSelectFrame.DialogResult = false;
        }

        /// <summary>
        /// Same flow for CGlobals.MonochromePrinter and its side, without rebuilding a badge.
        /// </summary>
        private void btnPickCardPrinter_Click (object sender, RoutedEventArgs e) {
            PrintSelect PrintSelectFrame = new PrintSelect();

            PrintSelectFrame.PrinterCheck = PrinterCheck;
            PrintSelectFrame.DefaultPrinter = CGlobals.MonochromePrinter;
            PrintSelectFrame.DefaultPrinterSide = CGlobals.MonochromePrinterSide;
            PrintSelectFrame.LocalPrinters = LocalPrinters;
            PrintSelectFrame.NetworkPrinters = NetworkPrinters;
            PrintSelectFrame.ShowPrintersList();

            if (PrintSelectFrame.DialogResult == true) {
                if (PrintSelectFrame.SelectedPrinter != null) {
                    CGlobals.MonochromePrinter = PrintSelectFrame.SelectedPrinter;
                    txbCardPrinter.Text = PrintSelectFrame.SelectedPrinter;

                    CGlobals.MonochromePrinterSide = txtCardPrintedSide.Text;

                    CGlobals.LocalPrinters = LocalPrinters;
                    CGlobals.NetworkPrinters = NetworkPrinters;

                    PrinterCheck = PrintSelectFrame.CheckPrinters;
                }
            }
        }

        /// <summary>
        /// Same flow for CGlobals.ThermalPrinter, with the side read from txtThermalPrintedSide.
        /// </summary>
        private void btnPickThermalPrinter_Click (object sender, RoutedEventArgs e) {
            PrintSelect PrintSelectFrame = new PrintSelect();

            PrintSelectFrame.PrinterCheck = PrinterCheck;
            PrintSelectFrame.DefaultPrinter = CGlobals.ThermalPrinter;
            PrintSelectFrame.DefaultPrinterSide = CGlobals.ThermalPrinterSide;
            PrintSelectFrame.NetworkPrinters = NetworkPrinters;
            PrintSelectFrame.LocalPrinters = LocalPrinters;
            PrintSelectFrame.ShowPrintersList();

            if (PrintSelectFrame.DialogResult == true) {
                if (PrintSelectFrame.SelectedPrinter != null) {
                    CGlobals.ThermalPrinter = PrintSelectFrame.SelectedPrinter;
                    txbThermalPrinter.Text = PrintSelectFrame.SelectedPrinter;

                    CGlobals.ThermalPrinterSide = txtThermalPrintedSide.Text;

                    CGlobals.LocalPrinters = LocalPrinters;
                    CGlobals.NetworkPrinters = NetworkPrinters;

                    PrinterCheck = PrintSelectFrame.CheckPrinters;
                }
            }
        }

        /// <summary>
        /// Same flow for CGlobals.ReportPrinter, with the side read from txtReportPrintedSide.
        /// </summary>
        private void btnPickReportPrinter_Click (object sender, RoutedEventArgs e) {
            PrintSelect PrintSelectFrame = new PrintSelect();

            PrintSelectFrame.PrinterCheck = PrinterCheck;
            PrintSelectFrame.DefaultPrinter = CGlobals.ReportPrinter;
            PrintSelectFrame.DefaultPrinterSide = CGlobals.ReportPrinterSide;
            PrintSelectFrame.LocalPrinters = LocalPrinters;
            PrintSelectFrame.NetworkPrinters = NetworkPrinters;
            PrintSelectFrame.ShowPrintersList();

            if (PrintSelectFrame.DialogResult == true) {
                if (PrintSelectFrame.SelectedPrinter != null) {
                    CGlobals.ReportPrinter = PrintSelectFrame.SelectedPrinter;
                    txbReportPrinter.Text = PrintSelectFrame.SelectedPrinter;

                    CGlobals.ReportPrinterSide = txtReportPrintedSide.Text;

                    CGlobals.LocalPrinters = LocalPrinters;
                    CGlobals.NetworkPrinters = NetworkPrinters;

                    PrinterCheck = PrintSelectFrame.CheckPrinters;
                }
            }
        }

        /// <summary>
        /// Same flow for CGlobals.PermitPrinter, with the side read from txtPermitPrintedSide.
        /// </summary>
        private void btnPickPermitPrinter_Click (object sender, RoutedEventArgs e) {
            PrintSelect PrintSelectFrame = new PrintSelect();

            PrintSelectFrame.PrinterCheck = PrinterCheck;
            PrintSelectFrame.DefaultPrinter = CGlobals.PermitPrinter;
            PrintSelectFrame.DefaultPrinterSide = CGlobals.PermitPrinterSide;
            PrintSelectFrame.LocalPrinters = LocalPrinters;
            PrintSelectFrame.NetworkPrinters = NetworkPrinters;
            PrintSelectFrame.ShowPrintersList();

            if (PrintSelectFrame.DialogResult == true) {
                if (PrintSelectFrame.SelectedPrinter != null) {
                    CGlobals.PermitPrinter = PrintSelectFrame.SelectedPrinter;
                    txbPermitPrinter.Text = PrintSelectFrame.SelectedPrinter;

                    CGlobals.PermitPrinterSide = txtPermitPrintedSide.Text;

                    CGlobals.LocalPrinters = LocalPrinters;
                    CGlobals.NetworkPrinters = NetworkPrinters;

                    PrinterCheck = PrintSelectFrame.CheckPrinters;
                }
            }
        }


        #endregion

        #region Controls

        /// <summary>
        /// IsHitTestVisible serves as the editor's on/off state: when it is off the panel and
        /// btnAddRectangle are shown and enabled, and when on both are hidden and the panel
        /// disabled.
        /// </summary>
        private void btnTabEdit_Click (object sender, RoutedEventArgs e) {
            if (pnlEditor.IsHitTestVisible == false) {
                pnlEditor.Visibility = Visibility.Visible;
                pnlEditor.IsHitTestVisible = true;
                pnlEditor.IsEnabled = true;

                btnAddRectangle.Visibility = Visibility.Visible;
            } else {
                pnlEditor.Visibility = Visibility.Hidden;
                pnlEditor.IsHitTestVisible = false;
                pnlEditor.IsEnabled = false;

                btnAddRectangle.Visibility = Visibility.Hidden;
            }

        }


        #endregion
        #endregion

        #region Layout

        /// <summary>
        /// The layout controls are built by field initialisers, so they exist before the
        /// constructor calls InitializeComponent and subscribes their handlers.
        /// </summary>
        private TabControl tcSettings = new TabControl();

        private TabItem tabSystem = new TabItem();
        private Grid grdSystemLogin = new Grid();
        private CheckBox chkAllowMultipleSkyVisitors = new CheckBox();
        private TextBox txtDefaultDomain = new TextBox();
        private TextBlock txtWindowsLogin = new TextBlock();
        private TextBlock txtDomain = new TextBlock();
        private Button btnRegister = new Button();
        private TextBlock txtRegister = new TextBlock();
        private Grid grdSystemEmail = new Grid();
        private IntegerUpDown intpickEmailTimeoutLong = new IntegerUpDown();
        private IntegerUpDown intpickEmailTimeoutShort = new IntegerUpDown();
        private TextBox txtQueuedEmail = new TextBox();

        private TabItem tabPeripherals = new TabItem();
        private Grid grdPeripheralMonitor = new Grid();
        private CheckBox chkMonitorSignature = new CheckBox();
        private CheckBox chkMonitorPermits = new CheckBox();
        private CheckBox chkMonitorPermitTemplates = new CheckBox();
        private Grid grdPeripheralCamera = new Grid();
        private TextBlock txbBadgeCamera = new TextBlock();
        private CheckBox chkPhotoCaptureOneClickMode = new CheckBox();
        private Button btnClearBadgeCamera = new Button();
        private Button btnSetCamera = new Button();
        private Grid grdPeripheralPrinter = new Grid();
        private TextBlock txbBadgePrinter = new TextBlock();
        private Button btnPickBadgePrinter = new Button();
        private TextBlock txbCardPrinter = new TextBlock();
        private Button btnPickCardPrinter = new Button();
        private TextBlock txbThermalPrinter = new TextBlock();
        private Button btnPickThermalPrinter = new Button();
        private TextBlock txbReportPrinter = new TextBlock();
        private Button btnPickReportPrinter = new Button();
        private TextBlock txbPermitPrinter = new TextBlock();
        private Button btnPickPermitPrinter = new Button();
        private uctDeviceMediaConfig scannerConfig = new uctDeviceMediaConfig();
        private Grid grdPeripheralScanner = new Grid();
        private CheckBox chkUseRS232 = new CheckBox();
        private CheckBox chkUseUSB = new CheckBox();
        private ComboBox cbxComPorts = new ComboBox();
        private Button btnReScanProts = new Button();
        private Button btnVirtualScanner = new Button();
        private TextBlock txbBarcodeCameraName = new TextBlock();
        private Button btnClearBarcodeCamera = new Button();
        private Button btnChangeBarcodeCamera = new Button();
        private RadioButton rbToggle1 = new RadioButton();
        private RadioButton rbEntranceOnly1 = new RadioButton();
        private RadioButton rbExitOnly1 = new RadioButton();
        private CheckBox chkUseRS2322 = new CheckBox();
        private CheckBox chkUseUSB2 = new CheckBox();
        private ComboBox cbxComPorts2 = new ComboBox();
        private Button btnReScanPorts2 = new Button();
        private Button btnVirtualScanner2 = new Button();
        private TextBlock txbBarcodeCameraName2 = new TextBlock();
        private Button btnClearBarcodeCamera2 = new Button();
        private Button btnChangeBarcodeCamera2 = new Button();
        private RadioButton rbToggle2 = new RadioButton();
        private RadioButton rbEntranceOnly2 = new RadioButton();
        private RadioButton rbExitOnly2 = new RadioButton();
        private Grid grdPeripheralSignature = new Grid();
        private ComboBox cbxSignatureTablet = new ComboBox();
        private ComboBox cbxSignatureTabletText = new ComboBox();
        private TextBox txtSigLine1 = new TextBox();
        private TextBox txtSigLine2 = new TextBox();
        private TextBox txtSigLine3 = new TextBox();
        private TextBox txtSigLine4 = new TextBox();
        private Button btnSaveSigTabletText = new Button();

        private TabItem tabSoundAlert = new TabItem();
        private Grid grdSoundAlertUpload = new Grid();
        private Grid grdSoundAlertScanning = new Grid();
        private ComboBox cmbSoundCheckinSuccessful = new ComboBox();
        private ComboBox cmbSoundCheckinUnsuccessful = new ComboBox();
        private ComboBox cmbSoundCheckoutSuccessful = new ComboBox();

        private TabItem tabDesign = new TabItem();
        private Grid LayoutRoot = new Grid();
        private StackPanel stkSample = new StackPanel();
        private Button btnAddRectangle = new Button();
        private ComboBox cbxSettingType = new ComboBox();
        private ColorPicker cpkMain1 = new ColorPicker();
        private ColorPicker cpkMain3 = new ColorPicker();
        private ColorPicker cpkMainBorder = new ColorPicker();
        private ColorPicker cpkFontHeader = new ColorPicker();
        private ColorPicker cpkFontMedium = new ColorPicker();
        private ColorPicker cpkFontOverdue = new ColorPicker();
        private ColorPicker cpkFontOverstay = new ColorPicker();
        private ColorPicker cpkFontNotValid = new ColorPicker();
        private ColorPicker cpkFontExpired = new ColorPicker();
        private ColorPicker cpkFontTotals = new ColorPicker();
        private ColorPicker cpkFontFilteredTotals = new ColorPicker();
        private ColorPicker cpkButton1 = new ColorPicker();
        private ColorPicker cpkKeyboardBackground = new ColorPicker();
        private ColorPicker cpkKeyboardButtonBackground = new ColorPicker();
        private ColorPicker cpkKeyboardButtonBorder = new ColorPicker();
        private Slider sldOpacity = new Slider();
        private TextBox txtLogoFileName = new TextBox();
        private Button btnBrowseForLogo = new Button();
        private Button btnSaveLogo = new Button();
        private Image imgWarnToSaveChanges = new Image();
        private Image imgChangesSaved = new Image();
        private Button btnSaveDesignSettings = new Button();
        private Button btnRestoreDefaults = new Button();

        private TabItem tabCheckin = new TabItem();
        private Grid grdExpectedVisitor = new Grid();
        private ComboBox cbxExpectedVisitorWrap = new ComboBox();
        private CheckBox chkAllExpected = new CheckBox();
        private CheckBox chkAllOffSite = new CheckBox();
        private CheckBox chkExpiredVisits = new CheckBox();
        private ListBox lbExpectedStages = new ListBox();
        private Grid grdOnsiteVisitor = new Grid();
        private ComboBox cbxOnSiteVisitorWrap = new ComboBox();
        private CheckBox chkAllOnSite = new CheckBox();
        private ListBox lbOnSiteStages = new ListBox();
        private Grid grdCheckinHost = new Grid();
        private CheckBox chkAutoAddHosts = new CheckBox();
        private CheckBox chkSingleHostMode = new CheckBox();
        private Grid grdCheckinWizard = new Grid();
        private CheckBox chkShowWizardPopups = new CheckBox();
        private Button btnCustomiseExpressCheckinWizard = new Button();
        private Button btnCustomiseSuggestedVisitors = new Button();
        private Button btnCustomiseCheckinExportFile = new Button();
        private Grid grdCheckinNotifications = new Grid();
        private CheckBox chkPoPUpWarningNotes = new CheckBox();
        private CheckBox chkNotifyPrebookings = new CheckBox();
        private CheckBox chkNotifyReturning = new CheckBox();
        private CheckBox chkNotifyVisitorOnSite = new CheckBox();
        private IntegerUpDown intpickPopupCheckinTime = new IntegerUpDown();
        private IntegerUpDown intpickPopupHostDetails = new IntegerUpDown();

        private TabItem tabCheckout = new TabItem();
        private Grid grdCheckoutIssuedItems = new Grid();
        private CheckBox chkNotifyVisitorHasItemsOnCheckOut = new CheckBox();
        private Grid grdCheckoutFields = new Grid();
        private Button btnCustomiseCheckoutExportFile = new Button();
        private Grid grdCheckoutNotifications = new Grid();
        private IntegerUpDown intpickPopupCheckoutTime = new IntegerUpDown();

        private TabItem tabOffline = new TabItem();
        private TextBlock tbOfflineMode = new TextBlock();
        private Grid grdOfflineServer = new Grid();
        private TextBox txtWebsiteURL = new TextBox();
        private CheckBox chkPrimaryURL = new CheckBox();
        private CheckBox chkLoadBalanceURL = new CheckBox();
        private CheckBox chkDefaultOffline = new CheckBox();
        private Grid grdOfflineConnection = new Grid();
        private TextBox txtActiveConnection = new TextBox();
        private TextBox txtCloudConnection = new TextBox();
        private Grid gridCentralServerConnection = new Grid();
        private Grid gridCentralServerHost = new Grid();
        private CheckBox chkUseCentralDatabase = new CheckBox();
        private TextBlock lblCentralDatabaseHost = new TextBlock();
        private TextBox txtCentralDatabaseHost = new TextBox();
        private TextBlock lblCentralDatabasePort = new TextBlock();
        private TextBox txtCentralDatabasePort = new TextBox();
        private Grid gridCentralServerConnectionDatabase = new Grid();
        private TextBlock lblCentralDatabaseName = new TextBlock();
        private TextBox txtCentralDatabaseName = new TextBox();
        private Grid gridCentralServerConnectionLogin = new Grid();
        private TextBlock lblCentralDatabaseServerLogin = new TextBlock();
        private TextBox txtCentralDatabaseServerLogin = new TextBox();
        private TextBlock lblCentralDatabaseServerPassword = new TextBlock();
        private PasswordBox txtCentralDatabaseServerPassword = new PasswordBox();
        private Button btnCentralTestConnection = new Button();
        private ComboBox cboCentralServer = new ComboBox();
        private Button btnCentralFindServer = new Button();
        private Grid gridLocalServerConnection = new Grid();
        private Grid gridLocalServerConnectionDirectory = new Grid();
        private TextBlock lblLocalDatabaseDirectory = new TextBlock();
        private TextBox txtLocalDatabaseDirectory = new TextBox();
        private Grid gridLocalServerConnectionDatabase = new Grid();
        private TextBlock lblLocalDatabaseName = new TextBlock();
        private TextBox txtLocalDatabaseName = new TextBox();
        private Grid gridLocalServerConnectionLogin = new Grid();
        private TextBlock lblLocalDatabaseServerLogin = new TextBlock();
        private TextBox txtLocalDatabaseServerLogin = new TextBox();
        private TextBlock lblLocalDatabaseServerPassword = new TextBlock();
        private PasswordBox txtLocalDatabaseServerPassword = new PasswordBox();
        private Button btnLocalTestConnection = new Button();
        private ComboBox cboLocalServer = new ComboBox();
        private Button btnFindLocalServer = new Button();
        private Grid grdOfflineSync = new Grid();
        private Button btnSyncDatabase = new Button();
        private Button btnGetCentralStatistics = new Button();
        private TextBox txtSyncStats = new TextBox();
        private CheckBox chkSyncOnLogin = new CheckBox();
        private StackPanel stkMinRefresh = new StackPanel();
        private CheckBox chkSyncOnTimer = new CheckBox();
        private Label lblOfflineMinRefresh = new Label();
        private IntegerUpDown intpickOfflineMinRefresh = new IntegerUpDown();
        private CheckBox chkSyncOnCheckIn = new CheckBox();
        private CheckBox chkSyncOnCheckOut = new CheckBox();
        private CheckBox chkSyncOnEdit = new CheckBox();
        private CheckBox chkSyncOnDeletion = new CheckBox();
        private CheckBox chkSyncDocuments = new CheckBox();
        private IntegerUpDown intpickOfflineMemoryCache = new IntegerUpDown();
        private IntegerUpDown intpickOfflineBatchSize = new IntegerUpDown();
        private Grid grdOfflineLocalDatabase = new Grid();
        private Button btnDeleteCache = new Button();

        private TabItem tabInput = new TabItem();
        private Grid grdInputFormatting = new Grid();
        private CheckBox chkUseUpperCase = new CheckBox();
        private Grid grdInputFuzzy = new Grid();
        private CheckBox chkUseFuzzySearchNewVisitor = new CheckBox();
        private Slider sliderFuzzySearchNewVisitor = new Slider();
        private CheckBox chkUseFuzzySearchNewCompany = new CheckBox();
        private Slider sliderFuzzySearchNewCompany = new Slider();
        private CheckBox chkUseFuzzySearchSystemUser = new CheckBox();
        private Slider sliderFuzzySearchSystemUser = new Slider();

        private TabItem tabReport = new TabItem();
        private CheckBox chkReportFireAutoPrint = new CheckBox();
        private IntegerUpDown intpickReportFirePrintTimer = new IntegerUpDown();
        private ComboBox cboReportFireSort = new ComboBox();
        private uctLocations fireLocations = new uctLocations();
        private Button btnReportFireUpdate = new Button();

        private TabItem tabPaxton = new TabItem();
        private Grid grdPaxtonConnectionSettings = new Grid();
        private CheckBox cbxUsePaxton = new CheckBox();
        private WatermarkTextBox txtNet2ServerName = new WatermarkTextBox();
        private Button btnSearchServer = new Button();
        private WatermarkTextBox txtNet2OperatorName = new WatermarkTextBox();
        private PasswordBox txtNet2Password = new PasswordBox();
        private TextBlock txtPasswordOverlay = new TextBlock();
        private Button btnSyncPaxton = new Button();
        private Grid grdPaxtonUser = new Grid();
        private RadioButton rbPaxtonUserRetain = new RadioButton();
        private RadioButton rbPaxtonUserClearPin = new RadioButton();
        private RadioButton rbPaxtonUserClearPinDeleteUser = new RadioButton();
        private RadioButton rbPaxtonUserDisable = new RadioButton();
        private RadioButton rbPaxtonUserDelete = new RadioButton();
        private RadioButton rbPaxtonUserCard = new RadioButton();
        private Button btnPaxtonRemove = new Button();
        private Grid grdPaxtonCache = new Grid();
        private IntegerUpDown intpickPaxtonCacheTimeout = new IntegerUpDown();
        private TextBox txtFailedPaxton = new TextBox();

        /// <summary>
        /// Adds the ten tabs in fixed order, tabSystem first and tabPaxton last, and makes the tab
        /// control the whole content. Handlers are then subscribed with +=, so this must run once
        /// per instance. Several controls share one handler: all seven sync boxes use
        /// chkSync_Checked and chkSync_Unchecked, both test buttons use btnTestSQLConnection_Click,
        /// both find buttons use btnFindServer_Click, the six user radio buttons use
        /// PaxtonUser_Checked, and chkAllowMultipleSkyVisitors sends both Checked and Unchecked to
        /// one handler. The sound-alert buttons are created here and added to their grids.
        /// </summary>
        private void InitializeComponent() {
            tcSettings.Items.Add(tabSystem);
            tcSettings.Items.Add(tabPeripherals);
            tcSettings.Items.Add(tabSoundAlert);
            tcSettings.Items.Add(tabDesign);
            tcSettings.Items.Add(tabCheckin);
            tcSettings.Items.Add(tabCheckout);
            tcSettings.Items.Add(tabOffline);
            tcSettings.Items.Add(tabInput);
            tcSettings.Items.Add(tabReport);
            tcSettings.Items.Add(tabPaxton);
            Content = tcSettings;

            tcSettings.Loaded += TabControl_Loaded;

            //System
            chkAllowMultipleSkyVisitors.Checked += chkAllowMultipleSkyVisitors_Checked;
            chkAllowMultipleSkyVisitors.Unchecked += chkAllowMultipleSkyVisitors_Checked;
            txtDefaultDomain.LostFocus += txtDefaultDomain_LostFocus;
            btnRegister.Click += btnRegister_Click;
            intpickEmailTimeoutLong.ValueChanged += intpickEmailTimeoutLong_ValueChanged;
            intpickEmailTimeoutShort.ValueChanged += intpickEmailTimeoutShort_ValueChanged;

            //Peripherals
            chkMonitorSignature.Checked += chkMonitor_Checked;
            chkMonitorSignature.Unchecked += chkMonitor_Unchecked;
            chkMonitorPermits.Checked += chkMonitor_Checked;
            chkMonitorPermits.Unchecked += chkMonitor_Unchecked;
            chkMonitorPermitTemplates.Checked += chkMonitor_Checked;
            chkMonitorPermitTemplates.Unchecked += chkMonitor_Unchecked;
            chkPhotoCaptureOneClickMode.Checked += chkPhotoCaptureOneClickMode_Checked;
            chkPhotoCaptureOneClickMode.Unchecked += chkPhotoCaptureOneClickMode_Unchecked;
            btnClearBadgeCamera.Click += btnClearBadgeCamera_Click;
            btnSetCamera.Click += btnSetCamera_Click;
            btnPickBadgePrinter.Click += btnPickBadgePrinter_Click;
            btnPickCardPrinter.Click += btnPickCardPrinter_Click;
            btnPickThermalPrinter.Click += btnPickThermalPrinter_Click;
            btnPickReportPrinter.Click += btnPickReportPrinter_Click;
            btnPickPermitPrinter.Click += btnPickPermitPrinter_Click;
            chkUseRS232.Checked += chkUserRS232_Checked;
            chkUseRS232.Unchecked += chkUseRS232_Unchecked;
            chkUseUSB.Checked += chkUseUSB_Checked;
            chkUseUSB.Unchecked += chkUseUSB_Unchecked;
            cbxComPorts.SelectionChanged += cbxComPorts_SelectionChanged;
            btnReScanProts.Click += btnReScanProts_Click;
            btnVirtualScanner.Click += btnVirtualScanner_Click;
            btnClearBarcodeCamera.Click += btnClearBarcodeCamera_Click;
            btnChangeBarcodeCamera.Click += btnChangeBarcodeCamera_Click;
            rbToggle1.Checked += rbScanerInputType1_Checked;
            rbEntranceOnly1.Checked += rbScanerInputType1_Checked;
            rbExitOnly1.Checked += rbScanerInputType1_Checked;
            chkUseRS2322.Checked += chkUserRS2322_Checked;
            chkUseRS2322.Unchecked += chkUseRS2322_Unchecked;
            chkUseUSB2.Checked += chkUseUSB2_Checked;
            chkUseUSB2.Unchecked += chkUseUSB2_Unchecked;
            cbxComPorts2.SelectionChanged += cbxComPorts_SelectionChanged2;
            btnReScanPorts2.Click += btnReScanPorts2_Click;
            btnVirtualScanner2.Click += btnVirtualScanner2_Click;
            btnClearBarcodeCamera2.Click += btnClearBarcodeCamera2_Click;
            btnChangeBarcodeCamera2.Click += btnChangeBarcodeCamera2_Click;
            rbToggle2.Checked += rbScanerInputType2_Checked;
            rbEntranceOnly2.Checked += rbScanerInputType2_Checked;
            rbExitOnly2.Checked += rbScanerInputType2_Checked;
            cbxSignatureTablet.SelectionChanged += cbxSignatureTablet_SelectionChanged;
            cbxSignatureTabletText.SelectionChanged += cbxSignatureTabletText_SelectionChanged;
            btnSaveSigTabletText.Click += btnSaveSigTabletText_Click;

            //Sound alerts
            Button btnSoundUploadFile = new Button();
            btnSoundUploadFile.Click += btnSoundUpload_Click;
            grdSoundAlertUpload.Children.Add(btnSoundUploadFile);

            cmbSoundCheckinSuccessful.SelectionChanged += cmbSoundCheckinSuccessful_SelectionChanged;
            Button btnSoundCheckinSuccessful = new Button();
            btnSoundCheckinSuccessful.Click += btnSoundCheckinSuccessful_Click;
            grdSoundAlertScanning.Children.Add(btnSoundCheckinSuccessful);

            cmbSoundCheckinUnsuccessful.SelectionChanged += cmbSoundCheckinUnsuccessful_SelectionChanged;
            Button btnSoundCheckinUnsuccessful = new Button();
            btnSoundCheckinUnsuccessful.Click += btnSoundCheckinUnsuccessful_Click;
            grdSoundAlertScanning.Children.Add(btnSoundCheckinUnsuccessful);

            cmbSoundCheckoutSuccessful.SelectionChanged += cmbSoundCheckoutSuccessful_SelectionChanged;
            Button btnSoundCheckoutSuccessful = new Button();
            btnSoundCheckoutSuccessful.Click += btnSoundCheckoutSuccessful_Click;
            grdSoundAlertScanning.Children.Add(btnSoundCheckoutSuccessful);

            //Design
            cbxSettingType.SelectionChanged += cbxSettingType_SelectionChanged;
            cpkMain1.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkMain3.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkMainBorder.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontHeader.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontMedium.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontOverdue.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontOverstay.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontNotValid.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontExpired.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontTotals.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkFontFilteredTotals.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkButton1.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkKeyboardBackground.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkKeyboardButtonBackground.SelectedColorChanged += Picker_SelectedColorChanged;
            cpkKeyboardButtonBorder.SelectedColorChanged += Picker_SelectedColorChanged;
            sldOpacity.ValueChanged += sldOpacity_ValueChanged;
            btnBrowseForLogo.Click += btnBrowseForLogo_Click;
            btnSaveLogo.Click += btnSaveLogo_Click;
            btnSaveDesignSettings.Click += btnSaveDesignSettings_Click;
            btnRestoreDefaults.Click += btnRestoreDefaults_Click;

            //Check-in
            cbxExpectedVisitorWrap.SelectionChanged += cbxExpectedVisitorWrap_SelectionChanged;
            chkAllExpected.Checked += chkAllExpected_Checked;
            chkAllExpected.Unchecked += chkAllExpected_Unchecked;
            chkAllOffSite.Checked += chkAlloffSite_Checked;
            chkAllOffSite.Unchecked += chkAlloffSite_Unchecked;
            chkExpiredVisits.Checked += chkExpiredVisits_Checked;
            chkExpiredVisits.Unchecked += chkExpiredVisits_Unchecked;
            cbxOnSiteVisitorWrap.SelectionChanged += cbxOnSiteVisitorWrap_SelectionChanged;
            chkAllOnSite.Checked += chkAllonSite_Checked;
            chkAllOnSite.Unchecked += chkAllonSite_Unchecked;
            chkAutoAddHosts.Checked += chkAutoAddHosts_Checked;
            chkAutoAddHosts.Unchecked += chkAutoAddHosts_Unchecked;
            chkSingleHostMode.Checked += chkSingleHost_Checked;
            chkSingleHostMode.Unchecked += chkSingleHost_Unchecked;
            chkShowWizardPopups.Checked += chkShowWizardPopups_Checked;
            chkShowWizardPopups.Unchecked += chkShowWizardPopups_Unchecked;
            btnCustomiseExpressCheckinWizard.Click += btnCustomiseExpressCheckinWizard_Click;
            btnCustomiseSuggestedVisitors.Click += btnCustomiseSuggestedVisitors_Click;
            btnCustomiseCheckinExportFile.Click += btnCustomiseCheckinExportFile_Click;
            chkPoPUpWarningNotes.Checked += chkPoPUpWarningNotes_Checked;
            chkPoPUpWarningNotes.Unchecked += chkPoPUpWarningNotes_Unchecked;
            chkNotifyPrebookings.Checked += chkNotifyPrebookings_Checked;
            chkNotifyPrebookings.Unchecked += chkNotifyPrebookings_Unchecked;
            chkNotifyReturning.Checked += chkNotifyReturning_Checked;
            chkNotifyReturning.Unchecked += chkNotifyReturning_Unchecked;
            chkNotifyVisitorOnSite.Checked += chkNotifyVisitorOnSite_Checked;
            chkNotifyVisitorOnSite.Unchecked += chkNotifyVisitorOnSite_Unchecked;
            intpickPopupCheckinTime.ValueChanged += intpickPopupCheckinTime_ValueChanged;
            intpickPopupHostDetails.ValueChanged += intpickPopupHostDetails_ValueChanged;

            //Check-out
            chkNotifyVisitorHasItemsOnCheckOut.Checked += chkNotifyVisitorHasItemsOnCheckOut_Checked;
            chkNotifyVisitorHasItemsOnCheckOut.Unchecked += chkNotifyVisitorHasItemsOnCheckOut_Unchecked;
            btnCustomiseCheckoutExportFile.Click += btnCustomiseCheckoutExportFile_Click;
            intpickPopupCheckoutTime.ValueChanged += intpickPopupCheckoutTime_ValueChanged;

            //Offline
            txtWebsiteURL.LostFocus += txt_LostFocus;
            chkPrimaryURL.LostFocus += chk_Changed;
            chkLoadBalanceURL.LostFocus += chk_Changed;
            chkDefaultOffline.LostFocus += chk_Changed;
            chkUseCentralDatabase.Checked += chkUseCentralDatabase_Checked;
            chkUseCentralDatabase.Unchecked += chkUseCentralDatabase_Unchecked;
            txtCentralDatabaseHost.LostFocus += txt_LostFocus;
            txtCentralDatabasePort.LostFocus += txt_LostFocus;
            txtCentralDatabaseName.LostFocus += txt_LostFocus;
            txtCentralDatabaseServerLogin.LostFocus += txt_LostFocus;
            txtCentralDatabaseServerPassword.LostFocus += txt_LostFocus;
            btnCentralTestConnection.Click += btnTestSQLConnection_Click;
            cboCentralServer.SelectionChanged += cboServer_SelectionChanged;
            cboCentralServer.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new TextChangedEventHandler(cboServer_TextChanged));
            btnCentralFindServer.Click += btnFindServer_Click;
            txtLocalDatabaseDirectory.LostFocus += txt_LostFocus;
            txtLocalDatabaseName.LostFocus += txt_LostFocus;
            txtLocalDatabaseServerLogin.LostFocus += txt_LostFocus;
            txtLocalDatabaseServerPassword.LostFocus += txt_LostFocus;
            btnLocalTestConnection.Click += btnTestSQLConnection_Click;
            cboLocalServer.SelectionChanged += cboServer_SelectionChanged;
            cboLocalServer.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new TextChangedEventHandler(cboServer_TextChanged));
            btnFindLocalServer.Click += btnFindServer_Click;
            btnSyncDatabase.Click += btnSyncCentral_Click;
            btnGetCentralStatistics.Click += btnGetCentralStatistics_Click;
            chkSyncOnLogin.Checked += chkSync_Checked;
            chkSyncOnLogin.Unchecked += chkSync_Unchecked;
            chkSyncOnTimer.Checked += chkSync_Checked;
            chkSyncOnTimer.Unchecked += chkSync_Unchecked;
            intpickOfflineMinRefresh.ValueChanged += intpickOfflineMinRefresh_ValueChanged;
            chkSyncOnCheckIn.Checked += chkSync_Checked;
            chkSyncOnCheckIn.Unchecked += chkSync_Unchecked;
            chkSyncOnCheckOut.Checked += chkSync_Checked;
            chkSyncOnCheckOut.Unchecked += chkSync_Unchecked;
            chkSyncOnEdit.Checked += chkSync_Checked;
            chkSyncOnEdit.Unchecked += chkSync_Unchecked;
            chkSyncOnDeletion.Checked += chkSync_Checked;
            chkSyncOnDeletion.Unchecked += chkSync_Unchecked;
            chkSyncDocuments.Checked += chkSync_Checked;
            chkSyncDocuments.Unchecked += chkSync_Unchecked;
            intpickOfflineMemoryCache.ValueChanged += intpickOfflineMemoryCache_ValueChanged;
            intpickOfflineBatchSize.ValueChanged += intpickOfflineBatchSize_ValueChanged;
            btnDeleteCache.Click += btnDeleteCache_Click;

            //Input
            chkUseUpperCase.Checked += chkUseUpperCase_Checked;
            chkUseUpperCase.Unchecked += chkUseUpperCase_Unchecked;
            chkUseFuzzySearchNewVisitor.Checked += chkUseFuzzySearchNewVisitor_Checked;
            chkUseFuzzySearchNewVisitor.Unchecked += chkUseFuzzySearchNewVisitor_Unchecked;
            sliderFuzzySearchNewVisitor.ValueChanged += sliderFuzzySearchNewVisitor_ValueChanged;
            chkUseFuzzySearchNewCompany.Checked += chkUseFuzzySearchNewCompany_Checked;
            chkUseFuzzySearchNewCompany.Unchecked += chkUseFuzzySearchNewCompany_Unchecked;
            sliderFuzzySearchNewCompany.ValueChanged += sliderFuzzySearchNewCompany_ValueChanged;
            chkUseFuzzySearchSystemUser.Unchecked += chkUseFuzzySearchSystemUser_Unchecked;
            chkUseFuzzySearchSystemUser.Checked += chkUseFuzzySearchSystemUser_Checked;
            sliderFuzzySearchSystemUser.ValueChanged += sliderFuzzySearchSystemUser_ValueChanged;

            //Reporting
            chkReportFireAutoPrint.Checked += chkReportFireAutoPrint_Checked;
            chkReportFireAutoPrint.Unchecked += chkReportFireAutoPrint_Unchecked;
            intpickReportFirePrintTimer.ValueChanged += intpickReportFirePrintTimer_ValueChanged;
            btnReportFireUpdate.Click += btnReportFireUpdate_Click;

            //Paxton
            cbxUsePaxton.Checked += cbxUsePaxton_Checked;
            cbxUsePaxton.Unchecked += cbxUsePaxton_Unchecked;
            txtNet2ServerName.TextChanged += txtNet2ServerName_TextChanged;
            btnSearchServer.Click += btnSearchServer_Click;
            txtNet2OperatorName.TextChanged += txtNet2OperatorName_TextChanged;
            txtNet2Password.GotKeyboardFocus += txtNet2Password_GotKeyboardFocus;
            txtNet2Password.LostFocus += txtNet2Password_LostFocus;
            btnSyncPaxton.Click += btnSyncPaxton_Click;
            rbPaxtonUserRetain.Checked += PaxtonUser_Checked;
            rbPaxtonUserClearPin.Checked += PaxtonUser_Checked;
            rbPaxtonUserClearPinDeleteUser.Checked += PaxtonUser_Checked;
            rbPaxtonUserDisable.Checked += PaxtonUser_Checked;
            rbPaxtonUserDelete.Checked += PaxtonUser_Checked;
            rbPaxtonUserCard.Checked += PaxtonUser_Checked;
            btnPaxtonRemove.Click += btnPaxtonRemove_Click;
            intpickPaxtonCacheTimeout.ValueChanged += intpickPaxtonCacheTimeout_ValueChanged;
        }

        #endregion

    }
}
