/*
 * Event handlers and refresh routines for the configuration control's on-site, check-in,
 * check-out, sync and database-mode settings. Most handlers copy a checkbox or integer-picker
 * value straight into a SettingsManager property. The Refresh methods go the other way and load
 * SettingsManager and SessionVariables values into the controls; setting IsChecked, Value or
 * SelectedIndex there can fire the matching handlers, which write the same values back. The sync
 * button either calls a remote sync service over WCF when a central database is configured, or
 * runs a local-to-cloud data sync. Changes to server choices, URL options or the default offline
 * mode end in a call to OnRestartRequired.
 */
#region Using Directives
using Fox.ORM;
using FoxGeneric.Classes;
using FoxMessage;
using TorviDex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion Using Directives

namespace FoxGeneric.UI.UserControls
{
    public partial class uctConfiguration : UserControl, INotifyPropertyChanged
    {
        #region On Site

        /// <summary>
        /// Rebuilds the whole list of checked stage ids from every item in lbOnSiteStages on each
        /// click, rather than adding or removing one id, so the stored list always matches the list
        /// box. List order is kept: items with ids 1, 2, 3 where 1 and 3 are checked store [1, 3],
        /// and none checked stores an empty list. Every item must be a CheckinStage, or the foreach
        /// cast throws.
        /// </summary>
        private void cbOnSiteStage_Click(object sender, RoutedEventArgs e)
        {
            List<int> checkinStages = new List<int>();
            foreach (CheckinStage cs in this.lbOnSiteStages.Items)
            {
                if (cs.IsChecked)
                    checkinStages.Add(cs.CheckinStageId);
            }
            SettingsManager.VisitorPane2 = checkinStages;
            // Called only after the new list is stored, so anything it reads from SettingsManager
            // already sees the change.
            SessionVariables.VisitorPane2Heading(true);
        }

        /// <summary>
        /// The all-on-site pair follows the same order as the stage click: store the flag first,
        /// then call VisitorPane2Heading.
        /// </summary>
        private void chkAllonSite_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AllOnSite = true;
            SessionVariables.VisitorPane2Heading(true);
        }

        private void chkAllonSite_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AllOnSite = false;
            SessionVariables.VisitorPane2Heading(true);
        }

        #endregion On Site

        #region Check In

        /// <summary>
        /// Each Checked/Unchecked pair in this region writes true or false to one SettingsManager
        /// flag and has no other effect.
        /// </summary>
        private void chkPoPUpWarningNotes_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.PopUpWarnings = true;
        }

        private void chkPoPUpWarningNotes_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.PopUpWarnings = false;
        }

        private void chkAutoAddHosts_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AutoAddSuggestedHosts = true;
        }

        private void chkAutoAddHosts_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AutoAddSuggestedHosts = false;
        }

        private void chkSingleHost_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.SingleHostMode = true;
        }

        private void chkSingleHost_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.SingleHostMode = false;
        }

        private void chkAutoPass_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AutoCreatePasses = true;
        }

        private void chkAutoPass_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AutoCreatePasses = false;
        }

        private void chkCheckPreviousPasses_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.CheckVisitorPasses = true;
        }

        private void chkCheckPreviousPasses_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.CheckVisitorPasses = false;
        }

        private void chkNotifyPrebookings_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyPrebookings = true;
        }

        private void chkNotifyPrebookings_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyPrebookings = false;
        }

        private void chkNotifyVisitorOnSite_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyVisitorOnSite = true;
        }

        private void chkNotifyVisitorOnSite_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyVisitorOnSite = false;
        }

        private void chkNotifyReturning_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyReturning = true;
        }

        private void chkNotifyReturning_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyReturning = false;
        }

        /// <summary>
        /// Checking this box also checks chkNotifyReturning, whose Checked handler then sets
        /// NotifyReturning to true. Unchecking it below does not clear NotifyReturning again.
        /// </summary>
        private void chkAutoSelectSingleReturningVisitUser_Checked(object sender, RoutedEventArgs e)
        {
            chkNotifyReturning.IsChecked = true;
            SettingsManager.AutoSelectSingleReturningVisitUser = true;
        }

        private void chkAutoSelectSingleReturningVisitUser_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.AutoSelectSingleReturningVisitUser = false;
        }

        private void chkShowWizardPopups_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.ShowCheckinWizardPopups = true;
        }

        private void chkShowWizardPopups_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.ShowCheckinWizardPopups = false;
        }

        /// <summary>
        /// Each customise button opens its dialog modally, owned by the main window. ShowDialog
        /// blocks until the dialog closes, and its result is not read.
        /// </summary>
        private void btnCustomiseExpressCheckinWizard_Click(object sender, RoutedEventArgs e)
        {
            frmCustomiseExpressCheckinWizard w = new frmCustomiseExpressCheckinWizard(Application.Current.MainWindow);
            w.ShowDialog();
        }

        private void btnCustomiseSuggestedVisitors_Click(object sender, RoutedEventArgs e)
        {
            frmCustomiseSuggestedVisits w = new frmCustomiseSuggestedVisits(Application.Current.MainWindow);
            w.ShowDialog();
        }

        private void btnCustomiseCheckinExportFile_Click(object sender, RoutedEventArgs e)
        {
            // The same frmExportFile dialog opens from the checkout region with true; the check-in
            // button passes false.
            frmExportFile w = new frmExportFile(Application.Current.MainWindow, false);
            w.ShowDialog();
        }

        /// <summary>
        /// A cleared picker is not stored. The value 10 is written back into the picker instead,
        /// which raises ValueChanged again with a value, and that second call stores 10. So
        /// PopUpCheckinTime never receives an empty value.
        /// </summary>
        private void intpickPopupCheckinTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickPopupCheckinTime.Value.HasValue)
                SettingsManager.PopUpCheckinTime = intpickPopupCheckinTime.Value.Value;
            else
                intpickPopupCheckinTime.Value = 10;
        }

        /// <summary>
        /// Same fallback pattern as the check-in time picker, with 5 as the value restored and then
        /// stored.
        /// </summary>
        private void intpickPopupHostDetails_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickPopupHostDetails.Value.HasValue)
                SettingsManager.PopUpHostDetailTime = intpickPopupHostDetails.Value.Value;
            else
                intpickPopupHostDetails.Value = 5;
        }

        #endregion Check In

        #region Check Out

        /// <summary>
        /// Loads the checkout controls from the stored settings. The assignments can fire the
        /// Checked/Unchecked and ValueChanged handlers below, which write the same values back.
        /// </summary>
        private void RefreshCheckOutOptions()
        {
            chkNotifyVisitorHasItemsOnCheckOut.IsChecked = SettingsManager.NotifyVisitorHasItemsOnCheckOut;
            intpickPopupCheckoutTime.Value = SettingsManager.PopUpCheckoutTime;
        }

        private void btnCustomiseCheckoutExportFile_Click(object sender, RoutedEventArgs e)
        {
            frmExportFile w = new frmExportFile(Application.Current.MainWindow, true);
            w.ShowDialog();
        }

        private void chkNotifyVisitorHasItemsOnCheckOut_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyVisitorHasItemsOnCheckOut = true;
        }

        private void chkNotifyVisitorHasItemsOnCheckOut_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.NotifyVisitorHasItemsOnCheckOut = false;
        }
        /// <summary>
        /// Fallback pattern as above: a cleared picker gets 3, and the re-raised ValueChanged then
        /// stores 3.
        /// </summary>
        private void intpickPopupCheckoutTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickPopupCheckoutTime.Value.HasValue)
                SettingsManager.PopUpCheckoutTime = intpickPopupCheckoutTime.Value.Value;
            else
                intpickPopupCheckoutTime.Value = 3;
        }

        #endregion Check Out

        #region Offline Mode Options

        /// <summary>
        /// Copies every stored sync flag and offline number into its control. As with the other
        /// refreshes, each assignment may trigger its handler, which writes the same value back.
        /// </summary>
        private void RefreshSyncOptions()
        {
            chkSyncOnLogin.IsChecked = SettingsManager.SyncOnLogin;
            chkSyncOnTimer.IsChecked = SettingsManager.SyncOnTimer;
            chkSyncOnCheckIn.IsChecked = SettingsManager.SyncOnCheckIn;
            chkSyncOnCheckOut.IsChecked = SettingsManager.SyncOnCheckOut;
            chkSyncOnDeletion.IsChecked = SettingsManager.SyncOnDeletion;
            chkSyncOnEdit.IsChecked = SettingsManager.SyncOnEdit;
            chkSyncDocuments.IsChecked = SettingsManager.SyncDocuments;
            intpickOfflineMemoryCache.Value = SettingsManager.OfflineMemoryCache;
            intpickOfflineBatchSize.Value = SettingsManager.OfflineBatchSize;
            intpickOfflineMinRefresh.Value = SettingsManager.uctPageVisitorsMinRefreshRate;

            // The statistics button is shown only while UseCentralDatabase is set. Hidden keeps
            // its layout space, where Collapsed would not.
            btnGetCentralStatistics.Visibility = (SettingsManager.UseCentralDatabase ? Visibility.Visible : Visibility.Hidden);

            // The sync button is shown in either offline mode and hidden in Online mode.
            btnSyncDatabase.Visibility = (((SessionVariables.UsingDatabaseMode == DatabaseMode.OfflineLocalMode)
                || (SessionVariables.UsingDatabaseMode == DatabaseMode.OfflineCentralMode)) ? Visibility.Visible : Visibility.Hidden);
        }

        /// <summary>
        /// One handler serves all seven sync checkboxes and finds the setting by comparing sender
        /// against each box by reference. Only the matching branch runs, and an unknown sender
        /// changes nothing.
        /// </summary>
        private void chkSync_Checked(object sender, RoutedEventArgs e)
        {
            if (sender == chkSyncOnLogin)
                SettingsManager.SyncOnLogin = true;
            if (sender == chkSyncOnTimer)
                SettingsManager.SyncOnTimer = true;
            if (sender == chkSyncOnCheckIn)
                SettingsManager.SyncOnCheckIn = true;
            if (sender == chkSyncOnCheckOut)
                SettingsManager.SyncOnCheckOut = true;
            if (sender == chkSyncOnDeletion)
                SettingsManager.SyncOnDeletion = true;
            if (sender == chkSyncOnEdit)
                SettingsManager.SyncOnEdit = true;
            if (sender == chkSyncDocuments)
                SettingsManager.SyncDocuments = true;
        }

        /// <summary>
        /// Sync on login can be turned off only when the mode is OfflineLocalMode. In any other
        /// mode the warning is shown and the box is checked again, which fires chkSync_Checked and
        /// stores true, so the setting stays on. For example, unchecking it in OfflineCentralMode
        /// leaves both the box and SyncOnLogin true.
        /// </summary>
        private void chkSync_Unchecked(object sender, RoutedEventArgs e)
        {
            if (sender == chkSyncOnLogin)
            {
                if (SessionVariables.UsingDatabaseMode != DatabaseMode.OfflineLocalMode)
                {
                    MessageDialog.Show(Application.Current.MainWindow, "You can only disable the sync on login while working offline", "Sync On Login", DialogMode.OK, DialogIcon.Warning);
                    chkSyncOnLogin.IsChecked = true;
                }
                else
                    SettingsManager.SyncOnLogin = false;
            }
            if (sender == chkSyncOnTimer)
                SettingsManager.SyncOnTimer = false;
            if (sender == chkSyncOnCheckIn)
                SettingsManager.SyncOnCheckIn = false;
            if (sender == chkSyncOnCheckOut)
                SettingsManager.SyncOnCheckOut = false;
            if (sender == chkSyncOnDeletion)
                SettingsManager.SyncOnDeletion = false;
            if (sender == chkSyncOnEdit)
                SettingsManager.SyncOnEdit = false;
            if (sender == chkSyncDocuments)
                SettingsManager.SyncDocuments = false;
        }

        /// <summary>
        /// A cleared refresh-rate picker is reset to 120, and the re-raised ValueChanged stores
        /// 120.
        /// </summary>
        private void intpickOfflineMinRefresh_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickOfflineMinRefresh.Value.HasValue)
                SettingsManager.uctPageVisitorsMinRefreshRate = intpickOfflineMinRefresh.Value.Value;
            else
                intpickOfflineMinRefresh.Value = 120;
        }

        /// <summary>
        /// A cleared picker is reset to 0, and the second ValueChanged stores 0. The batch-size
        /// picker below works the same way.
        /// </summary>
        private void intpickOfflineMemoryCache_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickOfflineMemoryCache.Value.HasValue)
                SettingsManager.OfflineMemoryCache = intpickOfflineMemoryCache.Value.Value;
            else
                intpickOfflineMemoryCache.Value = 0;
        }

        private void intpickOfflineBatchSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickOfflineBatchSize.Value.HasValue)
                SettingsManager.OfflineBatchSize = intpickOfflineBatchSize.Value.Value;
            else
                intpickOfflineBatchSize.Value = 0;
        }

        /// <summary>
        /// Two separate paths: a WCF call to a sync service when UseCentralDatabase is set,
        /// otherwise a direct data sync between the active local connection and the cloud
        /// connection.
        /// </summary>
        private void btnSyncCentral_Click(object sender, RoutedEventArgs e)
        {
            if (SettingsManager.UseCentralDatabase)
            {
                // Declared outside the try so the finally block can close it after success,
                // failure or an exception. It stays null when the host is empty, and then nothing
                // is closed.
                ChannelFactory<ISyncService> channelFactory = null;
                try
                {
                    if (SettingsManager.CentralDatabaseHost != string.Empty)
                    {
                        BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                        basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        channelFactory = new ChannelFactory<ISyncService>(basicHttpBinding, "http://" + SettingsManager.CentralDatabaseHost + ":" + SettingsManager.CentralDatabasePort + "/SyncService");
                        // The channel carries the default network credentials of the current
                        // Windows user and allows impersonation-level use of that identity.
                        channelFactory.Credentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
                        channelFactory.Credentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;
                        ISyncService channel = channelFactory.CreateChannel();
                        // The call passes the logged-in domain, four sync types and PullFromCloud.
                        // On true, statistics are fetched over the same channel and shown; on
                        // false, an error dialog appears. Closing the factory in finally also
                        // closes the channel it created.
                        if (channel.PerformCentralSync(SessionVariables.LoggedInDomain, new List<SyncType> { SyncType.CentralSync, SyncType.UploadSync, SyncType.UploadDel, SyncType.UserPrefs }, SyncProcesses.PullFromCloud))
                            txtSyncStats.Text = channel.GetCentralStatistics();
                        else
                            MessageDialog.Show(Application.Current.MainWindow, "Failed to sync central database", "Central Database Sync", DialogMode.OK, DialogIcon.Error);
                    }
                    else
                        MessageDialog.Show(Application.Current.MainWindow, "Missing host name", "Central Database Sync", DialogMode.OK, DialogIcon.Error);
                }
                catch (Exception ex)
                {
                    // Only one level of nesting is unwrapped: the inner exception's message is
                    // shown when there is one, otherwise the outer message.
                    if (ex.InnerException != null)
                        MessageDialog.Show(Application.Current.MainWindow, ex.InnerException.Message, "Central Database Sync", DialogMode.OK, DialogIcon.Error);
                    else
                        MessageDialog.Show(Application.Current.MainWindow, ex.Message, "Central Database Sync", DialogMode.OK, DialogIcon.Error);
                }
                finally
                {
                    if (channelFactory != null)
                        channelFactory.Close();
                }
            }
            else
            {
                // The local sync runs only in OfflineLocalMode with a non-empty cloud connection
                // string. In any other state the click does nothing and shows no message.
                try
                {
                    if ((SessionVariables.UsingDatabaseMode == DatabaseMode.OfflineLocalMode)
                        && (SessionVariables.CloudConnectionString != string.Empty))
                    {
                        // SyncDocuments picks the type list: Documents takes the place of
                        // UserPrefs, and both lists include UploadSync and UploadDel. The active
                        // connection goes first and the cloud connection second, and only Item2 of
                        // the returned tuple is shown.
                        if (SettingsManager.SyncDocuments)
                            txtSyncStats.Text = DbSyncManager.PerformDataSync(SyncProcesses.PullFromCloud, new List<SyncType> { SyncType.UploadSync, SyncType.UploadDel, SyncType.Documents }, SettingsManager.OfflineMemoryCache, SettingsManager.OfflineBatchSize, ORMTierHelper.GetSqlConnection(new BriroTo(SessionVariables.ActiveConnectionString)), ORMTierHelper.GetSqlConnection(new BriroTo(SessionVariables.CloudConnectionString))).Item2;
                        else
                            txtSyncStats.Text = DbSyncManager.PerformDataSync(SyncProcesses.PullFromCloud, new List<SyncType> { SyncType.UploadSync, SyncType.UploadDel, SyncType.UserPrefs }, SettingsManager.OfflineMemoryCache, SettingsManager.OfflineBatchSize, ORMTierHelper.GetSqlConnection(new BriroTo(SessionVariables.ActiveConnectionString)), ORMTierHelper.GetSqlConnection(new BriroTo(SessionVariables.CloudConnectionString))).Item2;
                    }
                }
                catch (Exception ex)
                {
                    // This path reports failures with a warning icon and the outer message only,
                    // unlike the central path.
                    MessageDialog.Show(Application.Current.MainWindow, ex.Message, "Local Database Sync", DialogMode.OK, DialogIcon.Warning);
                }
            }
        }

        #endregion Offline Mode Options

        #region Database Mode Options

        /// <summary>
        /// Fills the database-mode panel. Server panels are shown only for users with the matching
        /// permission, and saved server names are added to the combo boxes if needed and then
        /// selected.
        /// </summary>
        private void RefreshOfflineModeOptions()
        {
            // The text is rebuilt from empty on each refresh, and every URL is followed by "\r",
            // so "a" and "b" give "a\rb\r".
            txtWebsiteURL.Text = string.Empty;
            foreach (string URL in SettingsManager.CloudURLs)
                txtWebsiteURL.Text += URL + "\r";

            // A mode outside these three cases leaves the previous text in place.
            switch (SessionVariables.UsingDatabaseMode)
            {
                case DatabaseMode.Online:
                    tbOfflineMode.Text = "Currently Using Cloud Only";
                    break;

                case DatabaseMode.OfflineLocalMode:
                    tbOfflineMode.Text = "Currently Using Local Database";
                    break;

                case DatabaseMode.OfflineCentralMode:
                    tbOfflineMode.Text = "Currently Using Central Database";
                    break;
            }

            // The suffix is added whenever ActiveDomainDetails is null, whatever the mode.
            if (SessionVariables.ActiveDomainDetails == null)
                tbOfflineMode.Text += ". No Internet Access";

            chkPrimaryURL.IsChecked = SettingsManager.PrimaryURL;
            chkLoadBalanceURL.IsChecked = SettingsManager.LoadBalanceURL;
            chkDefaultOffline.IsChecked = SettingsManager.DefaultOfflineMode;

            txtActiveConnection.Text = GetFormattedConnectionString(SessionVariables.ActiveConnectionString);
            txtCloudConnection.Text = GetFormattedConnectionString(SessionVariables.CloudConnectionString);

            // The context is opened only to load the logged-in user and is disposed when the block
            // ends. The server grids are only ever made visible here, never hidden.
            using (var edxc = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                User user = SessionVariables.GetLoggedInUser(edxc, false, true);
                if (user.HasPermission(UserPermissions.CanChangeLocalServer))
                {
                    // Keeps the LocalDB entry in the list. When the list is empty it lands at
                    // index 0, which cboServer_SelectionChanged treats as the LocalDB choice.
                    if (!cboLocalServer.Items.Contains("(localdb)\\SkyVisitor"))
                        cboLocalServer.Items.Add("(localdb)\\SkyVisitor");

                    // Adds the saved server name if it is missing. The later SelectedIndex
                    // assignment selects it again either way, so the saved server ends up selected
                    // whether it was just added or already present. Each real change of selection
                    // raises cboServer_SelectionChanged, which stores the name again, collapses
                    // btnDeleteCache and calls OnRestartRequired.
                    if (!cboLocalServer.Items.Contains(SettingsManager.LocalServerName))
                    {
                        cboLocalServer.Items.Add(SettingsManager.LocalServerName);
                        cboLocalServer.SelectedIndex = cboLocalServer.Items.IndexOf(SettingsManager.LocalServerName);
                    }
                    gridLocalServerConnection.Visibility = Visibility.Visible;
                    cboLocalServer.SelectedIndex = cboLocalServer.Items.IndexOf(SettingsManager.LocalServerName);
                    txtLocalDatabaseName.Text = SettingsManager.LocalDatabaseName;
                    txtLocalDatabaseDirectory.Text = SettingsManager.LocalDatabaseDirectory;
                    txtLocalDatabaseServerLogin.Text = SettingsManager.LocalServerLogin;
                    txtLocalDatabaseServerPassword.Password = SettingsManager.LocalServerPassword;
                    // Lets a server name be typed in. btnFindServer turns this off while it
                    // rebuilds the lists, and the refresh it ends with turns it back on for
                    // permitted users.
                    cboLocalServer.IsEditable = true;
                }

                // The central panel follows the same add-then-select pattern as the local one,
                // with no fixed first entry.
                if (user.HasPermission(UserPermissions.CanChangeCentralServer))
                {
                    if (!cboCentralServer.Items.Contains(SettingsManager.CentralServerName))
                    {
                        cboCentralServer.Items.Add(SettingsManager.CentralServerName);
                        cboCentralServer.SelectedIndex = cboCentralServer.Items.IndexOf(SettingsManager.CentralServerName);
                    }
                    gridCentralServerConnection.Visibility = Visibility.Visible;
                    cboCentralServer.SelectedIndex = cboCentralServer.Items.IndexOf(SettingsManager.CentralServerName);
                    chkUseCentralDatabase.IsChecked = SettingsManager.UseCentralDatabase;
                    txtCentralDatabaseHost.Text = SettingsManager.CentralDatabaseHost;
                    txtCentralDatabasePort.Text = SettingsManager.CentralDatabasePort.ToString();
                    txtCentralDatabaseName.Text = SettingsManager.CentralDatabaseName;
                    txtCentralDatabaseServerLogin.Text = SettingsManager.CentralServerLogin;
                    txtCentralDatabaseServerPassword.Password = SettingsManager.CentralServerPassword;
                    cboCentralServer.IsEditable = true;
                }
            }
            // Comes after the selections above, which can collapse the button through
            // cboServer_SelectionChanged, so the button is visible at the end of every refresh.
            btnDeleteCache.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shared by both Checked and Unchecked, so it reads IsChecked rather than assuming a
        /// state. IsChecked.Value throws if a box is ever indeterminate. OnRestartRequired is
        /// called for every sender, including an unrecognised one.
        /// </summary>
        private void chk_Changed(object sender, RoutedEventArgs e)
        {
            if (sender == chkPrimaryURL)
                SettingsManager.PrimaryURL = chkPrimaryURL.IsChecked.Value;

            if (sender == chkLoadBalanceURL)
                SettingsManager.LoadBalanceURL = chkLoadBalanceURL.IsChecked.Value;

            if (sender == chkDefaultOffline)
                SettingsManager.DefaultOfflineMode = chkDefaultOffline.IsChecked.Value;
            OnRestartRequired();
        }

        /// <summary>
        /// Shows a wait cursor while SQL Server instances are enumerated, and the finally block
        /// restores the cursor even if enumeration throws. An exception is not caught here, so it
        /// propagates and the final refresh is skipped.
        /// </summary>
        private void btnFindServer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ArrayList sqlServerList = SQLServer.GetInstanceName();
                cboLocalServer.IsEditable = false;
                cboCentralServer.IsEditable = false;
                // Setting SelectedIndex to -1 raises cboServer_SelectionChanged with no selected
                // value. For the local box that takes the index-not-above-0 branch, which sets
                // UseLocalDbSettings to true and does not touch the server name.
                cboLocalServer.SelectedIndex = -1;
                cboLocalServer.Items.Clear();
                // Added first so the LocalDB entry is at index 0 again after the clear.
                cboLocalServer.Items.Add("(localdb)\\SkyVisitor");
                cboCentralServer.SelectedIndex = -1;
                cboCentralServer.Items.Clear();
                if (sqlServerList != null)
                {
                    foreach (SQLServer.SqlServerList SsL in sqlServerList)
                    {
                        // Each entry is server and instance joined by a backslash: server "PC1"
                        // with instance "SQLEXPRESS" gives "PC1\SQLEXPRESS". Both lists get the
                        // same entries.
                        cboLocalServer.Items.Add(SsL.ServerName + "\\" + SsL.InstanceName);
                        cboCentralServer.Items.Add(SsL.ServerName + "\\" + SsL.InstanceName);
                    }
                }
                // Opens a drop-down only when a combo box itself raised the event; a button sender
                // matches neither box.
                if (sender == cboLocalServer)
                    cboLocalServer.IsDropDownOpen = true;
                if (sender == cboCentralServer)
                    cboCentralServer.IsDropDownOpen = true;

            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            // The refresh puts the saved server names back, reselects them and restores
            // editability for users who have the permissions.
            RefreshOfflineModeOptions();
        }

        /// <summary>
        /// Tests only the entered server and login, against the master catalog, so the configured
        /// database name is not checked. If the sender matches neither button, only Initial Catalog
        /// is set. The connection is disposed as soon as the using block ends.
        /// </summary>
        private void btnTestSQLConnection_Click(object sender, RoutedEventArgs e)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (sender == btnLocalTestConnection)
            {
                builder.Add("Data Source", cboLocalServer.Text);
                builder.Add("User ID", txtLocalDatabaseServerLogin.Text);
                builder.Add("Password", txtLocalDatabaseServerPassword.Password);
            }
            if (sender == btnCentralTestConnection)
            {
                builder.Add("Data Source", cboCentralServer.Text);
                builder.Add("User ID", txtCentralDatabaseServerLogin.Text);
                builder.Add("Password", txtCentralDatabaseServerPassword.Password);
            }
            builder.Add("Initial Catalog", "master");
            try
            {
                using (var connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    // Success is reported with a warning icon, the same dialog call shape as the
                    // failure case below.
                    MessageDialog.Show(Application.Current.MainWindow, "Connection Successful", "Database Connection", DialogMode.OK, DialogIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageDialog.Show(Application.Current.MainWindow, "Connection Failed\n" + ex.Message, "Database Connection", DialogMode.OK, DialogIcon.Error);
            }
        }

        /// <summary>
        /// For the local box, any index above 0 means a server other than the first entry, so the
        /// login grid is shown and UseLocalDbSettings becomes false. Index 0 or -1 shows the
        /// directory grid and sets it true. For example, with [LocalDB, "PC1\SQLEXPRESS"], picking
        /// index 1 shows the login fields.
        /// </summary>
        private void cboServer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == cboLocalServer)
            {
                if (cboLocalServer.SelectedIndex > 0)
                {
                    gridLocalServerConnectionDirectory.Visibility = Visibility.Collapsed;
                    gridLocalServerConnectionLogin.Visibility = Visibility.Visible;
                    SettingsManager.UseLocalDbSettings = false;
                }
                else
                {
                    gridLocalServerConnectionLogin.Visibility = Visibility.Collapsed;
                    gridLocalServerConnectionDirectory.Visibility = Visibility.Visible;
                    SettingsManager.UseLocalDbSettings = true;
                }
                // The name is stored only when something is selected, so clearing the selection
                // changes neither the name nor the restart state.
                if (cboLocalServer.SelectedValue != null)
                {
                    SettingsManager.LocalServerName = cboLocalServer.SelectedValue.ToString();
                    btnDeleteCache.Visibility = Visibility.Collapsed;
                    OnRestartRequired();
                }
            }
            // The central box has no grid switching; only the selected name is stored, followed by
            // the restart call.
            if (sender == cboCentralServer)
            {
                if (cboCentralServer.SelectedValue != null)
                {
                    SettingsManager.CentralServerName = cboCentralServer.SelectedValue.ToString();
                    OnRestartRequired();
                }
            }
        }
        #endregion Database Mode Options
    }
}
