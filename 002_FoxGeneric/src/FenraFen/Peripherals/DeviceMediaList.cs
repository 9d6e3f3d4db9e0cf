/*
 * Keeps a collection of scanner devices and passes lifecycle calls on to them. Devices are added
 * once each. StartAll, StopAll, SendData and the two delegate-wiring methods then act only on
 * devices whose IsConfigured is true. In online database mode, each start is followed by loading
 * the device-media mappings for that device's type through DeviceMediaAdmin and handing their byte
 * data back to the same device. DeviceNames, ConfigList and AutoDetectTimeout share one filter on
 * ShowInConfigratorList and one sort by type name. ResetConfig raises the auto-detect timeout
 * event from a background thread after the longest configured timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FenraFen.Peripherals.Interfaces;
using System.Drawing;
using Fox.ORM.Classes;
using FoxGeneric.Classes;
using System.Windows.Controls;
using FenraFen.Peripherals.Barcode;
using Fox.ORM;

namespace FenraFen.Peripherals
{
    internal class DeviceMediaList : IDeviceMediaList, IEnumerable<IGenericDeviceScanner>, System.Collections.IEnumerable, IDisposable
    {
        #region Events

        /// <summary>
        /// Passes subscriptions through to the private event so callers can attach and detach
        /// handlers; only ResetConfig raises it.
        /// </summary>
        public event Action OnAutoDetectTimeoutCallback
        {
            add
            {
                _OnAutoDetectTimeoutCallback += value;
            }
            remove
            {
                _OnAutoDetectTimeoutCallback -= value;
            }
        }

        #endregion Events

        #region Private Member Vars

        /// <summary>
        /// Every loop visits devices in the order they were added here.
        /// </summary>
        private List<IGenericDeviceScanner> _DeviceList = new List<IGenericDeviceScanner>();
        /// <summary>
        /// Given to each DeviceMediaAdmin that ClearRedactedUsers creates.
        /// </summary>
        private string _connStr = "";

        private event Action _OnAutoDetectTimeoutCallback = null;

        #endregion Private Member Vars

        public DeviceMediaList(string connStr)
        {
            _connStr = connStr;
        }

        public void OnCameraFrame(Bitmap newFrame)
        {
        }

        internal bool AddDevice(IGenericDeviceScanner newDevice)
        {
            bool success = false;

            // Contains uses the device's equality, so adding the same instance twice keeps a
            // single entry.
            if (!_DeviceList.Contains(newDevice))
            {
                _DeviceList.Add(newDevice);
            }

            return success;
        }

        internal void StartAll(ContentControl Parent)
        {
            foreach (IGenericDeviceScanner nextDevice in _DeviceList)
            {
                if (nextDevice.IsConfigured)
                {
                    nextDevice.StartDevice(Parent);
                    // Runs right after each device starts, so a device only receives mapping data
                    // once it has been started with the parent control.
                    this.ClearRedactedUsers(nextDevice);
                }
            }
        }

        private void ClearRedactedUsers(IGenericDeviceScanner nextDevice)
        {
            // A new admin object is built for each device, using the connection string given to
            // the constructor.
            DeviceMediaAdmin thisDeviceMediaAdmin = new DeviceMediaAdmin(_connStr);

            // In any other database mode nothing is fetched and the device gets no call.
            if (SessionVariables.UsingDatabaseMode == DatabaseMode.Online)
            {
               
                // Mappings are chosen by the string form of the device's thisType, and only their
                // MappingData byte arrays are kept.
                List<byte[]> MappingList =  thisDeviceMediaAdmin.DeleteDeviceMediaMappingsByType(nextDevice.thisType.ToString()).Select(x => x.MappingData).ToList();
                // An empty result skips the device call.
                if (MappingList != null && MappingList.Count > 0)
                {
                    nextDevice.ClearRedactedUsersDeviceData(MappingList);
                }
            }
        }

        internal void StopAll()
        {
            foreach (IGenericDeviceScanner nextDevice in _DeviceList)
            {
                if (nextDevice.IsConfigured)
                {
                    nextDevice.StopDevice();
                }
            }
        }

        /// <summary>
        /// SendAsFirstScanner is passed unchanged to each configured device; devices that are not
        /// configured never see the input.
        /// </summary>
        internal void SendData(string input, bool SendAsFirstScanner)
        {
            foreach (IGenericDeviceScanner nextDevice in _DeviceList)
            {
                if (nextDevice.IsConfigured)
                {
                    nextDevice.SendData(input, SendAsFirstScanner);
                }
            }
        }

        /// <summary>
        /// Add chooses subscribe or unsubscribe, and every configured device gets the same handler
        /// set, so a call with true followed by one with false and the same delegates undoes the
        /// wiring.
        /// </summary>
        internal void AddAllDeviceDelegates(bool Add,
                                            BarcodeScannedFlagEventHandler PassBarcodeScannedDelegate,
                                            BarcodeScannedFlagEventHandler VisitUserBarcodeScannedDelegate,
                                            BarcodeScannedFlagEventHandler UserBarcodeScannedDelegate,
                                            BarcodeScannedFlagEventHandler IssuableItemBarcodeScannedDelegate,
                                            BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScannedDelegate,
                                            BarcodeScannedFlagEventHandler BarcodeScannedDelegate,
                                            BarcodeScannedEventHandler RawBarcodeScannedDelegate,
                                            Action<Bitmap, object> ScannerCameraFrameDelegate,
                                            FireInputTypesHandler FireInputTypesDelegate)
        {
            foreach (IGenericDeviceScanner nextDevice in _DeviceList)
            {
                if (nextDevice.IsConfigured)
                {
                    nextDevice.AddDeviceDelegates(Add,
                                                  PassBarcodeScannedDelegate,
                                                  VisitUserBarcodeScannedDelegate,
                                                  UserBarcodeScannedDelegate,
                                                  IssuableItemBarcodeScannedDelegate,
                                                  IssuableItemIssueBarcodeScannedDelegate,
                                                  BarcodeScannedDelegate,
                                                  RawBarcodeScannedDelegate,
                                                  ScannerCameraFrameDelegate,
                                                  FireInputTypesDelegate);
                }
            }
        }

        /// <summary>
        /// A narrower form of the method above that attaches or detaches only the FireInputTypes
        /// handler on each configured device.
        /// </summary>
        internal void AddAllDeviceDelegate(
                                            bool Add, 
                                            FireInputTypesHandler FireInputTypesDelegate)
        {
            foreach (IGenericDeviceScanner nextDevice in _DeviceList)
            {
                if (nextDevice.IsConfigured)
                {
                    if (Add)
                        nextDevice.FireInputTypes += FireInputTypesDelegate;
                    else
                        nextDevice.FireInputTypes -= FireInputTypesDelegate;
                }
            }
        }

        internal void ResetConfig()
        {
            foreach (IGenericCardConfiguration nextConfig in ConfigList)
            {
                List<IGenericCardConfigurationOption> options = nextConfig.ConfigOptions;
            }

            // The wait runs on its own thread so the caller is not blocked, and the callback
            // therefore runs on that thread rather than the caller's.
            Thread AutoDetectTimeoutThread = new Thread(() =>
            {
                // With an empty ConfigList the wait is zero and AutoDetectTimeout is never read,
                // which avoids Max over an empty sequence. With timeouts of 5 and 10 the thread
                // sleeps 10000 ms.
                Thread.Sleep(ConfigList.Count > 0 ? AutoDetectTimeout : 0);
                // The null-conditional call skips raising when no handler is attached.
                _OnAutoDetectTimeoutCallback?.Invoke();
            });
            AutoDetectTimeoutThread.Start();
        }

        #region Properties

        public List<string> DeviceNames
        {
            get
            {
                List<string> result = new List<string>();

                // Uses the same filter and sort key as ConfigList, so name i matches configuration
                // i.
                result = _DeviceList.Where(d => d.ShowInConfigratorList).Select(d => d.thisType.ToString()).OrderBy(x => x).ToList();

                return result;
            }
        }

        public List<IGenericCardConfiguration> ConfigList
        {
            get
            {
                List<IGenericCardConfiguration> result = new List<IGenericCardConfiguration>();

                // Cast needs every shown device to implement IGenericCardConfiguration; otherwise
                // ToList throws InvalidCastException.
                result = _DeviceList.Where(d => d.ShowInConfigratorList).OrderBy(x => x.thisType.ToString()).Cast<IGenericCardConfiguration>().ToList();

                return result;
            }
        }

        public int AutoDetectTimeout
        {
            get
            {
                // Per-device timeouts are multiplied by 1000 to give milliseconds, so values 3 and
                // 7 give 7000. With no shown devices, Max throws InvalidOperationException.
                int result = ConfigList.Select(c => c.AutoDetectTimeout).Max() * 1000; 

                return result;
            }
        }

        #endregion

        #region Admin Methods

        /// <summary>
        /// Validate input data is one of the different Guid formats.
        /// </summary>
        /// <param name="input">input value.</param>
        /// <param name="result">Output value result, if valid.</param>
        /// <returns>Boolean indicating whether the string is a valid Guid or not.</returns>
        public bool IsDataValidGuid(string input, out Guid result)
        {
            bool isValid = false;
            Guid mifareGuid = Guid.Empty;

            // The queue-type prefixed form is tried first, and plain Guid.TryParse only runs when
            // that fails. When both fail, TryParse leaves the output at Guid.Empty.
            if (DeviceMediaManager.ParseDataForQueueTypePrefix(input, ref mifareGuid))
            {
                isValid = true;
            }
            else if (Guid.TryParse(input, out mifareGuid))
            {
                isValid = true;
            }

            result = mifareGuid;
            return isValid;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Each device is disposed through a cast, so every listed device must implement
        /// IDisposable or the cast throws.
        /// </summary>
        public void Dispose()
        {
            if (_DeviceList != null)
            {
                foreach (var device in _DeviceList)
                {
                    ((IDisposable)device).Dispose();
                }
            }
        }

        #endregion

        #region IEnumerable<IGenericDeviceScanner> Members

        /// <summary>
        /// Returns the live list's enumerator, so adding a device during enumeration makes it
        /// throw.
        /// </summary>
        public IEnumerator<IGenericDeviceScanner> GetEnumerator()
        {
            return _DeviceList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _DeviceList.GetEnumerator();
        }

        #endregion
    }
}
