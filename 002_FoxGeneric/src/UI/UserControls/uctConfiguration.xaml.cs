/*
 * Shows a WPF settings panel in which each configuration tab and grid is visible only when the
 * logged-in user holds the matching permission, and fills the visible sections with their current
 * settings. Both constructors open a BriroTo on the session's active connection string and then
 * call SetUserRights. SetUserRights reads the user and their permission groups, collapses or shows
 * each tab and grid, calls the section's Refresh method only for permitted parts, and finally
 * selects the first visible tab. When the tab control loads, the email and Paxton caches are
 * refreshed and the current database mode is written to tbOfflineMode. A "DeviceMediaUpdated"
 * property change is forwarded as the RestartRequired event.
 */
using Fox.ORM;
using Microsoft.VisualBasic;
using Microsoft.Windows.Controls;
using Paxton.Net2.OemClientLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Interaction logic for uctConfiguration.xaml
    /// </summary>
    public partial class uctConfiguration : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Must be created before SetUserRights runs, because that method passes it to
        /// GetLoggedInUser and GetUserPermissionGroups.
        /// </summary>
        private Fox.ORM.BriroTo _db;
        /// <summary>
        /// Raised only through OnRestartRequired, which currently fires only when a
        /// "DeviceMediaUpdated" change arrives.
        /// </summary>
        public event EventHandler RestartRequired;
        /// <summary>
        /// Starts with an empty delegate, so OnPropertyChanged can invoke it without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Needs the null check because, unlike PropertyChanged, RestartRequired has no default
        /// handler and is null until someone subscribes.
        /// </summary>
        private void OnRestartRequired()
        {
            if (RestartRequired != null)
                RestartRequired(this, new EventArgs());
        }

        /// <summary>
        /// Any other property name is ignored, so only a device media update asks the host to
        /// restart.
        /// </summary>
        private void DeviceMediaViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DeviceMediaUpdated")
            {
                OnRestartRequired();
            }
        }

        /// <summary>
        /// Set to true only as the last step of TabControl_Loaded.
        /// </summary>
        bool _Loaded = false;
        /// <summary>
        /// The parameterless constructor keeps this FoxInVisitor default; the other constructor
        /// overwrites it.
        /// </summary>
        Fox.ORM.LoginApplication _loginApplication = Fox.ORM.LoginApplication.FoxInVisitor;

        public uctConfiguration()
        {
            InitializeComponent();
            // InitializeComponent must come first, since SetUserRights sets the visibility of
            // named XAML elements that exist only after it runs.
            _db = new BriroTo(Classes.SessionVariables.ActiveConnectionString);
            SetUserRights();
        }

        public uctConfiguration(Fox.ORM.LoginApplication LoginApplication)
        {
            InitializeComponent();
            _db = new BriroTo(Classes.SessionVariables.ActiveConnectionString);
            // Stored before SetUserRights, so the chosen login application is in place by the time
            // the permission checks run.
            _loginApplication = LoginApplication;
            SetUserRights();
        }
        #region Form Events
        /// <summary>
        /// Runs when the tab control loads, not when it is constructed, so the cache updates happen
        /// after SetUserRights has already shaped the tabs.
        /// </summary>
        private void TabControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateEmailCache();
            UpdatePaxtonCache();

            // A mode not listed here leaves tbOfflineMode.Text as it was before the switch.
            switch (Classes.SessionVariables.UsingDatabaseMode)
            {
                case DatabaseMode.CloudOnly:
                    tbOfflineMode.Text = $@"Currently Using Cloud Only";
                    break;
                case DatabaseMode.Local:
                    tbOfflineMode.Text = $@"Currently Using Local Database";
                    break;
                case DatabaseMode.Central:
                    tbOfflineMode.Text = $@"Currently Using Central Database";
                    break;
            }

            // A null ActiveDomainDetails is treated as having no internet, giving for example
            // "Currently Using Local Database. No Internet Access".
            if (Classes.SessionVariables.ActiveDomainDetails == null)
                tbOfflineMode.Text += ". No Internet Access";

            _Loaded = true;
        }

        /// <summary>
        /// Each tab is first collapsed, and then any permitted section inside it makes it visible
        /// again. For example, a user with only the printer permission sees tabPeripherals
        /// containing just grdPeripheralPrinter, and only RefreshPrinters runs.
        /// </summary>
        private void SetUserRights()
        {
            // tabCheckin is collapsed here and again in the Check-In region before its permission
            // test.
            tabCheckin.Visibility = Visibility.Collapsed;
            var oUser = Classes.SessionVariables.GetLoggedInUser(_db);
            var oPermissionGroups = oUser.GetUserPermissionGroups(_db);

            #region System Settings
            tabSystem.Visibility = Visibility.Collapsed;
            //System Login
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_SYSTEM_LOGIN, oPermissionGroups))
            {
                tabSystem.Visibility = Visibility.Visible;
                grdSystemLogin.Visibility = Visibility.Visible;
                // Settings load only for permitted sections, so hidden sections never read their
                // values.
                RefreshSystemLoginSettings();
            }
            else
                grdSystemLogin.Visibility = Visibility.Collapsed;

            //System Email
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_SYSTEM_EMAIL_SETTINGS, oPermissionGroups))
            {
                tabSystem.Visibility = Visibility.Visible;
                grdSystemEmail.Visibility = Visibility.Visible;
                // The long and short email timeouts are copied from SettingsManager into the
                // pickers, and this happens only when the email grid is shown.
                intpickEmailTimeoutLong.Value = Classes.SettingsManager.EmailTimeOutLong;
                intpickEmailTimeoutShort.Value = Classes.SettingsManager.EmailTimeOutShort;
            }
            else
                grdSystemEmail.Visibility = Visibility.Collapsed;
            #endregion

            #region Peripherals
            tabPeripherals.Visibility = Visibility.Collapsed;

            //Peripherals Monitor
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_PERIPHERAL_MONITOR, oPermissionGroups))
            {
                tabPeripherals.Visibility = Visibility.Visible;
                grdPeripheralMonitor.Visibility = Visibility.Visible;
                RefreshMonitorSettings();
            }
            else
                grdPeripheralMonitor.Visibility = Visibility.Collapsed;

            //Peripherals Camera
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_PERIPHERAL_CAMERA, oPermissionGroups))
            {
                tabPeripherals.Visibility = Visibility.Visible;
                grdPeripheralCamera.Visibility = Visibility.Visible;
                RefreshCameraSettings();
            }
            else
                grdPeripheralCamera.Visibility = Visibility.Collapsed;

            //Peripherals Printer
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_PERIPHERAL_PRINTER, oPermissionGroups))
            {
                tabPeripherals.Visibility = Visibility.Visible;
                grdPeripheralPrinter.Visibility = Visibility.Visible;
                RefreshPrinters();
            }
            else
                grdPeripheralPrinter.Visibility = Visibility.Collapsed;

            //Peripherals Scanner
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_PERIPHERAL_SCANNER, oPermissionGroups))
            {
                tabPeripherals.Visibility = Visibility.Visible;
                // grdPeripheralScanner is never set Visible in this branch, so when permitted it
                // keeps whatever visibility it already had. The virtual scanner button has its own
                // permission.
                btnVirtualScanner.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_VIRTUAL_SCANNER, true);
                RefreshBarcodeScannerSettings();
                RefreshBarcodeCameraSettings();
            }
            else
                grdPeripheralScanner.Visibility = Visibility.Collapsed;

            //Peripherals Signature
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_PERIPHERAL_SIGNATURE, oPermissionGroups))
            {
                tabPeripherals.Visibility = Visibility.Visible;
                grdPeripheralSignature.Visibility = Visibility.Visible;
                // The first tablet text option is selected before the refresh loads the rest of
                // the signature settings.
                cbxSignatureTabletText.SelectedIndex = 0;
                RefreshSignatureTabletSettings();
            }
            else
                grdPeripheralSignature.Visibility = Visibility.Collapsed;
            #endregion
            //PaxtonConnection
            tabPaxton.Visibility = Visibility.Collapsed;

            #region Sound Alert
            // This uses the list overload without the permission groups. It decides the whole tab,
            // and each grid inside it then gets its own visibility from HasVisibility.
            if (oUser.HasPermission(new List<UserPermissions>() { UserPermissions.CONFIGURATION_SOUND_UPLOAD, UserPermissions.CONFIGURATION_SOUND_SCANNING }))
            {
                tabSoundAlert.Visibility = Visibility.Visible;
                grdSoundAlertUpload.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_SOUND_UPLOAD, true);
                grdSoundAlertScanning.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_SOUND_SCANNING, true);
                RefreshSoundSettings();
            }
            else
                tabSoundAlert.Visibility = Visibility.Collapsed;
            #endregion

            #region Design
            tabDesign.Visibility = Visibility.Collapsed;
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_DESIGN, oPermissionGroups))
            {
                tabDesign.Visibility = Visibility.Visible;
                RefreshDesign();
            }

            #endregion

            #region Check-In
            tabCheckin.Visibility = Visibility.Collapsed;
            // These two grids get their visibility from their own permissions, whether or not the
            // check-in tab itself ends up visible.
            grdExpectedVisitor.Visibility = oUser.HasVisibility(UserPermissions.CHECKIN_EXPECTED_CHECKIN_OPTIONS, true);
            grdOnsiteVisitor.Visibility = oUser.HasVisibility(UserPermissions.CHECKIN_CURRENT_VISITORS_OPTIONS, true);

            // The check-in options load only when this list check passes. The three grids below
            // are assigned in every case.
            if (oUser.HasPermission(new List<UserPermissions>() { UserPermissions.CHECKIN_HOST_OPTIONS, UserPermissions.CHECKIN_WIZARD_OPTIONS, UserPermissions.CHECKIN_NOTIFCATION_OPTIONS }))
            {
                tabCheckin.Visibility = Visibility.Visible;
                RefreshCheckInOptions();
            }

            //Host Options
            grdCheckinHost.Visibility = oUser.HasVisibility(UserPermissions.CHECKIN_HOST_OPTIONS, true);
            //Wizard Options
            grdCheckinWizard.Visibility = oUser.HasVisibility(UserPermissions.CHECKIN_WIZARD_OPTIONS, true);
            //Notification Options
            grdCheckinNotifications.Visibility = oUser.HasVisibility(UserPermissions.CHECKIN_NOTIFCATION_OPTIONS, true);


            #endregion

            #region Check-Out
            //Check-out Tab
            if (oUser.HasPermission(new List<UserPermissions>() { UserPermissions.CHECKOUT_ISSUED_ITEMS_OPTIONS, UserPermissions.CHECKOUT_FIELD_OPTIONS, UserPermissions.CHECKOUT_NOTIFCATION_OPTIONS }))
            {
                tabCheckout.Visibility = Visibility.Visible;
                RefreshCheckOutOptions();
            }
            else
                tabCheckout.Visibility = Visibility.Collapsed;

            //Issued Items Options
            grdCheckoutIssuedItems.Visibility = oUser.HasVisibility(UserPermissions.CHECKOUT_ISSUED_ITEMS_OPTIONS, true);
            //Field Options
            grdCheckoutFields.Visibility = oUser.HasVisibility(UserPermissions.CHECKOUT_FIELD_OPTIONS, true);
            //Notification Options
            grdCheckoutNotifications.Visibility = oUser.HasVisibility(UserPermissions.CHECKOUT_NOTIFCATION_OPTIONS, true);

            #endregion

            #region Offline Mode
            //Offline Mode
            tabOffline.Visibility = Visibility.Collapsed;
            // The sync options, the offline mode options and the sync statistics text load only
            // when this check passes. The four grids below are assigned regardless, with false
            // passed to HasVisibility instead of the true used for the check-in grids.
            if (oUser.HasPermission(new List<UserPermissions>() { UserPermissions.CONFIGURATION_OFFLINE_SERVER, UserPermissions.CONFIGURATION_OFFLINE_CONNECTION, UserPermissions.CONFIGURATION_OFFLINE_SYNCHRONISATION, UserPermissions.CONFIGURATION_OFFLINE_LOCAL_DATABASE }))
            {
                tabOffline.Visibility = Visibility.Visible;
                RefreshSyncOptions();
                RefreshOfflineModeOptions();
                txtSyncStats.Text = Classes.SessionVariables.SyncStats;
            }

            //Production Server Options
            grdOfflineServer.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_OFFLINE_SERVER, false);
            //Connection Options
            grdOfflineConnection.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_OFFLINE_CONNECTION, false);
            //Synchronisation Options
            grdOfflineSync.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_OFFLINE_SYNCHRONISATION, false);
            //Local Dayabase Options
            grdOfflineLocalDatabase.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_OFFLINE_LOCAL_DATABASE, false);

            // There is no else branch, so without this permission the manual refresh label and
            // picker keep the visibility they already have.
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_OFFLINE_SYNCHRONISATION_Manual))
            {
                lblOfflineMinRefresh.Visibility = Visibility.Visible;
                intpickOfflineMinRefresh.Visibility = Visibility.Visible;
            }

            #endregion

            #region Input
            //Input Tab
            tabInput.Visibility = Visibility.Collapsed;
            // The input mode settings load only when this list check passes. The formatting and
            // fuzzy grids are assigned right after it either way.
            if (oUser.HasPermission(new List<UserPermissions>() { UserPermissions.CONFIGURATION_INPUT_CAPITALISATION_OPTIONS, UserPermissions.CONFIGURATION_INPUT_FUZZYLOGIC }))
            {
                tabInput.Visibility = Visibility.Visible;
                RefreshInputModeSettings();
            }

            grdInputFormatting.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_INPUT_CAPITALISATION_OPTIONS, false);
            grdInputFuzzy.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_INPUT_FUZZYLOGIC, false);

            #endregion

            #region Reports
            tabReport.Visibility = Visibility.Collapsed;
            // Unlike most regions, reports is one tab under a single permission, with no per-grid
            // visibility.
            if (oUser.HasPermission(UserPermissions.CONFIGURATION_REPORTS, oPermissionGroups))
            {
                tabReport.Visibility = Visibility.Visible;
                RefreshReportSettings();
            }
            #endregion

            #region Paxton
            // Paxton
            tabPaxton.Visibility = Visibility.Collapsed;
            // The tab needs both a passing permission check and DBUsePaxton. If Paxton is disabled
            // for the database, the tab stays collapsed even for a fully permitted user, while the
            // three grids below are still assigned.
            if (oUser.HasPermission(new List<UserPermissions>()
            {UserPermissions.CONFIGURATION_PAXTON_CONNECTION_SETTINGS,UserPermissions.CONFIGURATION_PAXTON_CACHING,UserPermissions.CONFIGURATION_PAXTON_USER_RETENTION}) && Classes.SessionVariables.DBUsePaxton)
            {
                tabPaxton.Visibility = Visibility.Visible;
                RefreshPaxtonSettings();
            }

            grdPaxtonConnectionSettings.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_PAXTON_CONNECTION_SETTINGS, false);
            grdPaxtonUser.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_PAXTON_USER_RETENTION, false);
            grdPaxtonCache.Visibility = oUser.HasVisibility(UserPermissions.CONFIGURATION_PAXTON_CACHING, false);
            #endregion

            //Ensure a valid tab gets the focus
            foreach (TabItem tab in tcSettings.Items)
            {
                // The first visible tab in Items order wins. If every tab is collapsed, the loop
                // ends without changing the selection.
                if (tab.Visibility == Visibility.Visible)
                {
                    tcSettings.SelectedItem = tab;
                    break;
                }
            }
        }
        #endregion

        #region System Login

        /// <summary>
        /// The setting is written to SettingsManager as soon as the box is checked, with no
        /// separate save step.
        /// </summary>
        private void chkAllowMultipleSkyVisitors_Checked(object sender, RoutedEventArgs e)
        {
            Classes.SettingsManager.AllowMultipleSkyVisitors = chkAllowMultipleSkyVisitors.IsChecked.Value;
        }

        /// <summary>
        /// Runs only from SetUserRights, and only when the user has the system login permission.
        /// </summary>
        private void RefreshSystemLoginSettings()
        {
            txtDefaultDomain.Text = Classes.SettingsManager.DefaultDomain;
            // Shows the Windows account name of the process for reference. It is not read from any
            // setting.
            txtWindowsLogin.Text = Environment.UserName;

            //Windows Login                     
            if (Classes.SettingsManager.LoginDomain != string.Empty && Classes.SettingsManager.LoginRegistration != string.Empty)
            {
                txtDomain.Text = Classes.SettingsManager.LoginDomain;
                txtRegister.Text = "Unregister";
            }
            else
            {
                txtDomain.Text = Classes.SettingsManager.LoginDomain;
                txtRegister.Text = "Register";
            }
        }

        #endregion
    }
}
