/*
 * Adapts up to two RS232 barcode scanners to the IGenericDeviceScanner and
 * IGenericCardConfiguration interfaces, keeping each scanner's enabled flag, port name and input
 * type in an ActiveDeviceData. StartDevice and StopDevice delegate to the static BarcodeManager.
 * Handler registration, including the FireInputTypes event, is forwarded to BarcodeManager's
 * static events, so every instance shares the same ports and subscribers. ConfigOptions offers the
 * machine's COM port names as configuration choices and caches them in a static
 * GenericDetectTimeOut that all instances share.
 */
using FoxMessage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.IO.Ports;
using System.Linq;
using FenraFen.Peripherals.Interfaces;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.DeviceMedia;

namespace FenraFen.Peripherals.Barcode
{
	public class RS232BarcodeScannerDevice : IGenericDeviceScanner, IGenericCardConfiguration, IDisposable
	{
		/// <summary>
		/// A call with no arguments binds here and not to the overload below, because C# prefers
		/// the candidate that needs no default values. It then chains to that overload, so both
		/// devices start out disabled.
		/// </summary>
		public RS232BarcodeScannerDevice() : this(false, false)
        {

        }

        /// <summary>
        /// IsConfigured depends only on the enable flags: Enable1 true with an empty Data1 still
        /// counts as configured, even though StartDevice will then open nothing.
        /// </summary>
        public RS232BarcodeScannerDevice(bool Enable1 = false, bool Enable2 = false, string Data1 = "", string Data2 = "", int ScannerInputType1 = 1, int ScannerInputType2 = 1)
        {
            _Device1 = new ActiveDeviceData(Enable1, Data1, ScannerInputType1);
            _Device2 = new ActiveDeviceData(Enable2, Data2, ScannerInputType2);

            IsConfigured = (Enable1 || Enable2);
        }

        #region IGenericDeviceScanner

        /// <summary>
        /// Set only in the constructor; Device1 and Device2 return these same objects.
        /// </summary>
        ActiveDeviceData _Device1 = null;
        ActiveDeviceData _Device2 = null;

        public ActiveDeviceData Device1
        {
            get
            {
                return _Device1;
            }
        }

        public ActiveDeviceData Device2
        {
            get
            {
                return _Device2;
            }
        }

        /// <summary>
        /// Opens ports only when at least one enabled device has a port name. Example: Device1
        /// enabled on COM3 and Device2 disabled on COM4 gives BarcodeManager.Start(Parent, type1,
        /// type2, "COM3", null), so only COM3 opens, with type1. The result is IsConfigured and not
        /// whether a port opened, because opening happens later on each monitor's thread.
        /// </summary>
        public bool StartDevice(ContentControl Parent)
        {
            if ((_Device1.Enabled && !string.IsNullOrEmpty(_Device1.Data)) ||
                (_Device2.Enabled && !string.IsNullOrEmpty(_Device2.Data)))
            {
                // A disabled device passes a null port name. BarcodeManager.Start
                // skips only null or blank names.
                Start(Parent, _Device1.Enabled ? _Device1.Data : null, _Device2.Enabled ? _Device2.Data : null, _Device1.InputType, _Device2.InputType);
            }

            return IsConfigured;
        }

        /// <summary>
        /// BarcodeManager's port list is static, so this disposes the monitors started by any
        /// instance.
        /// </summary>
        public void StopDevice()
        {
            Stop();
        }

        /// <summary>
        /// Sends text through the same cleaning and events as a hardware scan, with a null port and
        /// the chosen device's input type; unlike port scans, the subscribers run on the calling
        /// thread.
        /// </summary>
        public void SendData(string input, bool SendAsFirstScanner)
        {
            int inputType = Device1.InputType;

            if (!SendAsFirstScanner)
                inputType = Device2.InputType;

            BarcodeManager.FireBarcodeScanned(null, input, inputType);
        }

        /// <summary>
        /// Subscribes the nine handlers to BarcodeManager's static events when Add is true and
        /// unsubscribes them when it is false. Those events keep at most one entry per method, so
        /// calling again with Add true adds nothing.
        /// </summary>
        public void AddDeviceDelegates(bool Add, 
                                    BarcodeScannedFlagEventHandler PassBarcodeScannedDelegate,
                                    BarcodeScannedFlagEventHandler VisitUserBarcodeScannedDelegate,
                                    BarcodeScannedFlagEventHandler UserBarcodeScannedDelegate,
                                    BarcodeScannedFlagEventHandler IssuableItemBarcodeScannedDelegate,
                                    BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScannedDelegate,
                                    BarcodeScannedFlagEventHandler BarcodeScannedDelegate,
                                    BarcodeScannedEventHandler RawBarcodeScannedDelegate,
                                    Action<Bitmap, object> ScannerCameraFrameDelegate,
                                    FireInputTypesHandler FireInputTypesDelegate
                                    )
        {
            if (Add)
            {
                BarcodeManager.PassBarcodeScanned += new BarcodeScannedFlagEventHandler(PassBarcodeScannedDelegate);
                BarcodeManager.VisitUserBarcodeScanned += new BarcodeScannedFlagEventHandler(VisitUserBarcodeScannedDelegate);
                BarcodeManager.UserBarcodeScanned += new BarcodeScannedFlagEventHandler(UserBarcodeScannedDelegate);
                BarcodeManager.IssuableItemBarcodeScanned += new BarcodeScannedFlagEventHandler(IssuableItemBarcodeScannedDelegate);
                BarcodeManager.IssuableItemIssueBarcodeScanned += new BarcodeScannedFlagEventHandler(IssuableItemIssueBarcodeScannedDelegate);
                BarcodeManager.BarcodeScanned += new BarcodeScannedFlagEventHandler(BarcodeScannedDelegate);
                BarcodeManager.RawBarcodeScanned += new BarcodeScannedEventHandler(RawBarcodeScannedDelegate);
                BarcodeManager.ScannerCameraFrame += ScannerCameraFrameDelegate;
                BarcodeManager.FireInputTypesEvent += new FireInputTypesHandler(FireInputTypesDelegate);
            }
            else
            {
                BarcodeManager.PassBarcodeScanned -= new BarcodeScannedFlagEventHandler(PassBarcodeScannedDelegate);
                BarcodeManager.VisitUserBarcodeScanned -= new BarcodeScannedFlagEventHandler(VisitUserBarcodeScannedDelegate);
                BarcodeManager.UserBarcodeScanned -= new BarcodeScannedFlagEventHandler(UserBarcodeScannedDelegate);
                BarcodeManager.IssuableItemBarcodeScanned -= new BarcodeScannedFlagEventHandler(IssuableItemBarcodeScannedDelegate);
                BarcodeManager.IssuableItemIssueBarcodeScanned -= new BarcodeScannedFlagEventHandler(IssuableItemIssueBarcodeScannedDelegate);
                BarcodeManager.BarcodeScanned -= new BarcodeScannedFlagEventHandler(BarcodeScannedDelegate);
                BarcodeManager.RawBarcodeScanned -= new BarcodeScannedEventHandler(RawBarcodeScannedDelegate);
                BarcodeManager.ScannerCameraFrame -= ScannerCameraFrameDelegate;
                BarcodeManager.FireInputTypesEvent -= new FireInputTypesHandler(FireInputTypesDelegate);
            }
        }

        public void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData)
        {
            // not applicable to this device type as doesn't have data stored
        }
        #endregion IGenericDeviceScanner

        /// <summary>
        /// Reports failure, which agrees with HasAdminApp returning false.
        /// </summary>
        public bool LaunchAdminApp()
        {
            bool success = false;

            return success;
        }

        #region IGenericCardConfiguration

        public bool HasAdminApp { get { return false; } }
        public string AdminAppPath { get { return ""; } }
        private bool _IsConfigured = false;

        /// <summary>
        /// Static, so the cached port list and AutoDetectTimeout are shared by every instance of
        /// this class.
        /// </summary>
        static GenericDetectTimeOut _LastTimeoutCheck = new GenericDetectTimeOut(10);

        public int AutoDetectTimeout 
        { 
            get 
            { 
                return _LastTimeoutCheck.AutoDetectTimeout; 
            } 
        }

        public bool IsConfigured
        {
            get
            {
                return _IsConfigured;
            }

            set
            {
                _IsConfigured = value;
            }
        }

        public DeviceScannerType thisType
        {
            get
            {
                return DeviceScannerType.RS232Barcode;
            }
        }

        public DeviceScannerInputCategory deviceInputCategory
        {
            get
            {
                return DeviceScannerInputCategory.Barcode;
            }
        }

        /// <summary>
        /// Lists ports afresh only when the shared GenericDetectTimeOut allows a check, and
        /// otherwise returns the list it stored last. Each option uses the port name as both its
        /// display name and its data, and StartDevice later passes that data on as the port.
        /// </summary>
        public List<IGenericCardConfigurationOption> ConfigOptions
        {
            get
            {
                List<IGenericCardConfigurationOption> options = new List<IGenericCardConfigurationOption>();

                if (_LastTimeoutCheck.AllowCheck)
                {
                    List<String> comOptions = GetComPortList();

                    foreach (String port in comOptions)
                    {
                        options.Add(new GenericCardConfigurationOption()
                                        {
                                            Name = port,
                                            Data = port
                                        }
                                );
                    }

                    _LastTimeoutCheck.LastData = options;
                }
                else
                {
                    options = _LastTimeoutCheck.LastData;
                }

                return options;
            }
        }

        public bool HasDataOption { get { return true; } }
        public bool CanSetInputType { get { return true; } }
        public bool NumericOnly { get { return false; } }
        public CardConfigurationImportance Importance { get { return CardConfigurationImportance.High; } }
        /// <summary>
        /// Forwards to BarcodeManager, so the subscription is global and deduplicated by method
        /// instead of tied to this instance.
        /// </summary>
        public event FireInputTypesHandler FireInputTypes
        {
            add
            {
                BarcodeManager.FireInputTypesEvent += value;
            }
            remove
            {
                BarcodeManager.FireInputTypesEvent -= value;
            }
        }

        public bool ShowInConfigratorList { get { return true; } }
        public string Name { get { return "RS232 Barcode Scanner"; } }

        /// <summary>
        /// Reorders the arguments for BarcodeManager.Start, which takes the input types first and
        /// the port names last as a params array.
        /// </summary>
        private void Start(ContentControl Parent, string RS232Port1, string RS232Port2, int InputType1, int InputType2)
        {
            BarcodeManager.Start(Parent, InputType1, InputType2, RS232Port1, RS232Port2);
        }

        private void Stop()
        {
            BarcodeManager.Stop();
        }

        /// <summary>
        /// Drops null, empty and repeated names, then sorts with the default string comparer, so
        /// COM10 comes before COM2.
        /// </summary>
        private List<string> GetComPortList()
        {
            List<string> comPorts = new List<string>();

            string[] thisComList = SerialPort.GetPortNames();
            
            if (thisComList != null && thisComList.Length > 0)
            {
                foreach (string com in thisComList)
                {
                    if (!string.IsNullOrEmpty(com))
                    {
                        if (!comPorts.Contains(com))
                            comPorts.Add(com);
                    }
                }
            }

            comPorts.Sort();

            return comPorts;
        }

        #endregion IGenericCardConfiguration

        #region IDisposable Support

        /// <summary>
        /// The ports belong to BarcodeManager and StopDevice releases them, so this instance holds
        /// nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
