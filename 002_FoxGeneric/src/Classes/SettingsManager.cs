/*
 * Wraps the application's generated settings object, Properties.Settings.Default, in static
 * properties. Most of them read the value straight through and save the whole settings object on
 * each write. Some values get extra handling. Server names, logins and passwords pass through
 * SimpleAES, with fixed fallbacks when a value is empty or fails to decrypt. The visitor pane
 * lists and fire report locations are packed per domain into one stored value, and the check-in
 * and check-out file formats are packed by position into string collections padded by BuildList.
 * Printer helpers prompt with a dialog when a printer is unset and remember the choice. Import and
 * Export copy the user configuration to and from a machine-wide config file, keep a backup beside
 * it and, for app domains whose name starts with "FOX.", also keep a per-user copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Configuration;
using System.Security.Principal;
using System.Security.AccessControl;
using FenraFen;
using System.Windows;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// The class keeps no state of its own apart from the two pane caches near the grid settings;
    /// every other value lives on the shared Properties.Settings.Default instance. Save on that
    /// instance writes all of its properties, so a write through any saving setter also flushes
    /// in-memory changes made elsewhere on the same object.
    /// </summary>
    public static class SettingsManager
    {
        /// <summary>
        /// The version is parsed again on every read rather than cached, so a changed setting takes
        /// effect at once.
        /// </summary>
        public static Version MinDatabaseVersion
        {
            get
            {
                try
                {
                    // Version.Parse needs two to four numeric components. For example, "1.3" gives
                    // version 1.3, while null, empty or "abc" throw and are caught below.
                    return Version.Parse(Properties.Settings.Default.MinDatabaseVersion);
                }
                catch
                {
                    return Version.Parse("1.2.0.0");
                }
            }
        }

        //Start Installation Settings
        private static readonly string ConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SafetynetSolutions\Booker\settings.cfg";
        /// <summary>
        /// The backup sits beside the machine-wide file under the common application data folder.
        /// Export refreshes it by copying the main file after a successful SaveAs, and Import tries
        /// it only when the main file could not be applied.
        /// </summary>
        private static readonly string ConfigFileBackup = ConfigFile + ".bak";
        /// <summary>
        /// Only the existence of this file matters. IsDevelopmentMode checks for it on each read,
        /// and nothing here reads its contents.
        /// </summary>
        public static readonly string DebugFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SafetynetSolutions\development.txt";
        public static Guid InstallationId
        {
            get
            {
                // The identifier is created lazily. The first read that finds Guid.Empty creates a
                // new GUID, and every later read returns that stored value.
                if (Properties.Settings.Default.InstallationId == Guid.Empty)
                {
                    Properties.Settings.Default.InstallationId = Guid.NewGuid();
                    // Saving at once, instead of waiting for another setter, keeps the identifier
                    // stable even if the process ends before anything else is saved.
                    Properties.Settings.Default.Save();
                }
                return Properties.Settings.Default.InstallationId;
            }
        }
        //End Installation Settings

        //Start User Preferences

        //Login Form Preferences
        public static bool AutoLogin
        {
            // Like most properties below, this getter is a straight read of the settings value,
            // with no caching, validation or default of its own.
            get
            {
                return Properties.Settings.Default.AutoLogin;
            }
            // Setters in this pattern call Save right after assigning, so each change is written
            // on its own. Changing several values in a row costs one write per value.
            set
            {
                Properties.Settings.Default.AutoLogin = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string DefaultDomain
        {
            // DefaultDomain and LoginDomain are separate stored strings, and neither setter reads
            // or changes the other.
            get
            {
                return Properties.Settings.Default.DefaultDomain;
            }
            set
            {
                Properties.Settings.Default.DefaultDomain = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string LoginDomain
        {
            get
            {
                return Properties.Settings.Default.LoginDomain;
            }
            set
            {
                Properties.Settings.Default.LoginDomain = value;
                Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// The value is stored exactly as given; no format is checked on read or on write.
        /// </summary>
        public static string LoginRegistration
        {
            get
            {
                return Properties.Settings.Default.LoginRegistration;
            }
            set
            {
                Properties.Settings.Default.LoginRegistration = value;
                Properties.Settings.Default.Save();
            }
        }

        //Monitor permit changes
        public static bool MonitorSecondarySignature
        {
            get
            {
                // The three monitor flags share one StringCollection that acts as a set of names.
                // A flag reads true only when its exact name is present, and a null collection
                // reads as all false.
                return Properties.Settings.Default.MonitorSecondary != null
                    ? Properties.Settings.Default.MonitorSecondary.Contains("MonitorSecondarySignature")
                    : false;
            }
            set
            {
                // The collection is created on the first write so that Add and Remove never run
                // against null.
                if (Properties.Settings.Default.MonitorSecondary == null) Properties.Settings.Default.MonitorSecondary = new StringCollection();
                // The name is added only when the flag is currently false and removed only when it
                // is currently true, so it never appears twice. The non-short-circuit & evaluates
                // the getter in both conditions, which has no side effects here.
                if (value == true & MonitorSecondarySignature == false)
                    Properties.Settings.Default.MonitorSecondary.Add("MonitorSecondarySignature");
                else if (value == false & MonitorSecondarySignature == true)
                    Properties.Settings.Default.MonitorSecondary.Remove("MonitorSecondarySignature");
                // Save runs even when nothing changed, for example when true is set on a flag that
                // is already true.
                Properties.Settings.Default.Save();
            }
        }
        public static bool MonitorSecondaryPermit
        {
            get
            {
                // StringCollection.Contains compares exact, case-sensitive strings.
                // "MonitorSecondaryPermit" and "MonitorSecondaryPermitTemplate" are therefore
                // separate entries, and neither flag affects the other.
                return Properties.Settings.Default.MonitorSecondary != null
                    ? Properties.Settings.Default.MonitorSecondary.Contains("MonitorSecondaryPermit")
                    : false;
            }
            set
            {
                if (Properties.Settings.Default.MonitorSecondary == null) Properties.Settings.Default.MonitorSecondary = new StringCollection();
                // This uses the same guarded add and remove rule as the signature flag, keyed on
                // its own name.
                if (value == true & MonitorSecondaryPermit == false)
                    Properties.Settings.Default.MonitorSecondary.Add("MonitorSecondaryPermit");
                else if (value == false & MonitorSecondaryPermit == true)
                    Properties.Settings.Default.MonitorSecondary.Remove("MonitorSecondaryPermit");
                Properties.Settings.Default.Save();
            }
        }
        public static bool MonitorSecondaryPermitTemplate
        {
            get
            {
                return Properties.Settings.Default.MonitorSecondary != null
                    ? Properties.Settings.Default.MonitorSecondary.Contains("MonitorSecondaryPermitTemplate")
                    : false;
            }
            set
            {
                if (Properties.Settings.Default.MonitorSecondary == null) Properties.Settings.Default.MonitorSecondary = new StringCollection();
                // Removing this name leaves the permit flag's entry in place, because Remove
                // deletes only the first exact match.
                if (value == true & MonitorSecondaryPermitTemplate == false)
                    Properties.Settings.Default.MonitorSecondary.Add("MonitorSecondaryPermitTemplate");
                else if (value == false & MonitorSecondaryPermitTemplate == true)
                    Properties.Settings.Default.MonitorSecondary.Remove("MonitorSecondaryPermitTemplate");
                Properties.Settings.Default.Save();
            }
        }

        //Start Webcam Settings
        public static string BadgeCamera
        {
            get
            {
                // Camera identifiers and camera names are stored as separate plain strings, and no
                // setter here keeps a camera and its name in step.
                return Properties.Settings.Default.BadgeCamera;
            }
            set
            {
                Properties.Settings.Default.BadgeCamera = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string BadgeCameraName
        {
            get
            {
                return Properties.Settings.Default.BadgeCameraName;
            }
            set
            {
                Properties.Settings.Default.BadgeCameraName = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string BarcodeCamera
        {
            get
            {
                return Properties.Settings.Default.BarcodeCamera;
            }
            set
            {
                Properties.Settings.Default.BarcodeCamera = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string BarcodeCamera2
        {
            // The settings ending in 2 form a second set that is independent of the first; no
            // setter copies values between the two sets.
            get
            {
                return Properties.Settings.Default.BarcodeCamera2;
            }
            set
            {
                Properties.Settings.Default.BarcodeCamera2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string BarcodeCameraName
        {
            get
            {
                return Properties.Settings.Default.BarcodeCameraName;
            }
            set
            {
                Properties.Settings.Default.BarcodeCameraName = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string BarcodeCameraName2
        {
            get
            {
                return Properties.Settings.Default.BarcodeCameraName2;
            }
            set
            {
                Properties.Settings.Default.BarcodeCameraName2 = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Webcam Settings

        //Start Serial Settings
        public static string RS232Ports
        {
            get
            {
                // The port string is returned as stored; any splitting or checking of its contents
                // is left to the caller.
                return Properties.Settings.Default.RS232Ports;
            }
            set
            {
                Properties.Settings.Default.RS232Ports = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string RS232Ports2
        {
            get
            {
                return Properties.Settings.Default.RS232Ports2;
            }
            set
            {
                Properties.Settings.Default.RS232Ports2 = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Serial Settings

        //Start Virtual Barcode Settings
        public static bool VirtualBarcodeOnStart
        {
            get
            {
                // This boolean is stored on its own and has no link to the contents of the
                // VirtualBarcodes collection below.
                return Properties.Settings.Default.VirtualBarcodeOnStart;
            }
            set
            {
                Properties.Settings.Default.VirtualBarcodeOnStart = value;
                Properties.Settings.Default.Save();
            }
        }
        public static StringCollection VirtualBarcodes
        {
            get
            {
                // This returns the live collection held by the settings object, not a copy.
                // Editing it in place changes the setting at once but reaches disk only on the
                // next Save, while assigning a collection through the setter saves straight away.
                return Properties.Settings.Default.VirtualBarcodes;
            }
            set
            {
                Properties.Settings.Default.VirtualBarcodes = value;
                Properties.Settings.Default.Save();
            }
        }
        //End VirtualBarcode Settings

        //Start Printer Settings
        public static string BadgePrinter
        {
            get
            {
                // SelectPassPrinter reads this value for badge type 1. When it is empty, that
                // helper prompts for a printer and stores the choice here.
                return Properties.Settings.Default.BadgePrinter;
            }
            set
            {
                Properties.Settings.Default.BadgePrinter = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CardPrinter
        {
            get
            {
                // SelectPassPrinter uses this setting for badge type 2, with the same
                // prompt-and-store behaviour when it is empty.
                return Properties.Settings.Default.CardPrinter;
            }
            set
            {
                Properties.Settings.Default.CardPrinter = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ThermalPrinter
        {
            get
            {
                // SelectPassPrinter uses this setting for badge type 3, with the same
                // prompt-and-store behaviour when it is empty.
                return Properties.Settings.Default.ThermalPrinter;
            }
            set
            {
                Properties.Settings.Default.ThermalPrinter = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ReportPrinter
        {
            get
            {
                // SelectReportPrinter reads this value and fills it in from a printer dialog when
                // it is empty.
                return Properties.Settings.Default.ReportPrinter;
            }
            set
            {
                Properties.Settings.Default.ReportPrinter = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string PermitPrinter
        {
            get
            {
                // No selection helper in this class reads or fills in this printer, so it changes
                // only through this setter.
                return Properties.Settings.Default.PermitPrinter;
            }
            set
            {
                Properties.Settings.Default.PermitPrinter = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Printer Settings

        //Start Last Logged In User Settings
        public static string LastLoggedInUserName
        {
            get
            {
                return Properties.Settings.Default.LastLoggedInUserName;
            }
            set
            {
                Properties.Settings.Default.LastLoggedInUserName = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Last Logged In User Settings

        //Start Server Settings
        public static string LocalCacheDatabaseToDelete
        {
            get
            {
                // The value is kept as a plain string and saved like any other setting; nothing in
                // this class acts on it.
                return Properties.Settings.Default.LocalCacheDatabaseToDelete;
            }
            set
            {
                Properties.Settings.Default.LocalCacheDatabaseToDelete = value;
                Properties.Settings.Default.Save();
            }
        }

        public static string ServerServiceEndPointAddressString
        {
            get
            {
                // Unlike the server names and logins further down, this value is stored
                // unencrypted.
                return Properties.Settings.Default.ServerServiceEndPointAddressString;
            }
            set
            {
                Properties.Settings.Default.ServerServiceEndPointAddressString = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Server Settings

        //Start Scanner Settings
        public static bool UseRS232
        {
            get
            {
                // The Use* scanner switches in this section are independent booleans. Nothing here
                // stops more than one from being true at once.
                return Properties.Settings.Default.UseRS232;
            }
            set
            {
                Properties.Settings.Default.UseRS232 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseRS2322
        {
            get
            {
                return Properties.Settings.Default.UseRS2322;
            }
            set
            {
                Properties.Settings.Default.UseRS2322 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseUSBScanner
        {
            get
            {
                return Properties.Settings.Default.UseUSBScanner;
            }
            set
            {
                Properties.Settings.Default.UseUSBScanner = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseUSBScanner2
        {
            get
            {
                return Properties.Settings.Default.UseUSBScanner2;
            }
            set
            {
                Properties.Settings.Default.UseUSBScanner2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UsePCProxCard
        {
            get
            {
                return Properties.Settings.Default.UsePCProxCard;
            }
            set
            {
                Properties.Settings.Default.UsePCProxCard = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UsePCProxCard2
        {
            get
            {
                return Properties.Settings.Default.UsePCProxCard2;
            }
            set
            {
                Properties.Settings.Default.UsePCProxCard2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PCProxLogicalUnit
        {
            get
            {
                // This logical unit is stored as an int, while the other logical unit setting
                // below is a string, so callers must use the matching type.
                return Properties.Settings.Default.PCProxLogicalUnit;
            }
            set
            {
                Properties.Settings.Default.PCProxLogicalUnit = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PCProxLogicalUnit2
        {
            get
            {
                return Properties.Settings.Default.PCProxLogicalUnit2;
            }
            set
            {
                Properties.Settings.Default.PCProxLogicalUnit2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseTELBENORCard
        {
            get
            {
                return Properties.Settings.Default.UseTELBENORCard;
            }
            set
            {
                Properties.Settings.Default.UseTELBENORCard = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseTELBENORCard2
        {
            get
            {
                return Properties.Settings.Default.UseTELBENORCard2;
            }
            set
            {
                Properties.Settings.Default.UseTELBENORCard2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string TELBENORLogicalUnit
        {
            get
            {
                // This is a string logical unit with no format check; an empty string is stored as
                // given.
                return Properties.Settings.Default.TELBENORLogicalUnit;
            }
            set
            {
                Properties.Settings.Default.TELBENORLogicalUnit = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string TELBENORLogicalUnit2
        {
            get
            {
                return Properties.Settings.Default.TELBENORLogicalUnit2;
            }
            set
            {
                Properties.Settings.Default.TELBENORLogicalUnit2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int ScannerInputType
        {
            get
            {
                // This is a plain integer with no range check here; what each number means is
                // decided by the callers.
                return Properties.Settings.Default.ScannerInputType;
            }
            set
            {
                Properties.Settings.Default.ScannerInputType = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int ScannerInputType2
        {
            get
            {
                return Properties.Settings.Default.ScannerInputType2;
            }
            set
            {
                Properties.Settings.Default.ScannerInputType2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ScannerMediaType1
        {
            get
            {
                // Media type and media data use the suffixes 1 and 2, where the scanner settings
                // above use no suffix and 2.
                return Properties.Settings.Default.ScannerMediaType1;
            }
            set
            {
                Properties.Settings.Default.ScannerMediaType1 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ScannerMediaType2
        {
            get
            {
                return Properties.Settings.Default.ScannerMediaType2;
            }
            set
            {
                Properties.Settings.Default.ScannerMediaType2 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ScannerMediaData1
        {
            get
            {
                // The media data string is stored without any link to the media type setting;
                // changing one leaves the other as it was.
                return Properties.Settings.Default.ScannerMediaData1;
            }
            set
            {
                Properties.Settings.Default.ScannerMediaData1 = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string ScannerMediaData2
        {
            get
            {
                return Properties.Settings.Default.ScannerMediaData2;
            }
            set
            {
                Properties.Settings.Default.ScannerMediaData2 = value;
                Properties.Settings.Default.Save();
            }
        }

        //End Scanner Settings

        //Start Booking Settings
        public static bool PopUpWarnings
        {
            get
            {
                // The booking switches in this section are independent booleans, each saved on its
                // own write.
                return Properties.Settings.Default.PopUpWarnings;
            }
            set
            {
                Properties.Settings.Default.PopUpWarnings = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AutoAddSuggestedHosts
        {
            get
            {
                return Properties.Settings.Default.AutoAddSuggestedHosts;
            }
            set
            {
                Properties.Settings.Default.AutoAddSuggestedHosts = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AutoCreatePasses
        {
            get
            {
                return Properties.Settings.Default.AutoCreatePasses;
            }
            set
            {
                Properties.Settings.Default.AutoCreatePasses = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckVisitorPasses
        {
            get
            {
                return Properties.Settings.Default.CheckVisitorPasses;
            }
            set
            {
                Properties.Settings.Default.CheckVisitorPasses = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool NotifyPrebookings
        {
            get
            {
                return Properties.Settings.Default.NotifyPrebookings;
            }
            set
            {
                Properties.Settings.Default.NotifyPrebookings = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool NotifyVisitorOnSite
        {
            get
            {
                return Properties.Settings.Default.NotifyVisitorOnSite;
            }
            set
            {
                Properties.Settings.Default.NotifyVisitorOnSite = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PopUpCheckinTime
        {
            get
            {
                // The popup times are integers with no unit, lower bound or upper bound enforced;
                // zero or negative values are stored as given.
                return Properties.Settings.Default.PopUpCheckinTime;
            }
            set
            {
                Properties.Settings.Default.PopUpCheckinTime = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PopUpHostDetailTime
        {
            get
            {
                return Properties.Settings.Default.PopUpHostDetailTime;
            }
            set
            {
                Properties.Settings.Default.PopUpHostDetailTime = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PopUpCheckoutTime
        {
            get
            {
                return Properties.Settings.Default.PopUpCheckoutTime;
            }
            set
            {
                Properties.Settings.Default.PopUpCheckoutTime = value;
                Properties.Settings.Default.Save();
            }
        }
        //Start Local DB Settings
        public static bool UseOfflineMode
        {
            get
            {
                // UseOfflineMode and DefaultOfflineMode are separate flags, and setting one does
                // not change the other.
                return Properties.Settings.Default.UseOfflineMode;
            }
            set
            {
                Properties.Settings.Default.UseOfflineMode = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool DefaultOfflineMode
        {
            get
            {
                return Properties.Settings.Default.DefaultOfflineMode;
            }
            set
            {
                Properties.Settings.Default.DefaultOfflineMode = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseLocalDbSettings
        {
            get
            {
                // This flag does not switch between the local and central server values below; all
                // of them are read and written regardless of it.
                return Properties.Settings.Default.UseLocalDbSettings;
            }
            set
            {
                Properties.Settings.Default.UseLocalDbSettings = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalServerName
        {
            get
            {
                try
                {
                    // An empty stored value means unset. It yields the fixed LocalDB instance path
                    // rather than an empty string, so clearing this setting never makes the getter
                    // return empty.
                    if (Properties.Settings.Default.LocalServerName != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.LocalServerName);
                    else
                        return "(localdb)\\SkyVisitor";
                }
                catch
                {
                    // If SimpleAES.DecryptString throws for any reason, the same fixed instance
                    // path is returned instead of the exception.
                    return "(localdb)\\SkyVisitor";
                }
            }
            set
            {
                // An empty value clears the stored text instead of encrypting it, which sends the
                // getter back to its default. Any other value is stored as the output of
                // EncryptToString.
                if (value != string.Empty)
                    Properties.Settings.Default.LocalServerName = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.LocalServerName = string.Empty;
                // Save follows both branches, so clearing the value is also written at once.
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalServerLogin
        {
            get
            {
                try
                {
                    // This follows the LocalServerName pattern, but both the unset case and the
                    // failed-decryption case return an empty string.
                    if (Properties.Settings.Default.LocalServerLogin != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.LocalServerLogin);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.LocalServerLogin = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.LocalServerLogin = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalServerPassword
        {
            get
            {
                try
                {
                    // This is the same encrypted pattern. An empty password and one that cannot be
                    // decrypted both read back as an empty string, so callers cannot tell the two
                    // apart.
                    if (Properties.Settings.Default.LocalServerPassword != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.LocalServerPassword);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                // An empty password is stored as empty rather than encrypted, so it always reads
                // back as empty.
                if (value != string.Empty)
                    Properties.Settings.Default.LocalServerPassword = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.LocalServerPassword = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalDatabaseDirectory
        {
            get
            {
                // Reading this property has a side effect: a directory named by a non-empty
                // setting is created on the spot if it is missing.
                var s = Properties.Settings.Default.LocalDatabaseDirectory;
                try
                {
                    // An empty value skips creation and is returned as is. A null value passes the
                    // inequality test, and Directory.CreateDirectory(null) then throws
                    // ArgumentNullException, which the catch turns into an empty string.
                    if (s != string.Empty)
                        if (!Directory.Exists(s)) Directory.CreateDirectory(s);
                }
                catch
                {
                    // Any failure, such as an invalid path or denied access, returns an empty
                    // string and leaves the stored setting untouched, so the next read tries to
                    // create the directory again.
                    s = "";
                }
                return s;
            }
            set
            {
                // The setter neither creates nor checks the directory; that happens on the next
                // read.
                Properties.Settings.Default.LocalDatabaseDirectory = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalDatabaseName
        {
            get
            {
                return Properties.Settings.Default.LocalDatabaseName;
            }
            set
            {
                Properties.Settings.Default.LocalDatabaseName = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string LocalDatabasePassword
        {
            get
            {
                try
                {
                    // Unlike the other encrypted values, this one falls back to a fixed non-empty
                    // string when the setting is unset and when decryption fails. Clearing it
                    // therefore never makes the getter return empty.
                    if (Properties.Settings.Default.LocalDatabasePassword != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.LocalDatabasePassword);
                    else
                        return "<local-db-password>";
                }
                catch
                {
                    return "<local-db-password>";
                }
            }
            set
            {
                // Setting an empty value stores empty text, which makes the getter return the
                // fixed fallback string, not an empty one.
                if (value != string.Empty)
                    Properties.Settings.Default.LocalDatabasePassword = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.LocalDatabasePassword = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseCentralDatabase
        {
            get
            {
                // This flag is stored on its own; the central host, port and credentials below are
                // kept whether it is true or false.
                return Properties.Settings.Default.UseCentralDatabase;
            }
            set
            {
                Properties.Settings.Default.UseCentralDatabase = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CentralDatabaseHost
        {
            get
            {
                // Host and port are stored in plain form, while the central server name, login and
                // password below pass through SimpleAES.
                return Properties.Settings.Default.CentralDatabaseHost;
            }
            set
            {
                Properties.Settings.Default.CentralDatabaseHost = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int CentralDatabasePort
        {
            get
            {
                // The port is not range-checked, so zero or negative numbers are stored as given.
                return Properties.Settings.Default.CentralDatabasePort;
            }
            set
            {
                Properties.Settings.Default.CentralDatabasePort = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CentralServerName
        {
            get
            {
                try
                {
                    // An unset value and one that cannot be decrypted both give an empty string,
                    // unlike LocalServerName, which falls back to a fixed instance path.
                    if (Properties.Settings.Default.CentralServerName != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.CentralServerName);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.CentralServerName = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.CentralServerName = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static string CentralServerLogin
        {
            get
            {
                try
                {
                    // This is the same encrypted pattern with an empty-string fallback for unset
                    // and undecryptable values.
                    if (Properties.Settings.Default.CentralServerLogin != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.CentralServerLogin);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.CentralServerLogin = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.CentralServerLogin = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static string CentralServerPassword
        {
            get
            {
                try
                {
                    // An empty password and one that cannot be decrypted both read back as empty.
                    if (Properties.Settings.Default.CentralServerPassword != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.CentralServerPassword);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.CentralServerPassword = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.CentralServerPassword = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static string CentralDatabaseName
        {
            get
            {
                // Unlike the server name and credentials, the central database name is stored
                // unencrypted.
                return Properties.Settings.Default.CentralDatabaseName;
            }
            set
            {
                Properties.Settings.Default.CentralDatabaseName = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnLogin
        {
            get
            {
                // The Sync* switches are independent booleans, each saved on its own write; none
                // of them implies another.
                return Properties.Settings.Default.SyncOnLogin;
            }
            set
            {
                Properties.Settings.Default.SyncOnLogin = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnTimer
        {
            get
            {
                return Properties.Settings.Default.SyncOnTimer;
            }
            set
            {
                Properties.Settings.Default.SyncOnTimer = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnCheckIn
        {
            get
            {
                return Properties.Settings.Default.SyncOnCheckIn;
            }
            set
            {
                Properties.Settings.Default.SyncOnCheckIn = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnCheckOut
        {
            get
            {
                return Properties.Settings.Default.SyncOnCheckOut;
            }
            set
            {
                Properties.Settings.Default.SyncOnCheckOut = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnDeletion
        {
            get
            {
                return Properties.Settings.Default.SyncOnDeletion;
            }
            set
            {
                Properties.Settings.Default.SyncOnDeletion = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnEdit
        {
            get
            {
                return Properties.Settings.Default.SyncOnEdit;
            }
            set
            {
                Properties.Settings.Default.SyncOnEdit = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncDocuments
        {
            get
            {
                // This document switch is stored independently of the event switches around it, so
                // turning them all off leaves it unchanged.
                return Properties.Settings.Default.SyncDocuments;
            }
            set
            {
                Properties.Settings.Default.SyncDocuments = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SyncOnExit
        {
            get
            {
                return Properties.Settings.Default.SyncOnExit;
            }
            set
            {
                Properties.Settings.Default.SyncOnExit = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int OfflineMemoryCache
        {
            get
            {
                // This integer has no bounds check here and is stored exactly as given.
                return Properties.Settings.Default.OfflineMemoryCache;
            }
            set
            {
                Properties.Settings.Default.OfflineMemoryCache = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int OfflineBatchSize
        {
            get
            {
                // No lower bound is enforced, so a batch size of zero or a negative number is
                // stored as given.
                return Properties.Settings.Default.OfflineBatchSize;
            }
            set
            {
                Properties.Settings.Default.OfflineBatchSize = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Local DB Settings

        //Start Visitor Grid Settings
        public static int ExpectedVisitorWrap
        {
            get
            {
                // The two wrap values are separate integers with no range check, one for the
                // expected list and one for the on-site list.
                return Properties.Settings.Default.ExpectedVisitorWrap;
            }
            set
            {
                Properties.Settings.Default.ExpectedVisitorWrap = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int OnSiteVisitorWrap
        {
            get
            {
                return Properties.Settings.Default.OnSiteVisitorWrap;
            }
            set
            {
                Properties.Settings.Default.OnSiteVisitorWrap = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool NotifyVisitorHasItemsOnCheckOut
        {
            get
            {
                // The visitor grid switches here are independent booleans, saved on each write.
                return Properties.Settings.Default.NotifyVisitorHasItemsOnCheckOut;
            }
            set
            {
                Properties.Settings.Default.NotifyVisitorHasItemsOnCheckOut = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool NotifyReturning
        {
            get
            {
                return Properties.Settings.Default.NotifyReturning;
            }
            set
            {
                Properties.Settings.Default.NotifyReturning = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AutoSelectSingleReturningVisitUser
        {
            get
            {
                return Properties.Settings.Default.AutoSelectSingleReturningVisitUser;
            }
            set
            {
                Properties.Settings.Default.AutoSelectSingleReturningVisitUser = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Visitor Grid Settings


        //Start Fuzzy Search Settings
        public static bool UseCapitalCase
        {
            get
            {
                // This case switch is stored independently of the fuzzy search switches that
                // follow.
                return Properties.Settings.Default.UseCapitalCase;
            }
            set
            {
                Properties.Settings.Default.UseCapitalCase = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseFuzzySearchNewVisitor
        {
            get
            {
                // Each fuzzy search has an on/off switch paired with a double threshold. The
                // threshold is kept and saved even while its switch is off.
                return Properties.Settings.Default.UseFuzzySearchNewVisitor;
            }
            set
            {
                Properties.Settings.Default.UseFuzzySearchNewVisitor = value;
                Properties.Settings.Default.Save();
            }
        }
        public static double FuzzySearchNewVisitor
        {
            get
            {
                // The threshold is a double with no range check, so values outside any expected
                // scale are stored as given.
                return Properties.Settings.Default.FuzzySearchNewVisitor;
            }
            set
            {
                Properties.Settings.Default.FuzzySearchNewVisitor = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseFuzzySearchNewCompany
        {
            get
            {
                return Properties.Settings.Default.UseFuzzySearchNewCompany;
            }
            set
            {
                Properties.Settings.Default.UseFuzzySearchNewCompany = value;
                Properties.Settings.Default.Save();
            }
        }
        public static double FuzzySearchNewCompany
        {
            get
            {
                // This is the company threshold, stored separately from the visitor and
                // system-user thresholds, with no range check.
                return Properties.Settings.Default.FuzzySearchNewCompany;
            }
            set
            {
                Properties.Settings.Default.FuzzySearchNewCompany = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseFuzzySearchSystemUser
        {
            get
            {
                return Properties.Settings.Default.UseFuzzySearchSystemUser;
            }
            set
            {
                Properties.Settings.Default.UseFuzzySearchSystemUser = value;
                Properties.Settings.Default.Save();
            }
        }
        public static double FuzzySearchSystemUser
        {
            get
            {
                // This is the system-user threshold, paired with UseFuzzySearchSystemUser above.
                return Properties.Settings.Default.FuzzySearchSystemUser;
            }
            set
            {
                Properties.Settings.Default.FuzzySearchSystemUser = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool SingleHostMode
        {
            get
            {
                // The mode switches from here to the refresh timers are independent booleans, each
                // saved on write.
                return Properties.Settings.Default.SingleHostMode;
            }
            set
            {
                Properties.Settings.Default.SingleHostMode = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool UseExpressCheckin
        {
            get
            {
                return Properties.Settings.Default.UseExpressCheckin;
            }
            set
            {
                Properties.Settings.Default.UseExpressCheckin = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool PhotoCaptureOneClickMode
        {
            get
            {
                return Properties.Settings.Default.PhotoCaptureOneClickMode;
            }
            set
            {
                Properties.Settings.Default.PhotoCaptureOneClickMode = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool ShowCheckinWizardPopups
        {
            get
            {
                return Properties.Settings.Default.ShowCheckinWizardPopups;
            }
            set
            {
                Properties.Settings.Default.ShowCheckinWizardPopups = value;
                Properties.Settings.Default.Save();
            }
        }

        // Refresh Timers
        public static int uctPageVisitorsRefreshRate
        {
            get
            {
                // The refresh rate and its minimum are separate settings, and this setter does not
                // clamp one against the other.
                return Properties.Settings.Default.uctPageVisitorsRefreshRate;
            }
            set
            {
                Properties.Settings.Default.uctPageVisitorsRefreshRate = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int uctPageVisitorsMinRefreshRate
        {
            get
            {
                // Storing a minimum larger than the refresh rate is not rejected here.
                return Properties.Settings.Default.uctPageVisitorsMinRefreshRate;
            }
            set
            {
                Properties.Settings.Default.uctPageVisitorsMinRefreshRate = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int uctPageVisitorsLocalRefreshRate
        {
            get
            {
                // This is a third, independent integer, stored without reference to the two rates
                // above.
                return Properties.Settings.Default.uctPageVisitorsLocalRefreshRate;
            }
            set
            {
                Properties.Settings.Default.uctPageVisitorsLocalRefreshRate = value;
                Properties.Settings.Default.Save();
            }
        }


        public static int EmailTimeOutLong
        {
            get
            {
                // The public name differs from the backing setting: the long timeout is stored as
                // EmailTimeOutPrebook.
                return Properties.Settings.Default.EmailTimeOutPrebook;
            }
            set
            {
                Properties.Settings.Default.EmailTimeOutPrebook = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int EmailTimeOutShort
        {
            get
            {
                // The short timeout is stored in the EmailTimeOutArrival setting, so the names
                // differ here too.
                return Properties.Settings.Default.EmailTimeOutArrival;
            }
            set
            {
                Properties.Settings.Default.EmailTimeOutArrival = value;
                Properties.Settings.Default.Save();
            }
        }
        public static System.Collections.Specialized.StringCollection ExpressCheckinVisibleFields
        {
            get
            {
                // This is a live settings collection, as with VirtualBarcodes. In-place edits wait
                // for the next Save, while assignment saves at once.
                return Properties.Settings.Default.ExpressCheckinVisibleFields;
            }
            set
            {
                Properties.Settings.Default.ExpressCheckinVisibleFields = value;
                Properties.Settings.Default.Save();
            }
        }
        public static System.Collections.Specialized.StringCollection SuggestedVisitorVisibleFields
        {
            get
            {
                // This is a live collection as well; callers that edit it in place share the edit
                // with every other reader.
                return Properties.Settings.Default.SuggestedVisitorVisibleFields;
            }
            set
            {
                Properties.Settings.Default.SuggestedVisitorVisibleFields = value;
                Properties.Settings.Default.Save();
            }
        }

        public static int SignatureCapture
        {
            get
            {
                // A plain integer whose meaning is decided by callers; nothing here limits its
                // range.
                return Properties.Settings.Default.SignatureCapture;
            }
            set
            {
                Properties.Settings.Default.SignatureCapture = value;
                Properties.Settings.Default.Save();
            }
        }
        public static StringCollection SignatureTabletText
        {
            get
            {
                // This is the default set of tablet lines that GetSignatureTabletText falls back
                // to. Per-ID texts live in the separate SignatureTabletTexts collection.
                return Properties.Settings.Default.SignatureTabletText;
            }
            set
            {
                Properties.Settings.Default.SignatureTabletText = value;
                Properties.Settings.Default.Save();
            }
        }

        //Start Cloud Settings
        public static string CloudConnectionStringFormat
        {
            get
            {
                // The format string is stored as given; no placeholders in it are checked here.
                return Properties.Settings.Default.CloudConnectionStringFormat;
            }
            set
            {
                Properties.Settings.Default.CloudConnectionStringFormat = value;
                Properties.Settings.Default.Save();
            }
        }
        public static StringCollection CloudURLs
        {
            get
            {
                // This returns the live URL collection, so in-place edits change the setting
                // before any Save.
                return Properties.Settings.Default.CloudURLs;
            }
            set
            {
                Properties.Settings.Default.CloudURLs = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool PrimaryURL
        {
            get
            {
                // PrimaryURL and LoadBalanceURL are separate booleans; nothing here stops both
                // from being set.
                return Properties.Settings.Default.PrimaryURL;
            }
            set
            {
                Properties.Settings.Default.PrimaryURL = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool LoadBalanceURL
        {
            get
            {
                return Properties.Settings.Default.LoadBalanceURL;
            }
            set
            {
                Properties.Settings.Default.LoadBalanceURL = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Cloud Settings

        //Start Sound Settings
        public static string CheckinSoundSuccessful
        {
            get
            {
                // The sound settings are plain strings stored as given; no check is made that they
                // name an existing file.
                return Properties.Settings.Default.CheckinSoundSuccessful;
            }
            set
            {
                Properties.Settings.Default.CheckinSoundSuccessful = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckinSoundUnsuccessful
        {
            get
            {
                return Properties.Settings.Default.CheckinSoundUnsuccessful;
            }
            set
            {
                Properties.Settings.Default.CheckinSoundUnsuccessful = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckoutSoundSuccessful
        {
            get
            {
                return Properties.Settings.Default.CheckoutSoundSuccessful;
            }
            set
            {
                Properties.Settings.Default.CheckoutSoundSuccessful = value;
                Properties.Settings.Default.Save();
            }
        }

        //Start Grid Settings
        public static List<int> VisitorPane1
        {
            get
            {
                // After the first read the list is cached in _visitorPane1, and later reads skip
                // parsing. The cache is not tied to a domain, so a domain change after that first
                // read still returns the earlier list.
                if (_visitorPane1 == null)
                {
                    // With no active domain, the default list is cached and returned.
                    if (SessionVariables.ActiveDomainDetails != null)
                    {
                        // The stored string packs one entry per domain, for example
                        // "Main:0,2|Branch:1". Empty segments from a leading, trailing or doubled
                        // '|' are dropped.
                        var tokens = Properties.Settings.Default.VisitorPane1.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens.Count() > 0)
                        {
                            // The domain name plus ':' is matched case-insensitively, so domain
                            // "main" finds "Main:0,2". The colon stops "Main" from matching
                            // "MainSite:3", and the first match wins.
                            var session = tokens.Where(x => x.StartsWith(SessionVariables.ActiveDomainDetails.Name + ":", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (session != null)
                            {
                                var toks = session.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                // Fewer than two parts means no list was saved. For example,
                                // "Main:" splits to just "Main", and the code falls through to the
                                // default.
                                if (toks.Count() > 1)
                                {
                                    // Each comma-separated token goes through Int32.Parse, so
                                    // "Main:0,2" gives [0, 2]. A non-numeric token throws out of
                                    // the getter, since nothing here catches it.
                                    _visitorPane1 = toks[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => Int32.Parse(n)).ToList();
                                    return _visitorPane1;
                                }
                            }
                        }
                    }
                    // The default for this pane is a single column index 0.
                    _visitorPane1 = new List<int> { 0 };
                }
                return _visitorPane1;
            }
            set
            {
                // With no active domain the setter does nothing, leaving both the stored string
                // and the cache unchanged.
                if (SessionVariables.ActiveDomainDetails != null)
                {
                    var preferences = new List<string>();
                    var tokens = Properties.Settings.Default.VisitorPane1.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tokens.Count() > 0)
                    {
                        // Every other domain's entry is kept and this domain's entry is dropped.
                        // For example, stored "A:0,2|B:1" with domain "a" and value [3,4] gives
                        // "B:1|a:3,4"; the replaced entry moves to the end.
                        preferences = tokens.Where(x => x.StartsWith(SessionVariables.ActiveDomainDetails.Name + ":", StringComparison.OrdinalIgnoreCase) == false).ToList();
                    }
                    preferences.Add(SessionVariables.ActiveDomainDetails.Name + ":" + string.Join(",", value.Select(s => s.ToString()).ToArray()));
                    // Only the in-memory setting is assigned here, with no Save call. It reaches
                    // disk with the next Save on the shared settings object, such as from another
                    // setter or from Export.
                    Properties.Settings.Default.VisitorPane1 = string.Join("|", preferences.Select(s => s.ToString()).ToArray());
                    // The cache takes the given list as is. An empty list is stored as "a:", which
                    // a fresh process reads back as the default.
                    _visitorPane1 = value;
                }
            }
        }
        public static List<int> VisitorPane2
        {
            get
            {
                // This mirrors VisitorPane1 over the VisitorPane2 setting, with its own cache and
                // the same per-domain format.
                if (_visitorPane2 == null)
                {
                    if (SessionVariables.ActiveDomainDetails != null)
                    {
                        var tokens = Properties.Settings.Default.VisitorPane2.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens.Count() > 0)
                        {
                            var session = tokens.Where(x => x.StartsWith(SessionVariables.ActiveDomainDetails.Name + ":", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                            if (session != null)
                            {
                                var toks = session.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (toks.Count() > 1)
                                {
                                    _visitorPane2 = toks[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => Int32.Parse(n)).ToList();
                                    return _visitorPane2;
                                }
                            }
                        }
                    }
                    // The default for the second pane is a single index 1, so it differs from the
                    // first pane when nothing is stored.
                    _visitorPane2 = new List<int> { 1 };
                }
                return _visitorPane2;
            }
            set
            {
                if (SessionVariables.ActiveDomainDetails != null)
                {
                    var preferences = new List<string>();
                    var tokens = Properties.Settings.Default.VisitorPane2.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tokens.Count() > 0)
                    {
                        // Same keep-others, drop-own, append rule as VisitorPane1, applied to the
                        // separate VisitorPane2 string.
                        preferences = tokens.Where(x => x.StartsWith(SessionVariables.ActiveDomainDetails.Name + ":", StringComparison.OrdinalIgnoreCase) == false).ToList();
                    }
                    preferences.Add(SessionVariables.ActiveDomainDetails.Name + ":" + string.Join(",", value.Select(s => s.ToString()).ToArray()));
                    Properties.Settings.Default.VisitorPane2 = string.Join("|", preferences.Select(s => s.ToString()).ToArray());
                    _visitorPane2 = value;
                }
            }
        }
        /// <summary>
        /// These are static caches for the two pane lists; null means the list has not been read
        /// yet in this process.
        /// </summary>
        private static List<int> _visitorPane1;
        private static List<int> _visitorPane2;
        public static bool AllOnSite
        {
            get
            {
                // The grid filter switches from here to AllExpected are independent booleans;
                // setting one does not clear the others.
                return Properties.Settings.Default.AllOnSite;
            }
            set
            {
                Properties.Settings.Default.AllOnSite = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AllOffSite
        {
            get
            {
                return Properties.Settings.Default.AllOffSite;
            }
            set
            {
                Properties.Settings.Default.AllOffSite = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool DailyExpired
        {
            get
            {
                return Properties.Settings.Default.DailyExpired;
            }
            set
            {
                Properties.Settings.Default.DailyExpired = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AllExpected
        {
            get
            {
                return Properties.Settings.Default.AllExpected;
            }
            set
            {
                Properties.Settings.Default.AllExpected = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool AllowMultipleSkyVisitors
        {
            get
            {
                // This flag is stored and saved like the others; nothing in this class enforces
                // it.
                return Properties.Settings.Default.AllowMultipleSkyVisitors;
            }
            set
            {
                Properties.Settings.Default.AllowMultipleSkyVisitors = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Grid Settings

        // Development Mode
        public static bool IsDevelopmentMode
        {
            get
            {
                // File.Exists runs on every read, so creating or deleting the file takes effect
                // without a restart. File.Exists returns false instead of throwing when the path
                // cannot be checked.
                return File.Exists(DebugFile);
            }
        }

        //Font Settings
        public static string DefaultFont
        {
            get
            {
                // The font name is stored as given, with no check that the font is installed.
                return Properties.Settings.Default.DefaultFont;
            }
            set
            {
                Properties.Settings.Default.DefaultFont = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Font Settings

        //Start Paxton Settings
        public static bool UsePaxton
        {
            get
            {
                return Properties.Settings.Default.UsePaxton;
            }
            set
            {
                Properties.Settings.Default.UsePaxton = value;
                Properties.Settings.Default.Save();
                // The reset runs after Save, so the stored value is already updated when the
                // session client is reset. This setter, the server and port setters and the
                // operator username setter all make this call.
                SessionVariables.ResetPaxtonOemClient();
            }
        }
        public static string PaxtonServer
        {
            get
            {
                return Properties.Settings.Default.PaxtonServer;
            }
            set
            {
                Properties.Settings.Default.PaxtonServer = value;
                Properties.Settings.Default.Save();
                SessionVariables.ResetPaxtonOemClient();
            }
        }
        public static int PaxtonPort
        {
            get
            {
                return Properties.Settings.Default.PaxtonPort;
            }
            set
            {
                Properties.Settings.Default.PaxtonPort = value;
                Properties.Settings.Default.Save();
                SessionVariables.ResetPaxtonOemClient();
            }
        }
        public static string PaxtonOperatorUsername
        {
            get
            {
                try
                {
                    // This is the same encrypted pattern as the server credentials: unset or
                    // undecryptable values give an empty string.
                    if (Properties.Settings.Default.PaxtonOperatorUsername != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.PaxtonOperatorUsername);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.PaxtonOperatorUsername = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.PaxtonOperatorUsername = string.Empty;
                Properties.Settings.Default.Save();
                SessionVariables.ResetPaxtonOemClient();
            }
        }
        public static string PaxtonOperatorPassword
        {
            get
            {
                try
                {
                    // This password follows the same rule: empty and undecryptable stored values
                    // both read back as an empty string.
                    if (Properties.Settings.Default.PaxtonOperatorPassword != string.Empty)
                        return new SimpleAES().DecryptString(Properties.Settings.Default.PaxtonOperatorPassword);
                    else
                        return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                if (value != string.Empty)
                    Properties.Settings.Default.PaxtonOperatorPassword = new SimpleAES().EncryptToString(value);
                else
                    Properties.Settings.Default.PaxtonOperatorPassword = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        public static int PaxtonUser
        {
            get
            {
                // A plain integer saved on write; nothing here checks it against other settings.
                return Properties.Settings.Default.PaxtonUser;
            }
            set
            {
                Properties.Settings.Default.PaxtonUser = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int PaxtonCacheTimeout
        {
            get
            {
                // The timeout is an integer with no unit or bounds enforced here.
                return Properties.Settings.Default.PaxtonCacheTimeout;
            }
            set
            {
                Properties.Settings.Default.PaxtonCacheTimeout = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Paxton Settings

        //Start Report Fire
        public static StringCollection ReportFireLocations
        {
            get
            {
                // A new collection is built on each read, so edits to the returned collection
                // don't touch the setting. Assign the whole collection back through the setter
                // instead.
                StringCollection retVal = new StringCollection();
                if (Properties.Settings.Default.ReportFireLocations != null)
                {
                    foreach (string item in Properties.Settings.Default.ReportFireLocations)
                    {
                        // Entries are stored as "domain|location". Only entries starting with the
                        // logged-in domain plus '|' are returned, with that prefix removed; for
                        // example, domain "D" with stored ["D|Gate", "E|Door"] gives ["Gate"]. The
                        // match is case-sensitive.
                        if (item.StartsWith(SessionVariables.LoggedInDomain + "|"))
                            retVal.Add(item.Substring(SessionVariables.LoggedInDomain.Length + 1));
                    }
                }
                return retVal;
            }
            set
            {
                // The whole collection is rebuilt: other domains' entries keep their order, this
                // domain's old entries are dropped, and the new values are appended with the
                // prefix. Continuing the example, setting ["Hall"] stores ["E|Door", "D|Hall"].
                StringCollection newSetting = new StringCollection();
                if (Properties.Settings.Default.ReportFireLocations != null)
                {
                    foreach (string item in Properties.Settings.Default.ReportFireLocations)
                    {
                        if (!item.StartsWith(SessionVariables.LoggedInDomain + "|")) 
                            newSetting.Add(item);
                    }
                }
                foreach (string item in value)
                {
                    newSetting.Add(SessionVariables.LoggedInDomain + "|" + item);
                }
                // A new collection object is assigned instead of editing the old one, and Save
                // then writes it.
                Properties.Settings.Default.ReportFireLocations = newSetting;
                Properties.Settings.Default.Save();
            }
        }
        public static int ReportFireSort
        {
            get
            {
                // The sort setting is a plain integer whose meaning is decided by callers.
                return Properties.Settings.Default.ReportFireSort;
            }
            set
            {
                Properties.Settings.Default.ReportFireSort = value;
                Properties.Settings.Default.Save();
            }
        }
        public static int ReportFirePrintTimer
        {
            get
            {
                // The print timer is an integer with no unit or bounds enforced here.
                return Properties.Settings.Default.ReportFirePrintTimer;
            }
            set
            {
                Properties.Settings.Default.ReportFirePrintTimer = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool ReportFireAutoPrint
        {
            get
            {
                return Properties.Settings.Default.ReportFireAutoPrint;
            }
            set
            {
                Properties.Settings.Default.ReportFireAutoPrint = value;
                Properties.Settings.Default.Save();
            }
        }
        //End Report Fire

        //Start Check In\Out Settings
        //CheckIn DataFile Output Format
        public static string CheckInFileFormatFileType
        {
            get
            {
                // CheckInFileFormat is positional: index 0 is the file type, 1 append, 2
                // overwrite, 3 field delimiter, 4 field termination and 5 include header. Each
                // getter returns "None", false or empty when the collection is too short to hold
                // its index.
                return Properties.Settings.Default.CheckInFileFormat.Count > 0 ? Properties.Settings.Default.CheckInFileFormat[0] : "None";
            }
            set
            {
                // BuildList pads the live settings collection with empty strings to the needed
                // length and returns that same instance. Writing to temp therefore changes the
                // setting directly, and Save writes it to disk.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 1);
                temp[0] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckInFileFormatAppend
        {
            get
            {
                // Boolean.Parse accepts "True" and "False" in any case, which is the form the
                // setters write with bool.ToString(). Any other text, including an empty string,
                // throws.
                return Properties.Settings.Default.CheckInFileFormat.Count > 1 ? Boolean.Parse(Properties.Settings.Default.CheckInFileFormat[1]) : false;
            }
            set
            {
                // Asking for two rows guarantees that index 1 exists. For example, an empty
                // collection becomes ["", ""] before "True" or "False" is written at index 1.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 2);
                temp[1] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckInFileFormatOverwrite
        {
            get
            {
                return Properties.Settings.Default.CheckInFileFormat.Count > 2 ? Boolean.Parse(Properties.Settings.Default.CheckInFileFormat[2]) : false;
            }
            set
            {
                // Three rows make index 2 exist; earlier slots that were missing are filled with
                // empty strings first.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 3);
                temp[2] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckInFileFormatFieldDelimiter
        {
            get
            {
                return Properties.Settings.Default.CheckInFileFormat.Count > 3 ? Properties.Settings.Default.CheckInFileFormat[3] : string.Empty;
            }
            set
            {
                // Writing index 3 on a shorter collection first fills any missing earlier slots
                // with empty strings.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 4);
                temp[3] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckInFileFormatFieldTermination
        {
            get
            {
                return Properties.Settings.Default.CheckInFileFormat.Count > 4 ? Properties.Settings.Default.CheckInFileFormat[4] : string.Empty;
            }
            set
            {
                // Five rows are needed for index 4. Existing values at lower indexes are left as
                // they were.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 5);
                temp[4] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckInFileFormatIncludeHeader
        {
            get
            {
                return Properties.Settings.Default.CheckInFileFormat.Count > 5 ? Boolean.Parse(Properties.Settings.Default.CheckInFileFormat[5]) : false;
            }
            set
            {
                // Index 5 is the last slot in the layout, so six rows cover the whole format.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckInFileFormat, 6);
                temp[5] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }

        public static string CheckInFilename
        {
            get
            {
                // The file name is stored separately from the positional format collection.
                return Properties.Settings.Default.CheckInFilename;
            }
            set
            {
                Properties.Settings.Default.CheckInFilename = value;
                Properties.Settings.Default.Save();
            }
        }
        public static StringCollection CheckInFields
        {
            get
            {
                // This is a live collection; in-place edits wait for the next Save, while
                // assignment saves at once.
                return Properties.Settings.Default.CheckInFields;
            }
            set
            {
                Properties.Settings.Default.CheckInFields = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckInOnce
        {
            get
            {
                // A plain boolean stored on its own, independent of the file format slots above.
                return Properties.Settings.Default.CheckInOnce;
            }
            set
            {
                Properties.Settings.Default.CheckInOnce = value;
                Properties.Settings.Default.Save();
            }
        }

        //CheckOut DataFile Output Format
        public static string CheckoutFileFormatFileType
        {
            get
            {
                // Check-out uses the same six-slot layout as check-in, kept in the separate
                // CheckoutFileFormat collection.
                return Properties.Settings.Default.CheckoutFileFormat.Count > 0 ? Properties.Settings.Default.CheckoutFileFormat[0] : "None";
            }
            set
            {
                // This is the same in-place padding as the check-in setters, applied to the
                // check-out collection.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 1);
                temp[0] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckoutFileFormatAppend
        {
            get
            {
                // Parsing follows the check-in rule: "True" and "False" in any case, and other
                // text throws.
                return Properties.Settings.Default.CheckoutFileFormat.Count > 1 ? Boolean.Parse(Properties.Settings.Default.CheckoutFileFormat[1]) : false;
            }
            set
            {
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 2);
                temp[1] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckoutFileFormatOverwrite
        {
            get
            {
                return Properties.Settings.Default.CheckoutFileFormat.Count > 2 ? Boolean.Parse(Properties.Settings.Default.CheckoutFileFormat[2]) : false;
            }
            set
            {
                // Padding to three rows makes index 2 exist before the bool's text is written.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 3);
                temp[2] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckoutFileFormatFieldDelimiter
        {
            get
            {
                return Properties.Settings.Default.CheckoutFileFormat.Count > 3 ? Properties.Settings.Default.CheckoutFileFormat[3] : string.Empty;
            }
            set
            {
                // Index 3 holds the delimiter as raw text; an empty string is a valid stored
                // value.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 4);
                temp[3] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static string CheckoutFileFormatFieldTermination
        {
            get
            {
                return Properties.Settings.Default.CheckoutFileFormat.Count > 4 ? Properties.Settings.Default.CheckoutFileFormat[4] : string.Empty;
            }
            set
            {
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 5);
                temp[4] = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckoutFileFormatIncludeHeader
        {
            get
            {
                return Properties.Settings.Default.CheckoutFileFormat.Count > 5 ? Boolean.Parse(Properties.Settings.Default.CheckoutFileFormat[5]) : false;
            }
            set
            {
                // Six rows cover the header flag at index 5, the last slot.
                StringCollection temp = BuildList(Properties.Settings.Default.CheckoutFileFormat, 6);
                temp[5] = value.ToString();
                Properties.Settings.Default.Save();
            }
        }

        public static string CheckoutFilename
        {
            get
            {
                return Properties.Settings.Default.CheckoutFilename;
            }
            set
            {
                Properties.Settings.Default.CheckoutFilename = value;
                Properties.Settings.Default.Save();
            }
        }
        public static StringCollection CheckoutFields
        {
            get
            {
                // This is the check-out counterpart of CheckInFields and is also returned live.
                return Properties.Settings.Default.CheckoutFields;
            }
            set
            {
                Properties.Settings.Default.CheckoutFields = value;
                Properties.Settings.Default.Save();
            }
        }
        public static bool CheckoutOnce
        {
            get
            {
                return Properties.Settings.Default.CheckoutOnce;
            }
            set
            {
                Properties.Settings.Default.CheckoutOnce = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// BuildList pads List in place with empty strings until it has at least Rows entries, then
        /// returns the same instance rather than a copy. For example, Count 2 and Rows 5 adds three
        /// empty strings. A long enough list is returned unchanged, and List must not be null,
        /// since its Count is read first.
        /// </summary>
        public static StringCollection BuildList(StringCollection List, int Rows)
        {
            while (List.Count < Rows) List.Add(string.Empty);
            return List;
        }
        //End Check In\Out Settings

        public static string SelectPassPrinter(Window Owner, Fox.ORM.VisitUserPass Pass)
        {
            // This overload passes the pass's badge type to the int? overload; Pass and its Badge
            // must not be null.
            return SelectPassPrinter(Owner, Pass.Badge.BadgeTypeId);
        }

        public static string SelectPassPrinter(Window Owner, Fox.ORM.Badge Badge)
        {
            // This overload passes the badge's type to the int? overload; Badge must not be null.
            return SelectPassPrinter(Owner, Badge.BadgeTypeId);
        }

        /// <summary>
        /// Badge types 1, 2 and 3 map to the badge, card and thermal printer settings. Any other
        /// type, including null, starts with no printer and therefore prompts on every call.
        /// </summary>
        public static string SelectPassPrinter(Window Owner, int? BadgeTypeId)
        {
            string Printer = "";
            switch (BadgeTypeId)
            {
                case 1:
                    Printer = BadgePrinter;
                    break;
                case 2:
                    Printer = CardPrinter;
                    break;
                case 3:
                    Printer = ThermalPrinter;
                    break;
            }
            // A null or empty printer for the type opens the printer selector dialog, owned by
            // Owner.
            if (string.IsNullOrEmpty(Printer))
            {
                FenraFen.Printing.winPrinterSelector p = new FenraFen.Printing.winPrinterSelector(Owner, "", false);
                // Whatever the dialog returns is returned to the caller. For types 1 to 3 it is
                // also saved through the matching setter, so the next call for that type skips the
                // prompt. An empty result is stored as empty, so the next call prompts again.
                Printer = p.CustomShowDialog();
                switch (BadgeTypeId)
                {
                    case 1:
                        BadgePrinter = Printer;
                        break;
                    case 2:
                        CardPrinter = Printer;
                        break;
                    case 3:
                        ThermalPrinter = Printer;
                        break;
                }
            }
            return Printer;
        }

        public static string SelectReportPrinter(Window Owner)
        {
            // The report printer uses the same prompt-and-remember flow with one setting, so the
            // dialog appears only while ReportPrinter is empty.
            string Printer = ReportPrinter;
            if (string.IsNullOrEmpty(Printer))
            {
                FenraFen.Printing.winPrinterSelector p = new FenraFen.Printing.winPrinterSelector(Owner, "", false);
                Printer = p.CustomShowDialog();
                // Storing through the property setter saves at once, so the choice persists even
                // if the process ends right after printing.
                ReportPrinter = Printer;
            }
            return Printer;
        }

        /// <summary>
        /// The method returns exactly four strings. Each SignatureTabletTexts entry must split on
        /// '|' into exactly five parts, "ID|line1|line2|line3|line4"; entries with any other count,
        /// such as a line that itself contains '|', are skipped.
        /// </summary>
        public static List<string> GetSignatureTabletText(string ID, bool ShowDefault = true)
        {
            var retVal = new List<string>() { "", "", "", "" };
            bool valueset = false;
            var texts = Properties.Settings.Default.SignatureTabletTexts;
            foreach (var text in texts)
            {
                var fields = text.Split(new char[] { '|' });
                if (fields.Length == 5)
                {
                    // The ID comparison is exact and case-sensitive, and the first matching entry
                    // wins.
                    if (fields[0] == ID)
                    {
                        retVal[0] = fields[1];
                        retVal[1] = fields[2];
                        retVal[2] = fields[3];
                        retVal[3] = fields[4];
                        valueset = true;
                        break;
                    }
                }
            }
            // When no entry matched and ShowDefault is true, the first four items of
            // SignatureTabletText are used, with null items turned into empty strings. With
            // ShowDefault false, the four empty strings remain. The default collection needs at
            // least four items, or indexing into it throws.
            if (!valueset && ShowDefault)
            {
                var textsdef = Properties.Settings.Default.SignatureTabletText;
                retVal[0] = textsdef[0] == null ? string.Empty : textsdef[0];
                retVal[1] = textsdef[1] == null ? string.Empty : textsdef[1];
                retVal[2] = textsdef[2] == null ? string.Empty : textsdef[2];
                retVal[3] = textsdef[3] == null ? string.Empty : textsdef[3];
            }
            return retVal;
        }
        /// <summary>
        /// The first entry whose text before the first '|' equals ID is replaced, and otherwise a
        /// new entry is appended. SignatureText must hold at least four items; for example, ID "7"
        /// with ["a","b","c","d"] writes "7|a|b|c|d".
        /// </summary>
        public static void SaveSignatureTabletText(string ID, List<string> SignatureText)
        {
            var texts = Properties.Settings.Default.SignatureTabletTexts;
            bool valueset = false;
            for (int i = 0; i < texts.Count; i++)
            {
                var fields = texts[i].Split(new char[] { '|' });
                // Split always returns at least one element, so this check never skips an entry.
                // Unlike the getter, a matching entry is found even when it lacks five parts, and
                // it is then rewritten in the five-part form.
                if (fields.Length > 0)
                {
                    if (fields[0] == ID)
                    {
                        texts[i] = string.Format("{0}|{1}|{2}|{3}|{4}",
                            ID, SignatureText[0], SignatureText[1], SignatureText[2], SignatureText[3]);
                        valueset = true;
                        break;
                    }
                }
            }
            if (!valueset)
            {
                texts.Add(string.Format("{0}|{1}|{2}|{3}|{4}",
                            ID, SignatureText[0], SignatureText[1], SignatureText[2], SignatureText[3]));
            }
            // The collection was edited in place, and this assignment stores it back. No Save is
            // called here, so it is written by the next Save on the settings object.
            Properties.Settings.Default.SignatureTabletTexts = texts;
        }

        public static bool IsConfigFileLocked()
        {
            // This checks the machine-wide config file that Import reads and Export writes.
            var file = new FileInfo(ConfigFile);
            return IsFileLocked(file);
        }
        /// <summary>
        /// The method tries to open the file for reading and writing while letting others read and
        /// write it. A sharing violation (IOException) or denied access counts as locked. A missing
        /// file or a null FileInfo is reported as not locked, because no open is attempted.
        /// </summary>
        static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            if (file != null)
            {
                try
                {
                    if (file.Exists)
                        stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                }
                catch (IOException)
                {
                    //the file is unavailable because it is:
                    //still being written to
                    //or being processed by another thread
                    //or does not exist (has already been processed)
                    return true;
                }
                catch (UnauthorizedAccessException)
                {
                    // Could not get access
                    return true;
                }
                finally
                {
                    // The probe stream is closed at once so the check itself does not keep holding
                    // the file.
                    if (stream != null)
                        stream.Close();
                }
            }
            //file is not locked
            return false;
        }

        /// <summary>
        /// Loads the machine-wide config file into this user's settings and tries the backup file
        /// when the main file cannot be applied.
        /// </summary>
        public static void Import(string domainUserName = "")
        {
            //Preferences are shared for all fox instances. This is needed to keep development and live sites config files synchronized.
            //If ran as fox this will change the config path and filename if it exists
            if (!string.IsNullOrEmpty(domainUserName) && AppDomain.CurrentDomain.FriendlyName.ToUpper().Substring(0, 4) == "FOX.")
            {
                // The per-user copy lives in a fixed folder under local application data. Dots in
                // the user name become underscores, so "dom.user" maps to "dom_user_settings.cfg".
                string appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                var configFile = Path.Combine(appdata, "Garnotec_Solutions_Ltd", domainUserName.Replace(".", "_") + "_settings.cfg");
                try
                {
                    if (File.Exists(configFile))
                    {
                        // The per-user copy overwrites the machine-wide file before import, so its
                        // values win. A failed copy is only written to the console, and import
                        // goes on with whatever machine-wide file exists.
                        File.Copy(configFile, ConfigFile, true);
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("SettingsManager::Import Error: {0}", e.Message);
                }
            }
            // The main file is tried without reloading on failure. Only the backup attempt reloads
            // when it throws, which rereads the current user config.
            var importResult = ImportConfigFile(ConfigFile, false);
            if (!importResult)
            {
                importResult = ImportConfigFile(ConfigFileBackup, true);
            }
        }

        /// <summary>
        /// Returns false when the file is missing, holds at most one byte, or any step throws.
        /// Otherwise it copies the matching settings section from the file's XML into the user
        /// config and reloads the settings.
        /// </summary>
        private static bool ImportConfigFile(string centralConfigFilePath, bool ReloadonFailure)
        {
            bool retVal = true;

            string Message = "";
            string configFilePath = "";

            if (File.Exists(centralConfigFilePath) && new FileInfo(centralConfigFilePath).Length > 1)
            {
                Properties.Settings settings = Properties.Settings.Default;

                try
                {
                    // *** For .NET Exe.config (it might work for others too)
                    System.Configuration.Configuration config = GetUserConfig();
                    // GetUserConfig returns null when no user config file exists yet, and then
                    // nothing is imported.
                    if (config != null && File.Exists(centralConfigFilePath))
                    {
                        configFilePath = config.FilePath;
                        string NewConfig = string.Empty;
                        // GroupName in the settings context is the section name this settings
                        // class uses inside userSettings, so the lookup follows whatever the
                        // current build calls it.
                        var groupName = Properties.Settings.Default.Context["GroupName"].ToString();

                        var xDoc = XDocument.Load(centralConfigFilePath);
                        // The XPath prefix "//" finds the element at any depth in the file.
                        var items = from e in xDoc.XPathSelectElements("//" + groupName) select e;
                        if (items.Count() == 0)
                        {
                            // This is the fallback for files whose section uses the fixed name
                            // Fox.Properties.Settings. Every occurrence of that name in the
                            // element's text, start and end tags included, is replaced with the
                            // current group name.
                            items = from e in xDoc.XPathSelectElements("//Fox.Properties.Settings") select e;
                            if (items.Count() > 0)
                            {
                                // Single throws when more than one element matches, and the catch
                                // below turns that into a false result.
                                NewConfig = items.Single().ToString();
                                NewConfig = NewConfig.Replace("Fox.Properties.Settings", groupName);
                            }
                        }
                        else
                            NewConfig = items.Single().ToString();

                        // When neither name is found, nothing is written, but the settings are
                        // still reloaded and the import counts as successful.
                        if (NewConfig != string.Empty)
                        {
                            // SetRawXml replaces the whole section, so settings missing from the
                            // imported XML read back as their defaults after the reload.
                            config.GetSectionGroup("userSettings").Sections[groupName].SectionInformation.SetRawXml(NewConfig);
                            config.Save(ConfigurationSaveMode.Modified);
                            // RefreshSection drops the cached section, so the Reload below reads
                            // the file just saved instead of a copy already held in memory.
                            System.Configuration.ConfigurationManager.RefreshSection("userSettings");
                        }
                        // Reload discards in-memory values and rereads them, so imported values
                        // replace anything changed in this process but not yet saved.
                        settings.Reload();
                    }
                }
                catch (System.Exception Exp)
                {
                    Message = Exp.Message;
                    // On the main-file attempt, in-memory values are left as they are after a
                    // failure. On the backup attempt they are reread from the user config.
                    if (ReloadonFailure) settings.Reload();
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The local per-user config is opened first and the roaming one second. A result without a
        /// backing file counts as not found, so the method returns null until some user config has
        /// been saved.
        /// </summary>
        private static System.Configuration.Configuration GetUserConfig()
        {
            System.Configuration.Configuration retVal = null;

            try
            {
                // PerUserRoamingAndLocal selects the local user.config, the file where non-roaming
                // user settings are saved.
                retVal = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                if (retVal != null && !retVal.HasFile) // OpenExeConfiguration sometimes returns non-null for some reason
                    retVal = null;
            }
            catch
            {
                retVal = null;
            }
            if (retVal == null)
            {
                try
                {
                    // The roaming user config is the second choice, tried only when the local one
                    // is missing or fails to open.
                    retVal = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoaming);
                    if (retVal != null && !retVal.HasFile)
                        retVal = null;
                }
                catch
                {
                    retVal = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes the current user settings to the machine-wide config file, refreshes its backup
        /// and, for app domains named with the "FOX." prefix, also writes a per-user copy.
        /// </summary>
        public static void Export(string domainUserName = "")
        {
            // With no name passed, the logged-in domain user name is used when there is one.
            if (string.IsNullOrEmpty(domainUserName) && !string.IsNullOrEmpty(SessionVariables.LoggedInDomainUserName))
                domainUserName = SessionVariables.LoggedInDomainUserName;

            //Force a save to disk
            Properties.Settings.Default.Save();

            // The Save just above runs first, so the user config file exists and holds current
            // values; GetUserConfig returns null when there is no such file.
            System.Configuration.Configuration config = GetUserConfig();

            // Nothing is exported when the machine-wide folder cannot be created or no user config
            // file exists.
            if (CreateFolders(System.IO.Path.GetDirectoryName(ConfigFile)))
            {
                if (config != null)
                {
                    try
                    {
                        // SaveAs writes the whole user configuration to the machine-wide path, and
                        // the backup is then refreshed from that file.
                        config.SaveAs(ConfigFile);
                        File.Copy(ConfigFile, ConfigFileBackup, true);
                        // The per-user copy uses the same naming rule as Import. Its directory is
                        // created first because File.Copy does not create folders.
                        if (!string.IsNullOrEmpty(domainUserName) && AppDomain.CurrentDomain.FriendlyName.ToUpper().Substring(0, 4) == "FOX.")
                        {
                            var appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                            var configFile = Path.Combine(appdata, "Garnotec_Solutions_Ltd", domainUserName.Replace(".", "_") + "_settings.cfg");
                            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(configFile));
                            File.Copy(ConfigFile, configFile, true);

                        }
                    }
                    catch (Exception e)
                    {
                        // Errors go only to the console. A failure after SaveAs leaves the main
                        // file written but the backup or per-user copy not updated.
                        System.Console.WriteLine("SettingsManager::Export Error: {0}", e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when FolderPath exists after the call, and false on any exception,
        /// including failures while setting permissions.
        /// </summary>
        private static bool CreateFolders(string FolderPath, bool allUsers = true)
        {
            try
            {
                // The built-in Users group SID is the same on every Windows machine, so no account
                // lookup by name is needed.
                var sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                if (!Directory.Exists(FolderPath))
                {
                    // Create the folders
                    var folder = Directory.CreateDirectory(FolderPath);
                    // Only a folder created here gets the extra rule; the permissions of an
                    // existing folder are left alone.
                    if (allUsers)
                    {
                        var di = folder.GetAccessControl();
                        // Grants the local Users group Modify rights, inherited by subfolders and
                        // files. InheritOnly makes the rule apply to those children and not to the
                        // folder itself, so any local user can change files such as the config
                        // file inside it.
                        var rule = new FileSystemAccessRule(sid, FileSystemRights.Modify, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
                        bool modified;
                        di.ModifyAccessRule(AccessControlModification.Add, rule, out modified);
                        // SetAccessControl writes the changed descriptor back to the folder;
                        // without this call the added rule would stay only in memory.
                        folder.SetAccessControl(di);
                    }
                }

                // Existence is checked again, so a folder that was already there also returns
                // true.
                if (Directory.Exists(FolderPath))
                    return true;
            }
            catch
            {
            }
            return false;
        }
    }
}
