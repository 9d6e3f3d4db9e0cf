using FenraFen.Peripherals.DeviceMedia;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FenraFen.Peripherals
{
    /// <summary>
    /// this class handles all the system interaction and configuration for a device encapsulation it inmplements IGenericCardManager for integration into FOX's device configuration hooks
    /// </summary>
    public class GenericCardManager : IGenericCardManager, IDisposable, IEquatable<IGenericCardManager>, IEqualityComparer<IGenericCardManager>, IComparable<IGenericCardManager>, IGenericCardConfiguration
    {
        /// <summary>
        /// construtctor, called and filled in by a class derived from this which exists and is implemented in a plug-in
        /// </summary>
        /// <param name="thisType">the scanner type of the device</param>
        /// <param name="deviceInputCategory">the input category of the device this interfaces with</param>
        /// <param name="Importance">importance of the device - ex: a barcode scanner would be critical as the client cannot function operationally without it</param>
        /// <param name="CanSetInputType">a flag showing if are read is based upon the form, barcode - versus the serial device has a toggleble input method or not</param>
        public GenericCardManager(DeviceScannerType thisType, DeviceScannerInputCategory deviceInputCategory, CardConfigurationImportance Importance = CardConfigurationImportance.Low, bool NumericOnly = false, bool CanSetInputType = true, string adminApp = "")
        {
            _thisType = thisType;
            _deviceInputCategory = deviceInputCategory;

            _NumericOnly = NumericOnly;
            _CanSetInputType = CanSetInputType;
            _Importance = Importance;

            // With the default adminApp the launcher is given an empty string.
            _AppLauncher = new GenericAppLauncher(adminApp);
        }

        #region native implementation

        /// <summary>
        /// this function is the base thread by which the device runs to recieve card input and call the card scanned event of a FOX client
        /// </summary>
        protected virtual void StartMonitor()
        {

        }

        /// <summary>
        /// this function is where the derived class generates a list of configuration options the client has available to confgure a Device
        /// </summary>
        protected virtual List<IGenericCardConfigurationOption> GetConfigOptions()
        {
            // The base device offers no options and returns an empty list, never null.
            List<IGenericCardConfigurationOption> ConfigOptions = new List<IGenericCardConfigurationOption>();

            return ConfigOptions;
        }

        /// <summary>
        /// a method of accessing the associated application file of a device library so the device can be configured or used for some other purpose
        /// </summary>
        public bool LaunchAdminApp()
        {
            return _AppLauncher.LaunchAdminApp();
        }

        /// <summary>
        /// this function is used to clear redacted (out of commission) user's device data.  redacted users mapped data will not be disabled otherwise - as the user may be reinstated
        /// so we have to remove their data after the sync if we identified any of the device's data as being users that have been so removed from thh USERS table
        /// </summary>
        /// <param name="deletedMappingData"></param>
        public virtual void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData)
        {
             //derived class handles this
        }

        protected void ShowConnectionErrorMessage(string Caption, string PrefixMessage, string SuffixMessage)
        {
            // No dialog is shown once Dispose has started.
            if (!_Closing)
            {
                // The logical unit sits between the two parts, e.g. "Device " + "A1" + " not
                // found".
                String m = PrefixMessage + _LUID + SuffixMessage;

                FoxMessage.MessageDialog.Show(this._Parent, m, Caption, FoxMessage.DialogMode.AllowUserInput, FoxMessage.DialogIcon.Exclamation, FoxMessage.SoundTypes.None, null, true);
            }
        }

        /// <summary>
        /// utility function for firing the scan event - if the input type is not specified
        /// </summary>
        /// <param name="newData"></param>
        protected void FireCallback(byte[] newData)
        {
            // This uses the input type stored by Init, which is 0 before Init runs.
            FireCallback(newData, _inputType);
        }

        protected void FireCallback(byte[] newData, int thisInputType)
        {
            // Nothing fires for null data or when there are no subscribers. The stored
            // callbackProc is passed along even if it is null.
            if (newData != null && _cardScanned != null)
            {
                 _cardScanned(_LUID, newData, thisInputType, _callbackProc);
            }
        }
        #endregion

        #region IGenericCardManager implemetnation

        public void Init(ContentControl Parent, string Data, int inputType)
        {
            // Init only acts while no monitor thread exists. Later calls, including calls after
            // Dispose, are ignored, so the first input type, parent and LUID are kept.
            if (_Thread == null)
            {
                _inputType = inputType;

                _Parent = Parent;
                // Data must not be null because Trim is called on it. Surrounding whitespace is
                // dropped, so " A1 " becomes the logical unit "A1".
                _LUID = Data.Trim();

                // StartMonitor runs on this new thread, not the caller's. IsBackground is not set,
                // so a looping override is a foreground thread and keeps running until Dispose
                // aborts it.
                _Thread = new System.Threading.Thread(new System.Threading.ThreadStart(StartMonitor));
                _Thread.Start();
            }
        }
        #region IDisposable
        private FireInputTypesHandler _callbackProc = null;

        public void Dispose()
        {
            // This is set before the abort so ShowConnectionErrorMessage stops opening dialogs
            // during shutdown. It is never reset.
            _Closing = true;

            try
            {
                // Abort raises ThreadAbortException inside the monitor thread. Any exception from
                // the call itself is swallowed so DisposeInternal still runs.
                if (_Thread != null) _Thread.Abort();
            }
            catch
            {

            }

            // Abort does not wait for the monitor to finish, so derived cleanup may run while
            // StartMonitor is still unwinding.
            DisposeInternal();
        }
        #endregion

        protected virtual void DisposeInternal() { }

        #region IEquatable
        public bool Equals(IGenericCardManager other)
        {
            bool returnValue = false;

            // Equality compares LogicalUnit only, so two managers of different device types with
            // the same LUID are equal. other must not be null.
            if (LogicalUnit == other.LogicalUnit) returnValue = true;

            return returnValue;
        }
        #endregion

        #region IEqualityComparer
        public bool Equals(IGenericCardManager x, IGenericCardManager y)
        {
            // x must not be null.
            return x.Equals(y);
        }
        public int GetHashCode(IGenericCardManager obj)
        {
            return _LUID.GetHashCode();
        }
        #endregion

        #region IComparable
        public int CompareTo(IGenericCardManager other)
        {
            // This is a culture-sensitive comparison of the logical units. other must not be null.
            return string.Compare(LogicalUnit, other.LogicalUnit);
        }
        #endregion

        /// <summary>
        /// whether or not the admin app type is setup for this client
        /// </summary>
        public bool HasAdminApp
        {
            get
            {
                return _AppLauncher.HasAdminApp;
            }
        }

        /// <summary>
        /// path fo the admin app
        /// </summary>
        public string AdminAppPath
        {
            get
            {
                return _AppLauncher.AdminAppPath;
            }
        }

        /// <summary>
        /// timeout in seconds - if a client does not have a scanner configured to it, for how long should the auto detect system search for it 
        /// </summary>
        public int AutoDetectTimeout
        {
            get
            {
                // The timeout is fixed at 10 seconds for every device.
                return 10;
            }
        }

        /// <summary>
        /// the input type the device was initialized with
        /// </summary>
        protected int InputType
        {
            get
            {
                return _inputType;
            }
        }
        #endregion

        #region IGenericCardConfiguration implementation

        /// <summary>
        /// the logical unit ID for the device itself 
        /// </summary>
        public string LogicalUnit
        {
            get
            {
                return _LUID;
            }
        }

        private string _LUID = "";
        /// <summary>
        /// whether or not the configured device should be listed in the configuration of a device via the card configurator
        /// </summary>
        public bool ShowInConfigratorList
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// whether a device accepts data 
        /// </summary>
        public bool HasDataOption
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whether or not a device can select its input type, this pertains to the type of input versus the device itself - see CardInputType enum
        /// </summary>
        public bool CanSetInputType
        {
            get
            {
                return _CanSetInputType;
            }
        }

        private bool _CanSetInputType = true;

        /// <summary>
        /// a property of the device that tells the configurator to generate a numeric only configuration input box for the input of configuration data
        /// </summary>
        public bool NumericOnly
        {
            get
            {
                return _NumericOnly;
            }
        }

        private bool _NumericOnly = false;

        /// <summary>
        /// this property tells the card configurator how important this device is for operation of a Client if low the key is greyed out,
        /// if this device type is required for the user to operate the client then the config label states required and the swipe
        /// field is pinned
        /// </summary>
        public CardConfigurationImportance Importance
        {
            get
            {
                return _Importance;
            }
        }

        private CardConfigurationImportance _Importance = CardConfigurationImportance.Low;

        public List<IGenericCardConfigurationOption> ConfigOptions
        {
            get
            {
                // Each read builds a new list through GetConfigOptions, so edits made to a
                // returned list are not kept.
                return GetConfigOptions();
            }
        }
        #endregion

        FenraFen.Peripherals.Enums.DeviceScannerType _thisType = FenraFen.Peripherals.Enums.DeviceScannerType.Unknown;
        FenraFen.Peripherals.Enums.DeviceScannerInputCategory _deviceInputCategory = DeviceScannerInputCategory.Unknown;

        System.Threading.Thread _Thread = null;
        ContentControl _Parent;
        int _inputType = 0;
        event CardScannedEventHandler _cardScanned;

        /// <summary>
        /// event which is called by the FoxClient base OR a derived clent class telling us that a card has been tapped to the device, we usualy have to do work here to get the correct data forma
        /// In this case we send raw bytes, since we have other library functions that perform the neccessary cakes to convert it in a way that works for our device
        /// </summary>
        public event CardScannedEventHandler cardScanned
        {
            add
            {
                _cardScanned += value;
            }
            remove
            {
                _cardScanned -= value;
            }
        }

        public FireInputTypesHandler callbackProc
        {
            get
            {
                return _callbackProc;
            }
            set
            {
                _callbackProc = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// This is set only by Dispose and never cleared.
        /// </summary>
        bool _Closing = false;

        protected bool Closing
        {
            get
            {
                return _Closing;
            }
        }

        public FenraFen.Peripherals.Enums.DeviceScannerType thisType
        {
            get
            {
                return _thisType;
            }
        }

        public FenraFen.Peripherals.Enums.DeviceScannerInputCategory deviceInputCategory
        {
            get
            {
                return _deviceInputCategory;
            }
        }

        List<String> _ConfigOptions = new List<string>();

        string _Name = "";

        GenericAppLauncher _AppLauncher = null;
    }
}
