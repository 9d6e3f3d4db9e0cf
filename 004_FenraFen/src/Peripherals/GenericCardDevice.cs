/*
 * Adapts a card or barcode manager type T into a scanner device with two configurable inputs.
 * Every instance with the same T shares one static monitor list, to which starting, stopping and
 * SendData's scans are delegated; each instance keeps its own handler lists and device settings.
 * Handlers subscribe through AddDeviceDelegates or FireInputTypes, StartDevice hands the enabled
 * devices' data to the shared monitors, and scans arrive as byte arrays through FireCardScanned or
 * SendData. Descriptive properties are read from a freshly constructed T on each access.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Drawing;



using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;
using System.Windows.Threading;
using System.Timers;

using Color = System.Windows.Media.Color;
using Brushes = System.Windows.Media.Brushes;
using Rectangle = System.Windows.Shapes.Rectangle;
using Path = System.IO.Path;
using Image = System.Windows.Controls.Image;
using TextBlock = System.Windows.Controls.TextBlock;
using FenraFen.Peripherals.Barcode;

namespace FenraFen.Peripherals
{
    public class GenericCardDevice<T> : IGenericDeviceScanner, IGenericCardConfiguration, IDisposable where T : IGenericCardManager, new()
    {
        /// <summary>
        /// Static per closed generic type, so one list serves every GenericCardDevice&lt;T&gt; with
        /// the same T; stopping or disposing it from one instance affects them all.
        /// </summary>
        static GenericCardMonitorList<T> _Monitors = new GenericCardMonitorList<T>();
        private event FireInputTypesHandler _FireInputTypes = null;
        private event BarcodeScannedFlagEventHandler _IssuableItemBarcodeScanned = null;
        private event BarcodeScannedEventHandler _RawBarcodeScanned = null;
        private Action<Bitmap, object> _ScannerCameraFrame = null;

        /// <summary>
        /// Set from the constructor's enable flags or by the IsConfigured setter; StartDevice
        /// reports it back.
        /// </summary>
        private bool _IsConfigured = false;
        private ActiveDeviceData _Device1 = null;
        private ActiveDeviceData _Device2 = null;

        /// <summary>
        /// Leaves both devices null; SendData and StartDevice read them, so they need the other
        /// constructor.
        /// </summary>
        public GenericCardDevice() { }

        public GenericCardDevice(bool Enable1 = false, bool Enable2 = false, string Data1 = "", string Data2 = "", int ScannerInputType1 = 1, int ScannerInputType2 = 1)
        {
            _Device1 = new ActiveDeviceData(Enable1, Data1, ScannerInputType1);
            _Device2 = new ActiveDeviceData(Enable2, Data2, ScannerInputType2);
            // Configured means at least one input is enabled, even if its data is empty.
            this.IsConfigured = (Enable1 || Enable2);
        }

        public ActiveDeviceData Device1 { get { return _Device1; } }
        public ActiveDeviceData Device2 { get { return _Device2; } }

        /// <summary>
        /// Add picks between subscribing and unsubscribing the same handlers, so removal needs the
        /// same delegate instances that were added; FireInputTypes goes through its custom accessor
        /// and so also reaches the shared monitors.
        /// </summary>
        public void AddDeviceDelegates(bool Add, BarcodeScannedFlagEventHandler PassBarcodeScannedDelegate, BarcodeScannedFlagEventHandler VisitUserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler UserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScannedDelegate, BarcodeScannedFlagEventHandler BarcodeScannedDelegate, BarcodeScannedEventHandler RawBarcodeScannedDelegate, Action<Bitmap, object> ScannerCameraFrameDelegate, FireInputTypesHandler FireInputTypesDelegate)
        {
            if (Add)
            {
                FireInputTypes += FireInputTypesDelegate;
                _IssuableItemBarcodeScanned += IssuableItemBarcodeScannedDelegate;
                _RawBarcodeScanned += RawBarcodeScannedDelegate;
                _ScannerCameraFrame += ScannerCameraFrameDelegate;
            }
            else
            {
                FireInputTypes -= FireInputTypesDelegate;
                _IssuableItemBarcodeScanned -= IssuableItemBarcodeScannedDelegate;
                _RawBarcodeScanned -= RawBarcodeScannedDelegate;
                _ScannerCameraFrame -= ScannerCameraFrameDelegate;
            }
        }

        /// <summary>
        /// Each handler is registered locally, for FireCardScanned, and on the shared monitor list,
        /// so handlers added by any instance with the same T end up on that one shared event.
        /// </summary>
        public event FireInputTypesHandler FireInputTypes
        {
            add 
            { 
                _FireInputTypes += value;
                _Monitors.FireInputTypes += value;
            }
            remove
            {
                _FireInputTypes -= value;
                _Monitors.FireInputTypes -= value;
            }
        }
        public void FireCardScanned(string LUID, byte[] newData, int InputFlag)
        {
            // Unknown flags go through the helper, which yields Toggle only when parsing throws.
            GenericDeviceScannerInputType inputType = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);

            if (_FireInputTypes != null)
            {
                // The scanner type is reported as PCProxCard whatever T is, and LUID is not passed
                // on.
                _FireInputTypes(newData, inputType, DeviceScannerType.PCProxCard);
            }
        }
        public void FireRawBarcodeScanned(byte[] dataArray, GenericDeviceScannerInputType inputType, DeviceScannerType scannerType)
        {
            if (_RawBarcodeScanned != null)
            {
                _RawBarcodeScanned(dataArray, inputType, scannerType);
            }
        }

        public void SendData(string input, bool SendAsFirstScanner)
        {
            // When SendAsFirstScanner is false the second device's input type is used.
            int inputType1 = Device1.InputType;
            if (!SendAsFirstScanner)
                inputType1 = Device2.InputType;
            // Copies the string's UTF-16 code units as raw bytes, two per char in memory order; on
            // little-endian hardware "12" becomes 31 00 32 00, four bytes.
            byte[] array = new byte[input.Length * 2];
            Buffer.BlockCopy(input.ToCharArray(), 0, array, 0, array.Length);
            // Routed through the shared monitors with a fixed LUID of "0", passing this instance's
            // own handler list.
            _Monitors.FireCardScanned("0", array, inputType1, _FireInputTypes);
        }

        protected virtual void Start(ContentControl Parent, string Data1, string Data2, int InputType1, int InputType2)
        {
            _Monitors.Start(Parent, Data1, Data2, InputType1, InputType2);
        }

        public bool StartDevice(ContentControl Parent)
        {
            // Starts only when some enabled device has data; a disabled device contributes an
            // empty string, which its Data already returns.
            if ((_Device1.Enabled && !string.IsNullOrEmpty(_Device1.Data)) || (_Device2.Enabled && !string.IsNullOrEmpty(_Device2.Data)))
            {
                this.Start(Parent, _Device1.Enabled ? _Device1.Data : string.Empty, _Device2.Enabled ? _Device2.Data : string.Empty, _Device1.InputType, _Device2.InputType);
            }
            // Returns the configured flag, not whether Start ran: with Enable1 true and Data1
            // empty, nothing starts yet this returns true.
            return this.IsConfigured;
        }

        public void StopDevice()
        {
            _Monitors.Stop();
        }

        public void Dispose()
        {
            // Acts on the static list, so other instances with the same T lose it too.
            _Monitors.Stop();
            _Monitors.Dispose();
        }

        public void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData)
        {
            _Monitors.ClearRedactedUsersDeviceData(deletedMappingData);
        }

        /// <summary>
        /// Each of these reads builds a new T through its parameterless constructor, so values
        /// reflect a default T and no manager state is kept between reads.
        /// </summary>
        public DeviceScannerType thisType { get { return new T().thisType; } }
        public DeviceScannerInputCategory deviceInputCategory { get { return new T().deviceInputCategory; } }
        public bool ShowInConfigratorList { get { return new T().ShowInConfigratorList; } }
        public List<IGenericCardConfigurationOption> ConfigOptions { get { return new T().ConfigOptions; } }
        public bool HasDataOption { get { return new T().HasDataOption; } }
        public bool NumericOnly { get { return new T().NumericOnly; } }
        public bool CanSetInputType { get { return new T().CanSetInputType; } }
        public CardConfigurationImportance Importance { get { return new T().Importance; } }
        public string Name { get { return new T().Name; } }
        public bool IsConfigured { get { return _IsConfigured; } set { this._IsConfigured = value; } }
        public int AutoDetectTimeout { get { return new T().AutoDetectTimeout; } }
        public bool HasAdminApp { get { return new T().HasAdminApp; } }
        public string AdminAppPath { get { return new T().AdminAppPath; } }

        public bool LaunchAdminApp()
        {
            bool retVal = false;
            retVal = new T().LaunchAdminApp();
            return retVal;
        }
    }
}
