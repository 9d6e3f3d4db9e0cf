/*
 * Routes input from several kinds of scanner and card reader into typed dispatch handlers on a
 * DeviceMediaQueue. A static constructor builds one device list shared by the whole process from
 * stored settings, migrating legacy settings first, and creates two configuration view models from
 * it; static methods start, stop and reset those shared devices. Each instance owns its own queue
 * bound to a Dispatcher, attaches that queue's handlers and FireInputTypes to every shared device,
 * and detaches them in Dispose. Raw bytes arriving in FireInputTypes are first matched against
 * stored media mappings, or used to create a mapping for a pending unmatched user or item. They
 * are then tried as prefixed scans and finally handed to the raw handler. Most remaining members
 * forward events and calls to the instance's queue.
 */
using Fox.ORM;
using Fox.ORM.Classes;
using TorviDex.DeviceMedia;
using FenraFen;
using FenraFen.Peripherals;
using FenraFen.Peripherals.Barcode;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.TELBENORCard;
using FenraFen.Peripherals.Interfaces;
using FenraFen.Peripherals.PCProxCard;
using FenraFen.Peripherals.USBBarcode;
using FoxGeneric.Classes.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using static TorviDex.DeviceMedia.DeviceMediaQueue;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// Manager for the different external barcode scanners
    /// that are supported.
    /// </summary>
    public class DeviceMediaManager : IDisposable
    {
        /// <summary>
        /// Per-instance queue that receives all dispatched scans; created in the constructor, and
        /// every instance member that touches it relies on that having happened.
        /// </summary>
        private DeviceMediaQueue _Queue = null;
        /// <summary>
        /// Store that links raw media bytes to users or issuable items. The constructor sets it to
        /// null when the feature check fails, and that null turns off both mapping lookup and new
        /// associations in LookupDeviceLinkData.
        /// </summary>
        private DeviceMediaAdmin _MediaMapping = new DeviceMediaAdmin(SessionVariables.ActiveConnectionString);
        /// <summary>
        /// Prepended to linked user and item GUIDs in LookupDeviceLinkData so those IDs are
        /// dispatched through DispatcherScannedInput as prefixed scans.
        /// </summary>
        private string _UserPrefix = DeviceMediaQueue.GetQueueTypePrefix(DeviceMediaInternalQueueTypes.USER);
        private string _IssuableItemPrefix = DeviceMediaQueue.GetQueueTypePrefix(DeviceMediaInternalQueueTypes.ISSUABLE_ITEM);

        /// <summary>
        /// Shared by every instance and built once in the static constructor; the static members
        /// guard against null before using it, except ConfiguratorDeviceList.
        /// </summary>
        private static DeviceMediaList _DeviceList = null;
        private static DeviceMediaConfigViewModel _DeviceVM1 = null;
        private static DeviceMediaConfigViewModel _DeviceVM2 = null;
        /// <summary>
        /// Starts true and changes only through StartDevices with a non-null argument or the
        /// EditDeviceSettings setter.
        /// </summary>
        private static bool _EditDeviceSettings = true;

        static DeviceMediaManager()
        {
            // Order matters: the list must exist before devices are added, and CreateSettingsList
            // may clear legacy SettingsManager values as a side effect of migrating them.
            _DeviceList = new DeviceMediaList(SessionVariables.ActiveConnectionString);
            DeviceMediaManagerSettings mediaSettings = CreateSettingsList();
            // Each device takes its own pair of settings from the indexer (Item1, Item2) plus the
            // per-slot input types; the card, RS232 and proximity devices also take the per-slot
            // media data.
            _DeviceList.AddDevice(new TelbeNorCardDevice(
                mediaSettings[DeviceScannerType.TELBENOR_CARD].Item1,
                mediaSettings[DeviceScannerType.TELBENOR_CARD].Item2,
                mediaSettings.ScannerMediaData1,
                mediaSettings.ScannerMediaData2,
                mediaSettings.ScannerInputType1,
                mediaSettings.ScannerInputType2));
            _DeviceList.AddDevice(new USBBarcodeScannerDevice(
                mediaSettings[DeviceScannerType.USB].Item1,
                mediaSettings[DeviceScannerType.USB].Item2,
                mediaSettings.ScannerInputType1,
                mediaSettings.ScannerInputType2));
            _DeviceList.AddDevice(new PaxtonKeyboardWedge(
                mediaSettings[DeviceScannerType.PAXTON_KEYBOARD_WEDGE].Item1,
                mediaSettings[DeviceScannerType.PAXTON_KEYBOARD_WEDGE].Item2,
                mediaSettings.ScannerInputType1,
                mediaSettings.ScannerInputType2));
            _DeviceList.AddDevice(new RS232BarcodeScannerDevice(
                mediaSettings[DeviceScannerType.BARCODE_SCANNER].Item1,
                mediaSettings[DeviceScannerType.BARCODE_SCANNER].Item2,
                mediaSettings.ScannerMediaData1,
                mediaSettings.ScannerMediaData2,
                mediaSettings.ScannerInputType1,
                mediaSettings.ScannerInputType2));
            _DeviceList.AddDevice(new PCProxCardDevice(
                mediaSettings[DeviceScannerType.PCPROX].Item1,
                mediaSettings[DeviceScannerType.PCPROX].Item2,
                mediaSettings.ScannerMediaData1,
                mediaSettings.ScannerMediaData2,
                mediaSettings.ScannerInputType1,
                mediaSettings.ScannerInputType2));

            // Runs after every device is added so both view models see the complete config list.
            mediaSettings.CreateViewModels(_DeviceList.ConfigList, out _DeviceVM1, out _DeviceVM2);
        }

        /// <summary>
        /// Clears the shared device configuration and then reloads both view models from the reset
        /// list; does nothing if the list or its config list is null.
        /// </summary>
        public static void ResetConfig()
        {
            if (_DeviceList != null && _DeviceList.ConfigList != null)
            {
                _DeviceList.ResetConfig();
                if (_DeviceVM1 != null)
                {
                    _DeviceVM1.ResetConfig(_DeviceList.ConfigList);
                }
                if (_DeviceVM2 != null)
                {
                    _DeviceVM2.ResetConfig(_DeviceList.ConfigList);
                }
            }
        }

        /// <summary>
        /// The Dispatcher passed here is given to the queue, and handlers are attached immediately,
        /// so the instance starts receiving device input as soon as it is constructed.
        /// </summary>
        public DeviceMediaManager(Dispatcher Disp)
        {
            if (this._Queue == null) this._Queue = new DeviceMediaQueue(Disp);

            //Add barcode delegates to the different devices
            AddScannerDeviceDelegates(true);

            //If not using Account mode, disable association management
            if (!FoxGeneric.Classes.SessionVariables.IsDatabaseFeature("1.2.49", true)
                && FoxGeneric.Classes.SessionVariables.UsingDatabaseMode != DatabaseMode.ENTRANTE)
            {
                // Without a mapping store, LookupDeviceLinkData returns no linked IDs,
                // CheckForGUIId is never reached and no association is stored, so every scan is
                // handled as plain decoded data.
                this._MediaMapping = null;
            }
        }

        /// <summary>
        /// Remove the device delegates.
        /// </summary>
        public void Dispose()
        {
            // Passes false so the same set of handlers the constructor attached to the shared
            // devices is detached again.
            AddScannerDeviceDelegates(false);
        }

        /// <summary>
        /// Migrates up to three legacy setting groups into the new settings object. When a
        /// conversion reports true, the matching legacy SettingsManager values are cleared so the
        /// migration does not repeat on the next start.
        /// </summary>
        private static DeviceMediaManagerSettings CreateSettingsList()
        {
            DeviceMediaManagerSettings MediaSettings = new DeviceMediaManagerSettings();

            //Convert settings from legacy ones
            if (MediaSettings.ConvertLegacySettings(
                            DeviceScannerType.BARCODE_SCANNER,
                            SettingsManager.UseRS232,
                            SettingsManager.UseRS2322,
                            SettingsManager.RS232Ports,
                            SettingsManager.RS232Ports2))
            {
                SettingsManager.UseRS232 = false;
                SettingsManager.UseRS2322 = false;
                SettingsManager.RS232Ports = "";
                SettingsManager.RS232Ports2 = "";
            }
            // The camera conversion clears BarcodeCamera and BarcodeCamera2, so the keyboard wedge
            // conversion below receives empty strings for those values whenever this branch runs.
            if (MediaSettings.ConvertLegacySettings(
                            DeviceScannerType.BARCODE_CAMERA,
                            String.IsNullOrEmpty(SettingsManager.BarcodeCamera) == false,
                            String.IsNullOrEmpty(SettingsManager.BarcodeCamera2) == false,
                            SettingsManager.BarcodeCamera,
                            SettingsManager.BarcodeCamera2))
            {
                SettingsManager.BarcodeCamera = "";
                SettingsManager.BarcodeCamera2 = "";
            }
            // Note that the second enable flag is fixed to false, so only the first wedge slot can
            // be migrated from the legacy USB scanner flag.
            if (MediaSettings.ConvertLegacySettings(
                            DeviceScannerType.PAXTON_KEYBOARD_WEDGE,
                            SettingsManager.UseUSBScanner,
                            false,
                            SettingsManager.BarcodeCamera,
                            SettingsManager.BarcodeCamera2))
            {
                SettingsManager.UseUSBScanner = false;
                SettingsManager.BarcodeCamera = "";
                SettingsManager.BarcodeCamera2 = "";
            }

            return MediaSettings;
        }

        /// <summary>
        /// A null allowEditPermission leaves the current edit permission unchanged; a value
        /// overwrites it before the devices start.
        /// </summary>
        public static void StartDevices(ContentControl Parent, bool? allowEditPermission = null)
        {
            if (allowEditPermission.HasValue)
            {
                _EditDeviceSettings = allowEditPermission.Value;
            }
            if (_DeviceList != null)
            {
                _DeviceList.StartAll(Parent);
            }
        }
        public static void StopDevices()
        {
            if (_DeviceList != null)
            {
                _DeviceList.StopAll();
            }
        }

        /// <summary>
        /// Convert a binary data array to a string.
        /// </summary>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        private static string ConvertDataBytesToString(byte[] dataArray)
        {
            // Bytes are read as UTF-16 characters, two bytes per character, in machine byte order.
            // An odd trailing byte is dropped: 6 bytes give 3 characters, 5 bytes give 2. Null or
            // empty input gives an empty string.
            string szData = "";
            if (dataArray != null && dataArray.Length > 0)
            {
                char[] charData = new char[dataArray.Length / 2];
                Buffer.BlockCopy(dataArray, 0, charData, 0, charData.Length * 2);
                szData = new string(charData);
            }
            return szData;
        }


#region Static Methods for Promixity Cards

        /// <summary>
        /// Check to see if this data represents a prefix value.
        /// </summary>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        public static bool ParseDataForQueueTypePrefix(byte[] dataArray)
        {
            // Decodes the bytes and discards the parsed GUID, so only the yes or no answer reaches
            // the caller.
            string szData = ConvertDataBytesToString(dataArray);
            Guid result = Guid.Empty;
            return ParseDataForQueueTypePrefix(szData, ref result);
        }

        public static bool ParseDataForQueueTypePrefix(string szData, ref Guid result)
        {
            // szData goes to the queue method by ref, so that method can change the string before
            // the GUID parse. The result is true only when that method accepts it and what remains
            // parses as a GUID; a failed parse leaves result as Guid.Empty.
            bool bRet = false;
            if (DeviceMediaQueue.ParseDataForQueueTypePrefix(ref szData))
            {
                //This is the correct prefixed guid value
                if (Guid.TryParse(szData, out result))
                {
                    bRet = true;
                }
            }
            return bRet;
        }
#endregion Static Methods for Promixity Cards

        /// <summary>
        /// Send data to the first or second keyboard scanner.
        /// </summary>
        /// <param name="input"></param>
        public void SendData(string input, bool SendAsFirstScanner)
        {
            // Forwards to the shared device list, so the data goes to the shared devices and not
            // just to this instance.
            if (_DeviceList != null)
            {
                _DeviceList.SendData(input, SendAsFirstScanner);
            }
        }

        /// <summary>
        /// The Input Type is the barcode peripheral as defined by
        /// the type of data we want returned from the reader.  Legacy was
        /// referred to as BarcodeRecordType.
        /// </summary>
        internal bool FireInputTypes(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceType)
        {
            // Entry point for raw device data. It returns false on null or empty input, and true
            // when a new association was just stored. Otherwise it returns whether a prefixed
            // dispatch or the raw handler accepted the data.
            bool bRet = false;

            if (dataArray == null || dataArray.Length == 0) return bRet;

            bool Continue = true;
            List<string> barcodeList = ConvertDataArray(dataArray, DeviceType, ref Continue);

            // Continue is false only when CheckForGUIId stored a new mapping; the scan that
            // created the link is then consumed and nothing is dispatched.
            if (!Continue)
            {
                return true;    //We need to handle the flow control
            }

            bool toggle = true;
            bool entranceOnly = false;
            // PASS_IN gives toggle false and entranceOnly true; PASS_OUT gives toggle false and
            // entranceOnly false; PASS_TOGGLE and any other value keep toggle true and
            // entranceOnly false.
            switch (InputType)
            {
                case GenericDeviceScannerInputType.BARCODE_DEVICE_INPUT_TYPE_PASS_IN:
                    toggle = false;
                    entranceOnly = true;
                    break;
                case GenericDeviceScannerInputType.BARCODE_DEVICE_INPUT_TYPE_PASS_OUT:
                    toggle = false;
                    entranceOnly = false;
                    break;
                default:
                case GenericDeviceScannerInputType.BARCODE_DEVICE_INPUT_TYPE_PASS_TOGGLE:
                    break;
            }

            string firstBarcode = "";
            // Candidates are tried in list order, user before item for linked media, and the loop
            // stops at the first one the queue accepts. firstBarcode holds the first candidate,
            // with its prefix removed only if that candidate was accepted.
            foreach (string szBarcode in barcodeList)
            {
                string szBarcode1 = szBarcode;
                bRet = DispatcherScannedInput(ref szBarcode1, toggle, entranceOnly);
                if (firstBarcode == "") firstBarcode = szBarcode1;

                if (bRet)
                {
                    break;
                }
            }

            //Still not processed, call raw scan data handler
            if (!bRet)
            {
                // Gets the original bytes, not the decoded strings, together with the input and
                // device type.
                bRet = DispatcherRawBarcodeScanned(dataArray, InputType, DeviceType);
                if (!bRet && firstBarcode != "")
                {
                    //Queue the original (non prefixed) ID for further processing.
                    DispatcherBarcodeScanned(firstBarcode, toggle, entranceOnly);
                }
            }
            return bRet;
        }

        private bool DispatcherScannedInput(ref string barcode, bool toggle, bool entranceOnly)
        {
            bool bRet = false;
            // The trimmed copy is used for the length check and for choosing the prefix character,
            // so the input needs at least two non-space characters to be dispatched at all.
            string szBarcode = barcode.Trim();
            if (szBarcode.Length > 1)
            {
                string output = barcode;

                char platformChar = szBarcode[0];
                // A leading hex digit is kept as data because it may be part of an unprefixed ID.
                // For example, "Z123" dispatches with 'Z' and "123", while "A123" dispatches with
                // 'A' and the unchanged "A123". Either way the first character is passed as the
                // selector.
                if (Uri.IsHexDigit(platformChar) == false)
                {
                    //Not a hex digit, so the first character is a prefix
                    output = barcode.Remove(0, 1);
                }

                bRet = this._Queue.Dispatcher_ScannedInput(platformChar, output, toggle, entranceOnly);
                // The ref string is updated only on acceptance, so a rejected candidate keeps its
                // original text.
                if (bRet) barcode = output;
            }

            return bRet;
        }

        private List<string> ConvertDataArray(byte[] dataArray, DeviceScannerType DeviceType, ref bool Continue)
        {
            List<string> barcodeList = new List<string>();
            if (dataArray == null || dataArray.Length == 0) return barcodeList;

            // Linked IDs take priority; the decoded text is used only when no link produced a
            // candidate.
            barcodeList = LookupDeviceLinkData(dataArray, DeviceType, ref Continue);

            string szData = ConvertDataBytesToString(dataArray);
            // When a new association was just stored, the list is also empty and gets the decoded
            // text here, but FireInputTypes returns before using it.
            if (barcodeList.Count == 0)
            {
                //Otherwise handle as a single barcode
                barcodeList.Add(szData);
            }
            return barcodeList;
        }

        /// <summary>
        /// Returns zero, one or two prefixed GUID strings for media already linked in the mapping
        /// store. When the media is not linked, it may instead create a link and clear Continue. It
        /// always returns an empty list when the mapping store is null.
        /// </summary>
        private List<string> LookupDeviceLinkData(byte[] dataArray, DeviceScannerType deviceType, ref bool Continue, bool AddPrefix = true)
        {
            List<string> barcodeList = new List<string>();

            if (dataArray == null || dataArray.Length == 0) return barcodeList;

            //Check for a link to an issuable item and/or user first
            if (this._MediaMapping != null)
            {
                Guid? UserId = null;
                Guid? ItemId = null;
                // Matches on the device type's integer value together with the raw bytes; either
                // ID may come back null even when a match is reported.
                bool bLinked = this._MediaMapping.MatchDeviceMediaInput(
                                                (int)deviceType, 
                                                dataArray, 
                                                ref UserId, 
                                                ref ItemId);
                if( bLinked)
                {
                    if (UserId != null)
                    {
                        barcodeList.Add(this._UserPrefix + UserId.ToString().Trim());
                    }
                    if (ItemId != null)
                    {
                        barcodeList.Add(this._IssuableItemPrefix + ItemId.ToString().Trim());
                    }
                }
                else
                {
                    // Only unlinked media can start a new association, and only if a user or item
                    // scan is waiting for one.
                    bool CheckedForAssociation = CheckForGUIId(deviceType, dataArray);
                    if (CheckedForAssociation)
                    {
                        Continue = false;
                    }
                }
            }

            return barcodeList;
        }

        /// <summary>
        /// Check to see if a recently scanned GUID is available for association updates.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        private bool CheckForGUIId(DeviceScannerType deviceType, byte[] dataArray)
        {
            bool bDoneSomething = false;

            //Check if the barcode is prefixed with UserScanCheck from our prefixes
            if (ParseDataForQueueTypePrefix(dataArray))
            {
                //Someone has already scanned this card previously, this is the second time
                return bDoneSomething;
            }

            // Both pending IDs are read for this device type, so a single scan can link a user and
            // an item at the same time.
            Guid? userId = this._Queue.Dispatcher_GetUnmatchedUserCheck(deviceType);
            Guid? itemId = this._Queue.Dispatcher_GetUnmatchedItemCheck(deviceType);
            if ((userId != null && userId != Guid.Empty) || (itemId != null && itemId != Guid.Empty))
            {

                // The using block disposes the database context after the lookups and the save,
                // whether or not a mapping is written.
                BriroTo db = new BriroTo(FoxGeneric.Classes.SessionVariables.ActiveConnectionString);
                using (db)
                {
                    // The mapping holds the raw bytes and device type, the same values that
                    // MatchDeviceMediaInput later compares on.
                    Fox.ORM.Classes.DeviceMediaMapping mapping = new Fox.ORM.Classes.DeviceMediaMapping();
                    mapping.MappingData = dataArray;
                    mapping.DeviceType = deviceType;
                    mapping.CreatedDate = DateTime.Now;
                    if (userId != null && userId != Guid.Empty)
                    {
                        Fox.ORM.User user = Lookup.GetUserByID(db, userId.Value);
                        if (user != null)
                        {
                            mapping.UserId = userId.Value;
                            // The description is built from the user's full name; if an item is
                            // also found, CreateDescription is called again with the item
                            // description.
                            mapping.CreateDescription(user.FullName);
                            bDoneSomething = true;
                        }
                    }
                    if (itemId != null && itemId != Guid.Empty)
                    {
                        IssuableItem item = Lookup.GetIssueableItemById(db, itemId.Value);
                        if (item != null)
                        {
                            mapping.IssuableItemId = itemId.Value;
                            mapping.CreateDescription(item.Description);
                            bDoneSomething = true;
                        }
                    }
                    // A pending ID whose record is not found in the database is ignored; if
                    // neither record is found, nothing is saved and false is returned.
                    if (bDoneSomething)
                    {
                        this._MediaMapping.UpdateDeviceMediaMapping(ref mapping);
                    }
                }
            }

            return bDoneSomething;
        }

        /// <summary>
        /// Add a delegate in order to handle input events from the various
        /// supported barcode readers.
        /// </summary>
        /// <param name="Add"></param>
        private void AddScannerDeviceDelegates(bool Add)
        {
            if (_DeviceList != null)
            {
                _DeviceList.AddAllDeviceDelegates(
                    Add,
                    this._Queue.Dispatcher_PassScanned,
                    this._Queue.Dispatcher_VisitUserScanned,
                    this._Queue.Dispatcher_UserScanned,
                    this._Queue.Dispatcher_IssuableItemScanned,
                    this._Queue.Dispatcher_IssuableItemIssueScanned,
                    this._Queue.Dispatcher_BarcodeScanned,
                    this._Queue.Dispatcher_RawBarcodeScanned,
                    this._Queue.Dispatcher_ScannerCameraFrameQueue,
                    this.FireInputTypes);
            }
        }

        /// <summary>
        /// Attaches or detaches only FireInputTypes, leaving the typed queue handlers untouched.
        /// </summary>
        private void AddScannerDeviceDelegate(bool Add)
        {
            if (_DeviceList != null)
            {
                _DeviceList.AddAllDeviceDelegate(Add, FireInputTypes);
            }
        }

        public void ProcessBarcodeQueue(bool BarcodeAdded = false, bool SyncAfterProcess = true)
        {
            this._Queue.ProcessBarcodeQueue(BarcodeAdded, SyncAfterProcess);
        }
        public void EnqueueBarcode(string passId)
        {
            this._Queue.EnqueueBarcode(passId);
        }
        /// <summary>
        /// Static because the auto-detect timeout belongs to the shared device list; subscribing or
        /// unsubscribing before the list exists has no effect.
        /// </summary>
        public static event Action OnAutoDetectTimeoutCallback
        {
            add
            {
                if (_DeviceList != null)
                {
                    _DeviceList.OnAutoDetectTimeoutCallback += value;
                }
            }
            remove
            {
                if (_DeviceList != null)
                {
                    _DeviceList.OnAutoDetectTimeoutCallback -= value;
                }
            }
        }
        /// <summary>
        /// This and the following events forward subscriptions to this instance's queue, so
        /// handlers only see scans that pass through that queue.
        /// </summary>
        public event PreProcessQueueCheckDelegate PreProcessQueueCheckEvent
        {
            add
            {
                this._Queue.PreProcessQueueCheckEvent += value;
            }
            remove
            {
                this._Queue.PreProcessQueueCheckEvent -= value;
            }
        }
        public event PostProcessQueueCheckDelegate PostProcessQueueCheckEvent
        {
            add
            {
                this._Queue.PostProcessQueueCheckEvent += value;
            }
            remove
            {
                this._Queue.PostProcessQueueCheckEvent -= value;
            }
        }
        public event CheckBarcodeDelegate CheckRawBarcodeEvent
        {
            add
            {
                this._Queue.CheckRawBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckRawBarcodeEvent -= value;
            }
        }
        public event Action<Bitmap, object> ScannerCameraFrameEvent
        {
            add
            {
                this._Queue.OnScannerCameraFrame += value;
            }
            remove
            {
                this._Queue.OnScannerCameraFrame -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckBarcodeEvent
        {
            add
            {
                this._Queue.CheckBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckBarcodeEvent -= value;
            }
        }
        /// <summary>
        /// These Dispatcher methods let callers push a barcode straight into a specific queue
        /// handler, bypassing byte decoding and mapping lookup.
        /// </summary>
        public bool DispatcherUserScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_UserScanned(Barcode, Toggle, EntranceOnly);
        }
        public event CheckBarcodeObjDelegate CheckPassBarcodeEvent
        {
            add
            {
                this._Queue.CheckPassBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckPassBarcodeEvent -= value;
            }
        }
        public bool DispatcherPassScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_PassScanned(Barcode, Toggle, EntranceOnly);
        }
        public event CheckBarcodeObjDelegate CheckVisitUserBarcodeEvent
        {
            add
            {
                this._Queue.CheckVisitUserBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckVisitUserBarcodeEvent -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckUserBarcodeEvent
        {
            add
            {
                this._Queue.CheckUserBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckUserBarcodeEvent -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckIssuableItemBarcodeEvent
        {
            add
            {
                this._Queue.CheckIssuableItemBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckIssuableItemBarcodeEvent -= value;
            }
        }
        public bool DispatcherIssuableItemIssueScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_IssuableItemIssueScanned(Barcode, Toggle, EntranceOnly);
        }
        public event CheckBarcodeObjDelegate CheckIssuableItemIssueBarcodeEvent
        {
            add
            {
                this._Queue.CheckIssuableItemIssueBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckIssuableItemIssueBarcodeEvent -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckJobBarcodeEvent
        {
            add
            {
                this._Queue.CheckJobBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckJobBarcodeEvent -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckAccessBarcodeEvent
        {
            add
            {
                this._Queue.CheckAccessBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckAccessBarcodeEvent -= value;
            }
        }
        public event CheckBarcodeObjDelegate CheckPermitBarcodeEvent
        {
            add
            {
                this._Queue.CheckPermitBarcodeEvent += value;
            }
            remove
            {
                this._Queue.CheckPermitBarcodeEvent -= value;
            }
        }

        /// <summary>
        /// This event will be fired when barcode is scanned that wasn't
        /// matched during the pass scan.
        /// </summary>
        public event CheckUnmatchedInputDelegate CheckUnmatchedUserEvent
        {
            add
            {
                this._Queue.CheckUnmatchedUserEvent += value;
            }
            remove
            {
                this._Queue.CheckUnmatchedUserEvent -= value;
            }
        }
        public event CheckUnmatchedInputDelegate CheckUnmatchedItemEvent
        {
            add
            {
                this._Queue.CheckUnmatchedItemEvent += value;
            }
            remove
            {
                this._Queue.CheckUnmatchedItemEvent -= value;
            }
        }

        public bool DispatcherJobScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_JobScanned(Barcode, Toggle, EntranceOnly);
        }
        public bool DispatcherPermitScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_PermitScanned(Barcode, Toggle, EntranceOnly);
        }
        public bool DispatcherAccessScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_AccessScanned(Barcode, Toggle, EntranceOnly);
        }
        public bool DispatcherIssuableItemScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_IssuableItemScanned(Barcode, Toggle, EntranceOnly);
        }
        public bool DispatcherVisitUserScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_VisitUserScanned(Barcode, Toggle, EntranceOnly);
        }
        public bool DispatcherBarcodeScanned(string Barcode, bool Toggle, bool EntranceOnly)
        {
            return this._Queue.Dispatcher_BarcodeScanned(Barcode, Toggle, EntranceOnly);
        }
        /// <summary>
        /// Always reports true, whatever the queue does with the data, so FireInputTypes treats any
        /// data that reaches this point as handled.
        /// </summary>
        public bool DispatcherRawBarcodeScanned(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceScannerType)
        {
            this._Queue.Dispatcher_RawBarcodeScanned(dataArray, InputType, DeviceScannerType);
            return true;
        }

        public bool BarcodeInQueue
        {
            get
            {
                return this._Queue.BarcodeInQueue;
            }
        }
        /// <summary>
        /// Reads and writes the queue's flag directly; this manager keeps no copy of its own.
        /// </summary>
        public bool ProcessingScan
        {
            get
            {
                return this._Queue.ProcessingScan;
            }
            set
            {
                this._Queue.ProcessingScan = value;
            }
        }
        public static bool EditDeviceSettings
        {
            get
            {
                return _EditDeviceSettings;
            }
            set
            {
                _EditDeviceSettings = value;
            }
        }
        /// <summary>
        /// Counts the shared devices whose IsConfigured is true; false when the list is null or
        /// nothing is configured. Cast throws if any list element is not an IGenericDeviceScanner.
        /// </summary>
        public static bool AnyActive
        {
            get
            {
                int count = 0;
                if (_DeviceList != null)
                {
                    count = _DeviceList.Cast<IGenericDeviceScanner>().Where(d => d.IsConfigured).Count();
                }
                if (count > 0) return true;
                return false;
            }
        }
        /// <summary>
        /// Reads device names from the shared list and, unlike the other static members, does not
        /// check it for null.
        /// </summary>
        public static List<string> ConfiguratorDeviceList
        {
            get
            {
                return _DeviceList.DeviceNames;
            }
        }
        /// <summary>
        /// View model for the first scanner slot, created by the static constructor and refreshed
        /// by ResetConfig; DeviceVM2 serves the second slot.
        /// </summary>
        public static DeviceMediaConfigViewModel DeviceVM1
        {
            get
            {
                return _DeviceVM1;
            }
        }
        public static DeviceMediaConfigViewModel DeviceVM2
        {
            get
            {
                return _DeviceVM2;
            }
        }
    }
}
