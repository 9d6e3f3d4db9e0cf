/*
 * Code-behind for the fire report and Paxton sections of the configuration control, copying
 * control values into SettingsManager as they change and back into the controls on refresh. Fire
 * report locations are stored as a collection of location ID strings and rebuilt into Location
 * entities through _db when the picker loads. The Paxton handlers test the Net2 connection, copy
 * the server's access levels into the local AccessLevels table, and list cards that could not be
 * issued from SessionVariables.PaxtonItemCache. Errors during sync are logged to the database and
 * reported with a message dialog.
 */
using Fox.ORM;
using FoxGeneric.Classes;
using FoxMessage;
using Microsoft.Windows.Controls;
using Paxton.Net2.OemClientLibrary;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Représente la logique d'interaction pour uctConfiguration.xaml
    /// </summary>
    public partial class uctConfiguration : UserControl, INotifyPropertyChanged
    {
        private void chkReportFireAutoPrint_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.ReportFireAutoPrint = chkReportFireAutoPrint.IsChecked.Value;
        }

        private void intpickReportFirePrintTimer_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // An empty picker is ignored, so the last stored timer value stays in SettingsManager.
            if (intpickReportFirePrintTimer.Value.HasValue)
                SettingsManager.ReportFirePrintTimer = intpickReportFirePrintTimer.Value.Value;
        }

        private void fireLocations_Loaded(object sender, RoutedEventArgs e)
        {
            if (SettingsManager.ReportFireLocations != null)
            {
                List<Location> locationsList = new List<Location>();
                // Each stored entry is a location ID written as a string by
                // btnReportFireUpdate_Click; Convert.ToInt32 throws if an entry is not numeric.
                foreach (var i in SettingsManager.ReportFireLocations)
                {
                    int locID = Convert.ToInt32(i);
                    Location l = _db.Locations.Where(x => x.LocationId == locID).FirstOrDefault();
                    locationsList.Add(l);
                }
                fireLocations.ReEvaluateLocations(locationsList);
            }
        }

        private void btnReportFireUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Only the picker's top-level locations are saved, and these IDs are what
            // fireLocations_Loaded hands back to ReEvaluateLocations. If TrueTopLevelLocations is
            // null, the stored locations are left as they were, but the sort order is still saved.
            if (fireLocations.TrueTopLevelLocations != null)
            {
                StringCollection coll = new StringCollection();
                foreach (Location loc in fireLocations.TrueTopLevelLocations)
                {
                    coll.Add(loc.LocationId.ToString());
                }
                SettingsManager.ReportFireLocations = coll;
            }

            SettingsManager.ReportFireSort = cboReportFireSort.SelectedIndex;
        }

        private void RefreshPaxtonSettings()
        {
            cbxUsePaxton.IsChecked = SettingsManager.UsePaxton;
            txtNet2ServerName.Text = SettingsManager.PaxtonServer;
            txtNet2OperatorName.Text = SettingsManager.PaxtonOperatorUsername;
            txtNet2Password.Password = SettingsManager.PaxtonOperatorPassword;
            // The overlay is shown only while the password box is empty. The focus handlers below
            // hide it on keyboard focus and show it again if the box is still empty when focus
            // leaves.
            if (txtNet2Password.Password == string.Empty) txtPasswordOverlay.Visibility = Visibility.Visible;
            intpickPaxtonCacheTimeout.Value = SettingsManager.PaxtonCacheTimeout;
            // Retain_Deprecated selects the same button as RetainUser. A stored value matching
            // none of these cases leaves every radio button as it was.
            switch (SettingsManager.PaxtonUser)
            {
                case (int)PaxtonUserOption.RetainUser:
                    rbPaxtonUserRetain.IsChecked = true;
                    break;
                case (int)PaxtonUserOption.Retain_Deprecated:
                    rbPaxtonUserRetain.IsChecked = true;
                    break;
                case (int)PaxtonUserOption.DeleteUser:
                    rbPaxtonUserDelete.IsChecked = true;
                    break;
                case (int)PaxtonUserOption.DeleteCard:
                    rbPaxtonUserCard.IsChecked = true;
                    break;
                case (int)PaxtonUserOption.ClearPin:
                    rbPaxtonUserClearPin.IsChecked = true;
                    break;
                case (int)PaxtonUserOption.ClearPinDeleteUser:
                    rbPaxtonUserClearPinDeleteUser.IsChecked = true;
                    break;
            }
        }

        private void btnSearchServer_Click(object sender, RoutedEventArgs e)
        {
            SessionVariables.ResetPaxtonOemClient();
            PaxtonConnectionResult result = PaxtonHelper.CheckConnection();
            // Only these four outcomes show a message; any other connection result ends the click
            // silently.
            if (result == PaxtonConnectionResult.Successful)
                MessageDialog.Show(Application.Current.MainWindow, "Connection Successful", "Paxton", DialogMode.Ok, DialogIcon.Info);
            else if (result == PaxtonConnectionResult.FailedOnConnection)
                MessageDialog.Show(Application.Current.MainWindow, "Could not find Paxton server", "Paxton", DialogMode.Ok, DialogIcon.Error);
            else if (result == PaxtonConnectionResult.FailedOnAuthenticationUsername
                || result == PaxtonConnectionResult.FailedOnAuthenticationPassword)
                MessageDialog.Show(Application.Current.MainWindow, "No net2 operator exists with the supplied username and password", "Paxton", DialogMode.Ok, DialogIcon.Error);
        }

        private void btnPaxtonRemove_Click(object sender, RoutedEventArgs e)
        {
            frmRemovePaxtonUsers win = new frmRemovePaxtonUsers(Application.Current.MainWindow);
            win.ShowDialog();
        }

        private void txtNet2ServerName_TextChanged(object sender, TextChangedEventArgs e)
        {
            SettingsManager.PaxtonServer = txtNet2ServerName.Text;
        }

        private void txtNet2OperatorName_TextChanged(object sender, TextChangedEventArgs e)
        {
            SettingsManager.PaxtonOperatorUsername = txtNet2OperatorName.Text;
        }

        private void cbxUsePaxton_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UsePaxton = true;
        }

        private void cbxUsePaxton_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UsePaxton = false;
        }

        /// <summary>
        /// Unlike the server and operator names, which are stored on every text change, the
        /// password is written to settings only when the box loses focus.
        /// </summary>
        private void txtNet2Password_LostFocus(object sender, RoutedEventArgs e)
        {
            SettingsManager.PaxtonOperatorPassword = txtNet2Password.Password;
            if (txtNet2Password.Password == string.Empty) txtPasswordOverlay.Visibility = Visibility.Visible;
            else txtPasswordOverlay.Visibility = Visibility.Hidden;
        }

        private void txtNet2Password_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            txtPasswordOverlay.Visibility = Visibility.Hidden;
        }

        private void btnSyncPaxton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SessionVariables.ResetPaxtonOemClient();
                // The shared client is reset before the check, and the steps below read
                // SessionVariables.PaxtonOemClient. If that client is null after a successful
                // check, or the access level dictionary is null, the method ends without a
                // message.
                if (PaxtonHelper.CheckConnection() == PaxtonConnectionResult.Successful)
                {
                    if (SessionVariables.PaxtonOemClient != null)
                    {
                        if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
                        {
                            IUserView operatorData = PaxtonHelper.GetPaxtonUser(SessionVariables.PaxtonOemClient.CurrentUserID);
                            if (operatorData != null)
                            {
                                //access level data for tokens
                                Dictionary<int, string> accessData = SessionVariables.PaxtonOemClient.ViewAccessLevels().AccessLevelsDictionary();
                                if (accessData != null)
                                {
                                    // The whole local AccessLevels table is replaced. Every
                                    // existing row is marked for deletion and each Paxton access
                                    // level is added, and a single SaveChanges commits both steps.
                                    List<AccessLevel> accessLevels = _db.AccessLevels.Select(ac => ac).ToList();
                                    foreach (AccessLevel a in accessLevels)
                                        _db.AccessLevels.DeleteObject(a);
                                    foreach (var kvp in accessData)
                                    {
                                        _db.AccessLevels.AddObject(new AccessLevel()
                                        {
                                            AccessLevelId = kvp.Key,
                                            Description = kvp.Value,
                                            IsDefault = kvp.Key == operatorData.AccessLevelId

                                        });
                                    }
                                    _db.SaveChanges();
                                    // This runs after SaveChanges, so it works with the access
                                    // levels just saved.
                                    PaxtonHelper.UpdatePaxtonTokenAccessLevelData(_db);

                                    MessageDialog.Show(Application.Current.MainWindow, "Paxton sync completed", "Paxton", DialogMode.Ok, DialogIcon.Info);
                                }
                            }
                            else
                            {
                                MessageDialog.Show(Application.Current.MainWindow, "Operator failed to logon.", "Paxton", DialogMode.Ok, DialogIcon.Error);
                            }
                        }
                        else
                        {
                            MessageDialog.Show(Application.Current.MainWindow, "Operator failed to logon.\nUsername and password are case sensitive", "Paxton", DialogMode.Ok, DialogIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageDialog.Show(Application.Current.MainWindow, "Failed to connect to paxton server", "Paxton", DialogMode.Ok, DialogIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the sync is logged against the logged-in domain user and
                // reported with one general message, whichever step failed.
                Error.LogErrorInDatabase(_db, ex, SessionVariables.LoggedInDomainUserName);
                MessageDialog.Show(Application.Current.MainWindow, "Unable to connect to paxton server", "Paxton", DialogMode.Ok, DialogIcon.Error);
            }
        }

        private void intpickPaxtonCacheTimeout_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (intpickPaxtonCacheTimeout.Value.HasValue)
                SettingsManager.PaxtonCacheTimeout = intpickPaxtonCacheTimeout.Value.Value;
            else
                intpickPaxtonCacheTimeout.Value = 10;//first time arround is null 
        }

        /// <summary>
        /// Shared by the Paxton user option radio buttons. Each button's Tag holds the integer
        /// saved as SettingsManager.PaxtonUser, which RefreshPaxtonSettings matches against
        /// PaxtonUserOption. Int32.Parse throws if a Tag is not numeric, and a button with no Tag
        /// changes nothing.
        /// </summary>
        private void PaxtonUser_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.IsChecked.Value)
            {
                if (rb.Tag != null)
                {
                    SettingsManager.PaxtonUser = Int32.Parse(rb.Tag.ToString());
                }
            }
        }

        private void UpdatePaxtonCache()
        {
            // The text is cleared first so repeated calls rebuild the list rather than append to
            // it. With an empty or null cache, the box stays blank.
            txtFailedPaxton.Text = string.Empty;
            if (SessionVariables.PaxtonItemCache != null && SessionVariables.PaxtonItemCache.Count > 0)
            {
                txtFailedPaxton.Text += "Failed To Issue Paxton Cards\n";
                foreach (UnprocessedPaxtonCard u in SessionVariables.PaxtonItemCache)
                {
                    // Each failed card adds one line with the visitor's full name and
                    // FailureTimeout formatted with HH.mm.
                    txtFailedPaxton.Text += String.Format("Visitor: {0}\t Timeout: {2:HH.mm}\n", u.User.FullName, u.IssuableItemIssue.ItemDescription, u.FailureTimeout);
                }
                txtFailedPaxton.Text += "\n";
            }
        }
    }
}
