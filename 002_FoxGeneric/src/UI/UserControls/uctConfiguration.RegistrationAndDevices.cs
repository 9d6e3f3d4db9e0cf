/*
 * Handles the device and registration section of the configuration control: domain and login
 * registration, secondary monitor flags, badge and barcode cameras, printers, two barcode
 * scanners, signature tablet text and notification sounds. Each handler writes one or more values
 * straight into SettingsManager and then calls the matching Refresh method, which reads the
 * settings back into the controls. Setting a control's state from a Refresh method can raise its
 * Checked or SelectionChanged handler, so those handlers compare against the stored value before
 * writing. Scanner, barcode camera and check-in sound changes call OnRestartRequired. Several
 * handlers keep two devices from sharing one resource by unchecking or clearing the other control.
 */
namespace FoxGeneric.UI.UserControls;

#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects;
using System.IO;
using System.Media;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Classes;

using Fox.ORM;

using FoxGeneric.Classes;

using FoxMessage;

using FenraFen;
using FenraFen.Printing;

using Microsoft.Win32;

using TextBox = System.Windows.Controls.TextBox;

#endregion

/// <summary>
/// Interaction logic for uctConfiguration.xaml
/// </summary>
public partial class uctConfiguration : UserControl, INotifyPropertyChanged
{
    #region Registration Settings

    /// <summary>
    /// Saves the default domain when the text box loses focus. Empty text is saved as it is,
    /// without any lookup. Non-empty text is saved only when DomainDetails, built from the cloud
    /// URL list and the load-balance URL, reports that the domain exists; otherwise a message is
    /// shown and the old setting stays.
    /// </summary>
    private void txtDefaultDomain_LostFocus(object sender, RoutedEventArgs e)
    {
        // Read before the try block, so an exception thrown here is not caught by the WebException
        // handler below.
        StringCollection cloudUrls = SettingsManager.CloudURLs;
        try
        {
            if (txtDefaultDomain.Text != string.Empty)
            {
                // Only WebException is caught below; any other exception from this check
                // propagates out of the handler.
                DomainDetails domain = new DomainDetails(txtDefaultDomain.Text, cloudUrls, SettingsManager.LoadBalanceURL);
                if (domain.DomainExists)
                {
                    SettingsManager.DefaultDomain = txtDefaultDomain.Text;
                }
                else
                {
                    MessageDialog.Show(
                        Application.Current.MainWindow,
                        "The default domain cannot be found",
                        "Domain Validation");
                }
            }
            else
            {
                // Reached only for empty text, so clearing the box stores an empty default domain.
                SettingsManager.DefaultDomain = txtDefaultDomain.Text;
            }
        }
        catch (WebException)
        {
            // A network failure during validation leaves the stored default domain unchanged.
            MessageDialog.Show(
                Application.Current.MainWindow,
                "There was a problem connecting to validate the domain, please ensure that you are otherwise able to access the website and if the problem persists please contact support",
                "Domain Validation");
        }
    }

    /// <summary>
    /// Acts as a toggle. When both the login domain and the registration value are set, the click
    /// unregisters by clearing both. Otherwise it registers: an existing LoginRegistration row in
    /// the database is reused, and if there is none a new GUID is created and stored in both the
    /// settings and the database. If only one of the two settings is non-empty, the click takes the
    /// register path.
    /// </summary>
    private void btnRegister_Click(object sender, RoutedEventArgs e)
    {
        if (SettingsManager.LoginDomain != string.Empty && SettingsManager.LoginRegistration != string.Empty)
        {
            SettingsManager.LoginDomain = string.Empty;
            SettingsManager.LoginRegistration = string.Empty;
        }
        else
        {
            string registration = DatabaseSettings.LoginRegistration.ToString();
            // SingleOrDefault returns null when no row matches and throws if more than one row has
            // this setting name.
            DatabaseSetting dbSetting = _db.DatabaseSettings.Where(settings => settings.Setting == registration).SingleOrDefault();
            if (dbSetting == null)
            {
                // The first registration, which creates the database row, is refused unless the
                // session uses the cloud database mode. No settings are written on this path.
                if (SessionVariables.UsingDatabaseMode != DatabaseMode.Cloud)
                {
                    MessageDialog.Show(Application.Current.MainWindow, "You must be connected to cloud database for the first registration", "Offline");
                }
                else
                {
                    SettingsManager.LoginDomain = SessionVariables.LoggedInDomain;
                    // Written to the settings before the database row is saved, so a failure in
                    // SaveChanges leaves this value in the settings with no matching row.
                    SettingsManager.LoginRegistration = Guid.NewGuid().ToString();
                    DatabaseSetting registerSetting = new DatabaseSetting
                    {
                        Setting = DatabaseSettings.LoginRegistration.ToString(),
                        Value = SettingsManager.LoginRegistration
                    };
                    _db.DatabaseSettings.AddObject(registerSetting);
                    _db.SaveChanges();
                }
            }
            else
            {
                // A later registration reuses the stored GUID, so every registration against this
                // database gets the same value.
                SettingsManager.LoginDomain = SessionVariables.LoggedInDomain;
                SettingsManager.LoginRegistration = dbSetting.Value;
            }
        }
        // Runs on every path, including the refused offline case, so the display always matches
        // the current settings.
        RefreshSystemLoginSettings();
    }

    #endregion

    #region Secondary Monitor Settings

    /// <summary>
    /// One handler serves the three monitor check boxes and tells them apart by the sender's
    /// identity. A sender that matches none of them changes nothing.
    /// </summary>
    private void chkMonitor_Checked(object sender, RoutedEventArgs e)
    {
        if (sender == chkMonitorSignature)
            SettingsManager.MonitorSecondarySignature = true;
        else if (sender == chkMonitorPermits)
            SettingsManager.MonitorSecondaryPermit = true;
        else if (sender == chkMonitorPermitTemplates)
            SettingsManager.MonitorSecondaryPermitTemplate = true;
    }

    /// <summary>
    /// Mirror of chkMonitor_Checked that stores false for the matching check box.
    /// </summary>
    private void chkMonitor_Unchecked(object sender, RoutedEventArgs e)
    {
        if (sender == chkMonitorSignature)
            SettingsManager.MonitorSecondarySignature = false;
        else if (sender == chkMonitorPermits)
            SettingsManager.MonitorSecondaryPermit = false;
        else if (sender == chkMonitorPermitTemplates)
            SettingsManager.MonitorSecondaryPermitTemplate = false;
    }

    /// <summary>
    /// Setting IsChecked here can raise the Checked or Unchecked handlers above, which write back
    /// the same value they were given.
    /// </summary>
    private void RefreshMonitorSettings()
    {
        chkMonitorSignature.IsChecked = SettingsManager.MonitorSecondarySignature;
        chkMonitorPermits.IsChecked = SettingsManager.MonitorSecondaryPermit;
        chkMonitorPermitTemplates.IsChecked = SettingsManager.MonitorSecondaryPermitTemplate;
    }

    #endregion

    #region Camera Settings

    /// <summary>
    /// Lets the user pick the badge (visitor photo) camera. The choice is compared only with the
    /// first barcode camera. On a match nothing is saved and a warning is shown.
    /// </summary>
    private void btnSetCamera_Click(object sender, RoutedEventArgs e)
    {
        frmVideoCaptureDevicePicker devicePicker = new frmVideoCaptureDevicePicker();
        if (devicePicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            if (devicePicker.VideoDevice != SettingsManager.BarcodeCamera)
            {
                SettingsManager.BadgeCamera = devicePicker.VideoDevice;
                SettingsManager.BadgeCameraName = devicePicker.VideoDeviceName;
            }
            else
                MessageDialog.Show(
                    Application.Current.MainWindow,
                    "Cannot use the same camera to take visitor photos and scan barcodes.  Please select a different camera.",
                    "Invalid Selection",
                    DialogMode.Ok,
                    DialogIcon.Warning);
        }
        // The picker is disposed and the label refreshed whether the dialog was accepted,
        // cancelled or rejected.
        devicePicker.Dispose();
        RefreshCameraSettings();
    }

    /// <summary>
    /// Clearing both the device and its name makes RefreshCameraSettings show "&lt;Not Set&gt;".
    /// </summary>
    private void btnClearBadgeCamera_Click(object sender, RoutedEventArgs e)
    {
        SettingsManager.BadgeCamera = null;
        SettingsManager.BadgeCameraName = null;
        RefreshCameraSettings();
    }

    /// <summary>
    /// Stores the one-click capture flag directly. RefreshCameraSettings sets the same check box,
    /// which re-enters this handler with the stored value.
    /// </summary>
    private void chkPhotoCaptureOneClickMode_Checked(object sender, RoutedEventArgs e)
    {
        SettingsManager.PhotoCaptureOneClickMode = true;
    }

    private void chkPhotoCaptureOneClickMode_Unchecked(object sender, RoutedEventArgs e)
    {
        SettingsManager.PhotoCaptureOneClickMode = false;
    }

    /// <summary>
    /// Null and empty names are both shown as "&lt;Not Set&gt;".
    /// </summary>
    private void RefreshCameraSettings()
    {
        // Cameras
        string badgecam = SettingsManager.BadgeCameraName;
        txbBadgeCamera.Text = badgecam == null || badgecam == string.Empty ? "<Not Set>" : badgecam;

        chkPhotoCaptureOneClickMode.IsChecked = SettingsManager.PhotoCaptureOneClickMode;
    }

    #endregion

    #region Printer Settings

    /// <summary>
    /// The selector opens on the current badge printer. Whatever CustomShowDialog returns is stored
    /// as the new badge printer, and then all printer labels are refreshed. The four handlers below
    /// follow the same pattern for their printers.
    /// </summary>
    private void btnPickBadgePrinter_Click(object sender, RoutedEventArgs e)
    {
        winPrinterSelector selector = new winPrinterSelector(Application.Current.MainWindow, SettingsManager.BadgePrinter, true);
        SettingsManager.BadgePrinter = selector.CustomShowDialog();
        RefreshPrinters();
    }

    /// <summary>
    /// Redraws all five printer labels, not only the one that changed.
    /// </summary>
    private void RefreshPrinters()
    {
        SetPrinterLabelText(SettingsManager.BadgePrinter, txbBadgePrinter);
        SetPrinterLabelText(SettingsManager.CardPrinter, txbCardPrinter);
        SetPrinterLabelText(SettingsManager.ReportPrinter, txbReportPrinter);
        SetPrinterLabelText(SettingsManager.ThermalPrinter, txbThermalPrinter);
        SetPrinterLabelText(SettingsManager.PermitPrinter, txbPermitPrinter);
    }

    /// <summary>
    /// Shows the printer name, or "&lt;Not Set&gt;" when it is null or empty.
    /// </summary>
    private void SetPrinterLabelText(string s, TextBlock t)
    {
        t.Text = null == s || string.Empty == s ? "<Not Set>" : s;
    }

    private void btnPickCardPrinter_Click(object sender, RoutedEventArgs e)
    {
        winPrinterSelector selector = new winPrinterSelector(Application.Current.MainWindow, SettingsManager.CardPrinter, true);
        SettingsManager.CardPrinter = selector.CustomShowDialog();
        RefreshPrinters();
    }

    private void btnPickThermalPrinter_Click(object sender, RoutedEventArgs e)
    {
        winPrinterSelector selector = new winPrinterSelector(Application.Current.MainWindow, SettingsManager.ThermalPrinter, true);
        SettingsManager.ThermalPrinter = selector.CustomShowDialog();
        RefreshPrinters();
    }

    private void btnPickReportPrinter_Click(object sender, RoutedEventArgs e)
    {
        winPrinterSelector selector = new winPrinterSelector(Application.Current.MainWindow, SettingsManager.ReportPrinter, true);
        SettingsManager.ReportPrinter = selector.CustomShowDialog();
        RefreshPrinters();
    }

    private void btnPickPermitPrinter_Click(object sender, RoutedEventArgs e)
    {
        winPrinterSelector selector = new winPrinterSelector(Application.Current.MainWindow, SettingsManager.PermitPrinter, true);
        SettingsManager.PermitPrinter = selector.CustomShowDialog();
        RefreshPrinters();
    }

    #endregion

    #region Barcode Scanner Settings

    /// <summary>
    /// Handles the Checked event of the rbScanerInputType1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void rbScanerInputType1_Checked(object sender, RoutedEventArgs e)
    {
        // Reads the input mode from the radio button's Tag. RefreshBarcodeScannerSettings maps 1
        // to entrance only, 2 to exit only, and any other value to toggle. A non-RadioButton
        // sender, a null Tag or a Tag that cannot be converted all yield 0. For example, Tag "2"
        // gives 2 and Tag "x" makes Convert.ToInt32 throw, giving 0.
        int exitOnly = 0;
        RadioButton currentButton = sender as RadioButton;
        if (currentButton != null)
        {
            if (currentButton.Tag != null)
            {
                try
                {
                    exitOnly = Convert.ToInt32(currentButton.Tag);
                }
                catch
                {
                    exitOnly = 0;
                }
            }
        }

        // Writing and asking for a restart only on a real change means that the Checked event
        // raised by RefreshBarcodeScannerSettings does not trigger a restart request.
        if (SettingsManager.ScannerInputType != exitOnly)
        {
            SettingsManager.ScannerInputType = exitOnly;
            OnRestartRequired();
        }
    }

    /// <summary>
    /// Handles the Checked event of the rbScanerInputType2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void rbScanerInputType2_Checked(object sender, RoutedEventArgs e)
    {
        // Same conversion as rbScanerInputType1_Checked, applied to the second scanner's mode.
        int exitOnly = 0;
        RadioButton currentButton = sender as RadioButton;
        if (currentButton != null)
        {
            if (currentButton.Tag != null)
            {
                try
                {
                    exitOnly = Convert.ToInt32(currentButton.Tag);
                }
                catch
                {
                    exitOnly = 0;
                }
            }
        }

        // Compares against the second scanner's setting, so a restart is requested only when its
        // value changes.
        if (SettingsManager.ScannerInputType2 != exitOnly)
        {
            SettingsManager.ScannerInputType2 = exitOnly;
            OnRestartRequired();
        }
    }

    /// <summary>
    /// Handles the Click event of the btnVirtualScanner control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnVirtualScanner_Click(object sender, RoutedEventArgs e)
    {
        // The static ScannerFormActive1 flag on frmBarcodeTester stops a second tester window from
        // opening while one is active. The true argument is what distinguishes this window from
        // the one opened by btnVirtualScanner2_Click.
        if (!frmBarcodeTester.ScannerFormActive1)
        {
            frmBarcodeTester newForm = new frmBarcodeTester(Application.Current.MainWindow, true);
            newForm.Show();
        }
    }

    /// <summary>
    /// Handles the Click event of the btnVirtualScanner2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnVirtualScanner2_Click(object sender, RoutedEventArgs e)
    {
        // Same guard as btnVirtualScanner_Click, using ScannerFormActive2 and passing false.
        if (!frmBarcodeTester.ScannerFormActive2)
        {
            frmBarcodeTester newForm = new frmBarcodeTester(Application.Current.MainWindow, false);
            newForm.Show();
        }
    }

    /// <summary>
    /// Handles the Click event of the btnReScanProts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnReScanProts_Click(object sender, RoutedEventArgs e)
    {
        // Both rescan buttons reload the port lists of both scanners.
        RefreshComPortList();
    }

    /// <summary>
    /// Handles the Click event of the btnReScanPorts2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnReScanPorts2_Click(object sender, RoutedEventArgs e)
    {
        RefreshComPortList();
    }

    /// <summary>
    /// Refreshes the barcode scanner settings.
    /// </summary>
    private void RefreshBarcodeScannerSettings()
    {
        // General
        chkUseRS232.IsChecked = SettingsManager.UseRS232;
        // Setting IsChecked on the scanner check boxes can raise their Checked handlers. Those
        // handlers call OnRestartRequired without comparing to the stored value.
        chkUseUSB.IsChecked = SettingsManager.UseUSBScanner;

        // The switch selects one radio button per mode. Any stored value other than 1 or 2 selects
        // the toggle button.
        switch (SettingsManager.ScannerInputType)
        {
            case 1:
                rbEntranceOnly1.IsChecked = true;
                break;
            case 2:
                rbExitOnly1.IsChecked = true;
                break;
            default:
                rbToggle1.IsChecked = true;
                break;
        }

        chkUseRS2322.IsChecked = SettingsManager.UseRS2322;
        chkUseUSB2.IsChecked = SettingsManager.UseUSBScanner2;

        // Same mapping for the second scanner's radio buttons.
        switch (SettingsManager.ScannerInputType2)
        {
            case 1:
                rbEntranceOnly2.IsChecked = true;
                break;
            case 2:
                rbExitOnly2.IsChecked = true;
                break;
            default:
                rbToggle2.IsChecked = true;
                break;
        }

        // Ensure combos are populated
        RefreshComPortList();
    }

    /// <summary>
    /// Refreshes the com port list.
    /// </summary>
    private void RefreshComPortList()
    {
        // Com Port
        string[] comPortList = SerialPort.GetPortNames();
        // Both combos are bound to the same array. The reference comparison skips the assignment
        // only when that exact array instance is already the ItemsSource.
        if (cbxComPorts.ItemsSource != comPortList)
            cbxComPorts.ItemsSource = comPortList;
        string selected = cbxComPorts.SelectedItem as String;
        // Reselects the stored port for the first combo. If the stored port is not in the new
        // list, the combo shows no selection.
        if (selected != SettingsManager.RS232Ports)
            cbxComPorts.SelectedItem = SettingsManager.RS232Ports;

        // Com Port 2
        if (cbxComPorts2.ItemsSource != comPortList)
            cbxComPorts2.ItemsSource = comPortList;
        string selected2 = cbxComPorts2.SelectedItem as String;
        // Unlike the first combo, the second is only resynced when it already has a selection, so
        // an empty second combo stays empty.
        if (selected2 != null && selected2 != SettingsManager.RS232Ports2)
            cbxComPorts2.SelectedItem = SettingsManager.RS232Ports2;
    }

    /// <summary>
    /// Handles the Checked event of the chkUserRS232 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUserRS232_Checked(object sender, RoutedEventArgs e)
    {
        // Enabling the first RS232 scanner reselects its stored port. If the second scanner is
        // enabled on the same port, the second check box is unchecked. That raises
        // chkUseRS2322_Unchecked, which clears UseRS2322, so two enabled serial scanners never
        // share a port. For example, both set to "COM3" leaves only the first one enabled.
        SettingsManager.UseRS232 = true;
        RefreshComPortList();
        if (SettingsManager.RS232Ports != null)
        {
            cbxComPorts.SelectedItem = SettingsManager.RS232Ports;
            if (SettingsManager.RS232Ports == SettingsManager.RS232Ports2 && SettingsManager.UseRS2322)
                chkUseRS2322.IsChecked = false;
        }
        // Called even when the port check changed nothing, so any check of this box requests a
        // restart.
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Unchecked event of the chkUseRS232 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseRS232_Unchecked(object sender, RoutedEventArgs e)
    {
        // Clears the flag but leaves the stored port in place for when the scanner is enabled
        // again.
        SettingsManager.UseRS232 = false;
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Checked event of the chkUserRS2322 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUserRS2322_Checked(object sender, RoutedEventArgs e)
    {
        // Mirror of chkUserRS232_Checked for the second scanner. A clash with an enabled first
        // scanner on the same port unchecks the first scanner.
        SettingsManager.UseRS2322 = true;
        RefreshComPortList();
        if (SettingsManager.RS232Ports2 != null)
        {
            cbxComPorts2.SelectedItem = SettingsManager.RS232Ports2;
            if (SettingsManager.RS232Ports2 == SettingsManager.RS232Ports && SettingsManager.UseRS232)
                chkUseRS232.IsChecked = false;
        }
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Unchecked event of the chkUseRS2322 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseRS2322_Unchecked(object sender, RoutedEventArgs e)
    {
        // As with the first scanner, the stored port is kept.
        SettingsManager.UseRS2322 = false;
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the SelectionChanged event of the cbxComPorts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
    private void cbxComPorts_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Accepts a port only if the second scanner is disabled or uses a different port. For
        // example, picking "COM4" while the second scanner is enabled on "COM4" is rejected.
        if (cbxComPorts.SelectedValue != null)
        {
            string comPort = cbxComPorts.SelectedValue.ToString();
            if (comPort != string.Empty)
            {
                if ((comPort != SettingsManager.RS232Ports2) || (!SettingsManager.UseRS2322))
                {
                    SettingsManager.RS232Ports = comPort;
                    OnRestartRequired();
                }
                else
                {
                    // Rejecting a port clears the combo, which raises SelectionChanged again. That
                    // second call stops at the null or empty checks, and the stored port stays as
                    // it was.
                    cbxComPorts.SelectedValue = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Handles the SelectionChanged2 event of the cbxComPorts control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
    private void cbxComPorts_SelectionChanged2(object sender, SelectionChangedEventArgs e)
    {
        // Mirror of cbxComPorts_SelectionChanged for the second scanner, checked against the first
        // scanner's port and enabled flag.
        if (cbxComPorts2.SelectedValue != null)
        {
            string comPort = cbxComPorts2.SelectedValue.ToString();
            if (comPort != string.Empty)
            {
                if ((comPort != SettingsManager.RS232Ports) || (!SettingsManager.UseRS232))
                {
                    SettingsManager.RS232Ports2 = comPort;
                    OnRestartRequired();
                }
                else
                {
                    cbxComPorts2.SelectedValue = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Handles the Checked event of the chkUseUSB control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseUSB_Checked(object sender, RoutedEventArgs e)
    {
        // Only one USB scanner can be enabled at a time. Checking this box unchecks the second
        // one, whose Unchecked handler clears UseUSBScanner2 and also requests a restart.
        SettingsManager.UseUSBScanner = true;
        if (SettingsManager.UseUSBScanner2)
            chkUseUSB2.IsChecked = false;
        OnRestartRequired();
    }


    /// <summary>
    /// Handles the Unchecked event of the chkUseUSB control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseUSB_Unchecked(object sender, RoutedEventArgs e)
    {
        // Disabling the USB scanner always requests a restart.
        SettingsManager.UseUSBScanner = false;
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Checked event of the chkUseUSB2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseUSB2_Checked(object sender, RoutedEventArgs e)
    {
        // Mirror of chkUseUSB_Checked: enabling the second USB scanner unchecks the first.
        SettingsManager.UseUSBScanner2 = true;
        if (SettingsManager.UseUSBScanner)
            chkUseUSB.IsChecked = false;
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Unchecked event of the chkUseUSB2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void chkUseUSB2_Unchecked(object sender, RoutedEventArgs e)
    {
        SettingsManager.UseUSBScanner2 = false;
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Click event of the btnChangeBarcodeCamera control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnChangeBarcodeCamera_Click(object sender, RoutedEventArgs e)
    {
        // The first barcode camera must differ from both the badge camera and the second barcode
        // camera. Refresh and the restart request happen only when the choice is accepted.
        frmVideoCaptureDevicePicker devicePicker = new frmVideoCaptureDevicePicker();
        if (devicePicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            if (devicePicker.VideoDevice != SettingsManager.BadgeCamera && devicePicker.VideoDevice != SettingsManager.BarcodeCamera2)
            {
                SettingsManager.BarcodeCamera = devicePicker.VideoDevice;
                SettingsManager.BarcodeCameraName = devicePicker.VideoDeviceName;
                RefreshBarcodeCameraSettings();
                OnRestartRequired();
            }
            else
                MessageDialog.Show(
                    Application.Current.MainWindow,
                    "Cannot use the same camera to take visitor photos and scan barcodes.  Please select a different camera.",
                    "Invalid Selection",
                    DialogMode.Ok,
                    DialogIcon.Warning);
        }
        // Disposed whether the dialog was accepted or not.
        devicePicker.Dispose();
    }

    /// <summary>
    /// Handles the Click event of the btnChangeBarcodeCamera2 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
    private void btnChangeBarcodeCamera2_Click(object sender, RoutedEventArgs e)
    {
        // Same rules as btnChangeBarcodeCamera_Click, checked against the badge camera and the
        // first barcode camera.
        frmVideoCaptureDevicePicker devicePicker = new frmVideoCaptureDevicePicker();
        if (devicePicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            if (devicePicker.VideoDevice != SettingsManager.BadgeCamera && devicePicker.VideoDevice != SettingsManager.BarcodeCamera)
            {
                SettingsManager.BarcodeCamera2 = devicePicker.VideoDevice;
                SettingsManager.BarcodeCameraName2 = devicePicker.VideoDeviceName;
                RefreshBarcodeCameraSettings();
                OnRestartRequired();
            }
            else
                MessageDialog.Show(
                    Application.Current.MainWindow,
                    "Cannot use the same camera to take visitor photos and scan barcodes.  Please select a different camera.",
                    "Invalid Selection",
                    DialogMode.Ok,
                    DialogIcon.Warning);
        }
        devicePicker.Dispose();
    }

    /// <summary>
    /// Handles the Click event of the btnClearBarcodeCamera control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void btnClearBarcodeCamera_Click(object sender, RoutedEventArgs e)
    {
        // Clearing a barcode camera also requests a restart, unlike clearing the badge camera.
        SettingsManager.BarcodeCamera = null;
        SettingsManager.BarcodeCameraName = null;
        RefreshBarcodeCameraSettings();
        OnRestartRequired();
    }

    /// <summary>
    /// Handles the Click event of the btnClearBarcodeCamera2 control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void btnClearBarcodeCamera2_Click(object sender, RoutedEventArgs e)
    {
        // Same as btnClearBarcodeCamera_Click, for the second barcode camera.
        SettingsManager.BarcodeCamera2 = null;
        SettingsManager.BarcodeCameraName2 = null;
        RefreshBarcodeCameraSettings();
        OnRestartRequired();
    }

    /// <summary>
    /// Refreshes the barcode cameras settings.
    /// </summary>
    private void RefreshBarcodeCameraSettings()
    {
        // Cameras
        string barcam = SettingsManager.BarcodeCameraName;
        // Null and empty names are both shown as "<Not Set>" on each label.
        txbBarcodeCameraName.Text = barcam == null || barcam == string.Empty ? "<Not Set>" : barcam;
        string barcam2 = SettingsManager.BarcodeCameraName2;
        txbBarcodeCameraName2.Text = barcam2 == null || barcam2 == string.Empty ? "<Not Set>" : barcam2;
    }

    #endregion

    #region Format Settings

    #endregion

    #region Signature Tablet Settings

    /// <summary>
    /// Stores the combo's position as the signature capture setting. RefreshSignatureTabletSettings
    /// later writes this stored index back to the combo. An index of -1 (no selection) is ignored,
    /// so clearing the combo keeps the last stored value.
    /// </summary>
    private void cbxSignatureTablet_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (cbxSignatureTablet.SelectedIndex >= 0)
        {
            SettingsManager.SignatureCapture = cbxSignatureTablet.SelectedIndex;
        }
    }

    /// <summary>
    /// Loads the four text lines for the chosen text set. The Default Text entry, whose key is
    /// empty, and no selection both read the global SignatureTabletText collection. Any other key
    /// is passed to GetSignatureTabletText. Either source must hold at least four entries, or the
    /// indexer throws. A null entry is shown as an empty line.
    /// </summary>
    private void cbxSignatureTabletText_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (cbxSignatureTabletText.SelectedValue == null || cbxSignatureTabletText.SelectedValue.ToString() == string.Empty)
        {
            txtSigLine1.Text = SettingsManager.SignatureTabletText[0] ?? string.Empty;
            txtSigLine2.Text = SettingsManager.SignatureTabletText[1] ?? string.Empty;
            txtSigLine3.Text = SettingsManager.SignatureTabletText[2] ?? string.Empty;
            txtSigLine4.Text = SettingsManager.SignatureTabletText[3] ?? string.Empty;
        }
        else
        {
            List<string> list = SettingsManager.GetSignatureTabletText(cbxSignatureTabletText.SelectedValue.ToString(), false);

            txtSigLine1.Text = list[0] ?? string.Empty;
            txtSigLine2.Text = list[1] ?? string.Empty;
            txtSigLine3.Text = list[2] ?? string.Empty;
            txtSigLine4.Text = list[3] ?? string.Empty;
        }
    }

    /// <summary>
    /// Fills the text-set combo with four fixed entries plus one "Check in ..." entry for each
    /// visit user type returned for the logged-in user's locations, searched in both hierarchy
    /// directions. Each entry's first argument is a string key, and visit user types use their
    /// numeric id as that key.
    /// </summary>
    private void RefreshSignatureTabletSettings()
    {
        using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
        {
            User CurrentUser = SessionVariables.LoggedInUser;
            List<Location> loggedInUserLocations = Location.All(db);

            // Setting SelectedIndex raises cbxSignatureTablet_SelectionChanged, which stores the
            // same index again.
            cbxSignatureTablet.SelectedIndex = SettingsManager.SignatureCapture;
            List<SignatureTablet> TabletText = new List<SignatureTablet>()
                {
                    new SignatureTablet("","Default Text"),
                    new SignatureTablet("Standby","Standby Text"),
                    new SignatureTablet("Authoriser","Permit Authoriser Text"),
                    new SignatureTablet("Acceptance","Permit Acceptance Text")
                };

            // Runs inside the using block because the location and user-type lookups need the open
            // context. The list built here holds only SignatureTablet objects, so it stays usable
            // after the context is disposed.
            foreach (VisitUserType visituser in VisitUserType.GetReleventVisitUserTypes(CurrentUser.GetUserLocationIds(db, loggedInUserLocations, default(LocationTypes), HierarchicalDirection.Both), db))
            {
                TabletText.Add(new SignatureTablet(visituser.VisitUserTypeId.ToString(), "Check in " + visituser.Description));
            }

            cbxSignatureTabletText.ItemsSource = TabletText;
        }
    }

    /// <summary>
    /// Mirror of cbxSignatureTabletText_SelectionChanged. The default entry, or no selection,
    /// replaces the global collection. Any other key is saved through SaveSignatureTabletText. Both
    /// save exactly the four text box lines, empty ones included.
    /// </summary>
    private void btnSaveSigTabletText_Click(object sender, RoutedEventArgs e)
    {
        if (cbxSignatureTabletText.SelectedValue == null || cbxSignatureTabletText.SelectedValue.ToString() == string.Empty)
        {
            SettingsManager.SignatureTabletText = new StringCollection()
            {
                txtSigLine1.Text,
                txtSigLine2.Text,
                txtSigLine3.Text,
                txtSigLine4.Text
            };
        }
        else
        {
            SettingsManager.SaveSignatureTabletText(cbxSignatureTabletText.SelectedValue.ToString(), new List<string>()
                {
                    txtSigLine1.Text,
                    txtSigLine2.Text,
                    txtSigLine3.Text,
                    txtSigLine4.Text
                });
        }


    }

    #endregion

    #region SoundSettings

    /// <summary>
    /// Builds one shared sound list: "No Sound" with an empty path first, then the files in the
    /// application's sounds folder, then those in the common application data folder. Display names
    /// use the text before the first dot. Bundled names also turn underscores and hyphens into
    /// spaces, so "door_chime-1.wav" becomes "door chime 1".
    /// </summary>
    private void RefreshSoundSettings()
    {
        List<SoundFiles> sounds = new List<SoundFiles>();
        string soundFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SafetynetSolutions\Booker\sounds\";
        // Bundled sounds are stored with this literal "{BaseDirectory}" prefix rather than the
        // real folder path. btnSoundCheckinSuccessful_Click passes the stored value through
        // replaceGlobalSoundsAddress before playing it.
        string standardSoundFolder = @"{BaseDirectory}\sounds\";

        DirectoryInfo dir = new DirectoryInfo(soundFolder);
        // Same path as soundFolder, used as the prefix for custom sound entries.
        string soundString = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SafetynetSolutions\Booker\sounds\";
        DirectoryInfo dirStandard = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"sounds\");

        // Kept at index 0, which btnSoundCheckinSuccessful_Click relies on to skip playback.
        sounds.Add(new SoundFiles("No Sound", ""));

        if (dirStandard.Exists)
        {
            foreach (FileInfo file in dirStandard.GetFiles())
            {
                sounds.Add(new SoundFiles(file.Name.Split('.')[0].Replace("_", " ").Replace("-", " "), standardSoundFolder + file.Name));
            }
        }

        if (dir.Exists)
        {
            foreach (FileInfo file in dir.GetFiles())
            {
                // Custom sounds keep their raw base name, and a bundled and a custom file can
                // produce the same display name.
                sounds.Add(new SoundFiles(file.Name.Split('.')[0], soundString + file.Name));
            }
        }

        // All three combos share one list instance.
        cmbSoundCheckinSuccessful.ItemsSource = sounds;
        cmbSoundCheckinUnsuccessful.ItemsSource = sounds;
        cmbSoundCheckoutSuccessful.ItemsSource = sounds;

        // A stored value that matches no entry's value leaves its combo unselected. Setting these
        // can raise the SelectionChanged handlers, which write only when the value differs from
        // the stored one.
        cmbSoundCheckinSuccessful.SelectedValue = SettingsManager.CheckinSoundSuccessful;
        cmbSoundCheckinUnsuccessful.SelectedValue = SettingsManager.CheckinSoundUnsuccessful;
        cmbSoundCheckoutSuccessful.SelectedValue = SettingsManager.CheckoutSoundSuccessful;
    }

    /// <summary>
    /// Copies a chosen file into the common application data sounds folder and reloads the lists.
    /// The dialog filter defaults to MP3 but also allows all files.
    /// </summary>
    private void btnSoundUpload_Click(object sender, RoutedEventArgs e)
    {
        Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
        dlg.Filter = "MP3 files (*.mp3)|*.mp3|All files (*.*)|*.*";
        if (dlg.ShowDialog() == true)
        {
            try
            {
                DirectoryInfo soundFolder = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SafetynetSolutions\Booker\sounds\");
                if (!soundFolder.Exists)
                {
                    // If the folder cannot be created, the copy is skipped and a message is shown.
                    if (!CreateFolders(soundFolder.FullName, true))
                    {
                        MessageDialog.Show(Application.Current.MainWindow, "Unable to create directory for custom sounds", "Directory Error");

                        return;
                    }
                }
                // Overwrites any existing custom sound with the same file name.
                File.Copy(dlg.FileName, soundFolder.FullName + Path.GetFileName(dlg.FileName), true);
                RefreshSoundSettings();
            }
            catch { MessageDialog.Show("Unable to create custom sounds", "Upload Error"); }
        }
    }

    /// <summary>
    /// Persists the chosen path only when it differs from the stored one, so re-selection during
    /// RefreshSoundSettings does not write or request a restart. A change is also pushed to
    /// MessageDialog.Sounds.
    /// </summary>
    private void cmbSoundCheckinSuccessful_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (cmbSoundCheckinSuccessful.SelectedValue != null)
        {
            string sound = cmbSoundCheckinSuccessful.SelectedValue.ToString();
            if (sound != SettingsManager.CheckinSoundSuccessful)
            {
                SettingsManager.CheckinSoundSuccessful = sound;
                MessageDialog.Sounds.CheckinSoundSuccessfulFile = sound;
                OnRestartRequired();
            }
        }
    }

    private void btnSoundCheckinSuccessful_Click(object sender, RoutedEventArgs e)
    {
        // An index above 0 skips both "No Sound" (index 0) and no selection (-1).
        if (cmbSoundCheckinSuccessful.SelectedIndex > 0)
        {
            // The selected value is passed through replaceGlobalSoundsAddress before a player is
            // created for it.
            SoundPlayer player = new SoundPlayer(replaceGlobalSoundsAddress(cmbSoundCheckinSuccessful.SelectedValue.ToString()));
            player.Play();
        }
    }

    #endregion
}
