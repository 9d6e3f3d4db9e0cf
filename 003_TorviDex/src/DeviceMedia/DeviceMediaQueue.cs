/*
 * Funnels scanner input from device threads onto one WPF Dispatcher and routes it into per-type
 * barcode queues. Callers on any thread use the Dispatcher_ methods, which synchronously Invoke
 * the work on the dispatcher thread; typed scans are only accepted when the internal queue list
 * reports a handler for that queue type. After enqueuing, ProcessBarcodeQueue drains all queue
 * types in one pass, bracketed by a pre-check that can veto the pass and a post-check told whether
 * check-in or check-out sync should follow. The CheckBarcodeObjDelegate events are stored per type
 * inside the queue list, while the other events live in this class's private fields.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Threading;
using FenraFen.Peripherals.Enums;


namespace TorviDex.DeviceMedia {
    public class DeviceMediaQueue {
        public delegate Task<SyncProcesses> CheckBarcodeDelegate(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceScannerType);
        public delegate Task<SyncProcesses> CheckBarcodeObjDelegate(DeviceMediaQueueObject obj);
        public delegate void PostProcessQueueCheckDelegate(bool syncCheckin, bool syncCheckout);
        public delegate bool PreProcessQueueCheckDelegate(bool BarcodeAdded = false);
        public delegate Guid? CheckUnmatchedInputDelegate(DeviceScannerType scannerType);

        /// <summary>
        /// Produced by ConvertInputType from the Toggle/EntranceOnly flag pair and passed into the
        /// queue list along with each queued barcode.
        /// </summary>
        public enum DispatcherInputType {
            Toggle,
            EntranceOnly,
            ExitOnly
        }

        /// <summary>
        /// These callbacks return values, so when several subscribers are attached every one is
        /// invoked but only the last one's result is used.
        /// </summary>
        private event CheckBarcodeDelegate _CheckRawBarcodeEvent = null;
        private event PreProcessQueueCheckDelegate _PreProcessQueueCheck = null;
        private event PostProcessQueueCheckDelegate _PostProcessQueueCheck = null;
        private event CheckUnmatchedInputDelegate _GetUnmatchedUserEvent = null;
        private event CheckUnmatchedInputDelegate _GetUnmatchedItemEvent = null;
        private event Action<Bitmap, object> _OnScannerCameraFrame = null;
        /// <summary>
        /// Thread affinity for all queue work; every Dispatcher_ method marshals through it with a
        /// blocking Invoke.
        /// </summary>
        private Dispatcher _Dispatcher = null;
        private bool _processingScan = false;
        /// <summary>
        /// Holds the per-type barcode queues and the CheckBarcodeObjDelegate handlers subscribed
        /// for each type.
        /// </summary>
        private DeviceMediaInternalQueueList _Queues = new DeviceMediaInternalQueueList();
        public DeviceMediaQueue(Dispatcher Disp) { _Dispatcher = Disp; }

        /// <summary>
        /// The typed entry points differ only in the queue type passed; each returns false without
        /// queuing when HasEventHandler reports nothing for that type.
        /// </summary>
        public bool Dispatcher_PermitScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.PermitBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_AccessScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.AccessBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_JobScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.JobBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_UserScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.UserBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_PassScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.PassBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_IssuableItemIssueScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.IssuableItemIssueBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_BarcodeScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.Barcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_IssuableItemScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.IssuableItemBarcode, Barcode, Toggle, EntranceOnly); }
        public bool Dispatcher_VisitUserScanned(string Barcode, bool Toggle, bool EntranceOnly) { return Dispatcher_Scanned(DeviceMediaInternalQueueTypes.VisitUserBarcode, Barcode, Toggle, EntranceOnly); }

        /// <summary>
        /// Toggle wins over EntranceOnly: (true, false) and (true, true) both give Toggle, (false,
        /// true) gives EntranceOnly, (false, false) gives ExitOnly.
        /// </summary>
        private DispatcherInputType ConvertInputType(bool toggle, bool entranceOnly) {
            DispatcherInputType result = DispatcherInputType.Toggle;
            if (!toggle) result = entranceOnly ? DispatcherInputType.EntranceOnly : DispatcherInputType.ExitOnly;
            return result;
        }

        /// <summary>
        /// Invoke returns once CheckRawBarcode has yielded or finished, and RawBarcodeQueue drops
        /// its SyncProcesses result, so nothing reaches this caller.
        /// </summary>
        public void Dispatcher_RawBarcodeScanned(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceScannerType) {
            _Dispatcher.Invoke(new Action<byte[], GenericDeviceScannerInputType, DeviceScannerType>(RawBarcodeQueue), DispatcherPriority.Normal, new object[] { dataArray, InputType, DeviceScannerType });
        }
        /// <summary>
        /// Delivers camera frames to OnScannerCameraFrame subscribers on the dispatcher thread,
        /// blocking the calling thread until they return.
        /// </summary>
        public void Dispatcher_ScannerCameraFrameQueue(Bitmap newFrame, object scanResult) {
            _Dispatcher.Invoke(new Action<Bitmap, object>(ScannerCameraFrameQueue), DispatcherPriority.Normal, new object[] { newFrame, scanResult });
        }

        /// <summary>
        /// HasEventHandler maps the prefix character to a queue type through the ref argument, and
        /// Data is queued under that type only when it has a handler; true means the enqueue and
        /// processing call ran.
        /// </summary>
        public bool Dispatcher_ScannedInput(char Prefix, string Data, bool Toggle, bool EntranceOnly) {
            bool result = false;
            DeviceMediaInternalQueueTypes qType = DeviceMediaInternalQueueTypes.Unknown;
            if (HasEventHandler(Prefix, ref qType)) {
                DispatcherInputType dit = ConvertInputType(Toggle, EntranceOnly);
                Action<DeviceMediaInternalQueueTypes, string, DispatcherInputType> action = (qt, bc, it) => EnqueueAndProcessBarcode(qt, bc, it);
                _Dispatcher.Invoke(action, DispatcherPriority.Normal, new object[] { qType, Data, dit });
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Because Invoke is synchronous, by the time true is returned EnqueueAndProcessBarcode has
        /// run and ProcessBarcodeQueue has at least started.
        /// </summary>
        internal bool Dispatcher_Scanned(DeviceMediaInternalQueueTypes queueType, string Barcode, bool Toggle, bool EntranceOnly) {
            bool result = false;
            if (HasEventHandler(queueType)) {
                DispatcherInputType dit = ConvertInputType(Toggle, EntranceOnly);
                Action<DeviceMediaInternalQueueTypes, string, DispatcherInputType> action = (qt, bc, it) => EnqueueAndProcessBarcode(qt, bc, it);
                _Dispatcher.Invoke(action, DispatcherPriority.Normal, new object[] { queueType, Barcode, dit });
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Guid.Empty is the fallback: Invoke returns the handler's Guid? boxed, a null Guid? boxes
        /// to null, so a null from the handler comes back here as Guid.Empty rather than null.
        /// </summary>
        public Guid? Dispatcher_GetUnmatchedUserCheck(DeviceScannerType deviceType) {
            Guid? result = Guid.Empty;
            Func<DeviceScannerType, Guid?> action = (dt) => GetUnmatchedUserCheck(dt);
            var guid = _Dispatcher.Invoke(action, DispatcherPriority.Normal, new object[] { deviceType });
            if (guid != null) result = guid as Guid?;
            return result;
        }
        /// <summary>
        /// Same marshalling and null-to-Guid.Empty mapping as the user variant, applied to the
        /// unmatched-item handler.
        /// </summary>
        public Guid? Dispatcher_GetUnmatchedItemCheck(DeviceScannerType deviceType) {
            Guid? result = Guid.Empty;
            Func<DeviceScannerType, Guid?> action = (dt) => GetUnmatchedItemCheck(dt);
            var guid = _Dispatcher.Invoke(action, DispatcherPriority.Normal, new object[] { deviceType });
            if (guid != null) result = guid as Guid?;
            return result;
        }

        private void RawBarcodeQueue(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceScannerType) { CheckRawBarcode(dataArray, InputType, DeviceScannerType); }
        private void ScannerCameraFrameQueue(Bitmap newFrame, object scanResult) { SendScannerCameraFrame(newFrame, scanResult); }
        /// <summary>
        /// An empty passId skips the enqueue but still triggers a pass with BarcodeAdded false,
        /// draining whatever is already queued; process is never changed from true, so a pass is
        /// always requested.
        /// </summary>
        private void EnqueueAndProcessBarcode(DeviceMediaInternalQueueTypes queueType, string passId, DispatcherInputType inputType) {
            bool process = true;
            if (passId != string.Empty) _Queues.Enqueue(queueType, passId, inputType);
            if (process) ProcessBarcodeQueue(passId != string.Empty, true);
        }

        /// <summary>
        /// Being async void, it cannot be awaited and returns to its caller at the first await;
        /// ProcessingScan and the pre-check both gate a pass, and the pre-check receives
        /// BarcodeAdded unchanged.
        /// </summary>
        public async void ProcessBarcodeQueue(bool BarcodeAdded = false, bool SyncAfterProcess = true) {
            if (!ProcessingScan) {
                if (PreProcessQueueCheck(BarcodeAdded)) {
                    bool syncCheckin = false;
                    bool syncCheckout = false;
                    // Item1 and Item2 report whether check-in and check-out sync is wanted after
                    // draining all queue types.
                    var result = await _Queues.ProcessAllBarcodeQueueTypes();
                    // SyncAfterProcess false forces both flags false, yet the post-check still
                    // runs for this pass.
                    if (!SyncAfterProcess) {
                        syncCheckin = false;
                        syncCheckout = false;
                    } else {
                        syncCheckin = result.Item1;
                        syncCheckout = result.Item2;
                    }
                    PostProcessQueueCheck(syncCheckin, syncCheckout);
                }
            }
        }
        /// <summary>
        /// Queues under the generic Barcode type on the calling thread, without the dispatcher
        /// marshalling or HasEventHandler test used by the Dispatcher_ methods.
        /// </summary>
        public void EnqueueBarcode(string passId, DispatcherInputType inputType = DispatcherInputType.Toggle) { EnqueueAndProcessBarcode(DeviceMediaInternalQueueTypes.Barcode, passId, inputType); }

        /// <summary>
        /// Mutates input even when returning false: it is trimmed and loses one leading dot, so "
        /// .ABC " becomes "ABC"; if a newly built default list then recognises a prefix, the first
        /// character is also removed and true is returned.
        /// </summary>
        public static bool ParseDataForQueueTypePrefix(ref string input) {
            bool result = false;
            var DefaultQueueList = new DeviceMediaInternalQueueList();
            input = input.Trim();
            if (input != "" && input.StartsWith(".")) {
                input = input.Substring(1);
            }
            if (DefaultQueueList.ContainsPrefix(input)) {
                input = input.Substring(1);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Reads the prefix from a newly built default list rather than this instance's queues,
        /// returning an empty string when that list has no entry for queueType.
        /// </summary>
        public static string GetQueueTypePrefix(DeviceMediaInternalQueueTypes queueType) {
            string result = "";
            var defList = new DeviceMediaInternalQueueList();
            var qt = defList[queueType];
            if (qt != null) result = qt.Prefix;
            return result;
        }

        private void SendScannerCameraFrame(Bitmap newFrame, object scanResult) {
            if (this._OnScannerCameraFrame != null) this._OnScannerCameraFrame(newFrame, scanResult);
        }

        /// <summary>
        /// Yields SyncProcesses.None when no raw handler is attached; with several subscribers only
        /// the last returned task is awaited.
        /// </summary>
        private async Task<SyncProcesses> CheckRawBarcode(byte[] dataArray, GenericDeviceScannerInputType InputType, DeviceScannerType DeviceScannerType) {
            SyncProcesses sp = SyncProcesses.None;
            if (_CheckRawBarcodeEvent != null)
                sp = await _CheckRawBarcodeEvent(dataArray, InputType, DeviceScannerType);

            return sp;
        }
        /// <summary>
        /// With no subscriber the queue is always processed; with several, every one runs but only
        /// the last one's answer decides.
        /// </summary>
        private bool PreProcessQueueCheck(bool BarcodeAdded = false) {
            bool result = true;
            if (this._PreProcessQueueCheck != null) result = this._PreProcessQueueCheck(BarcodeAdded);
            return result;
        }
        private void PostProcessQueueCheck(bool syncCheckin, bool syncCheckout) {
            if (this._PostProcessQueueCheck != null) this._PostProcessQueueCheck(syncCheckin, syncCheckout);
        }
        /// <summary>
        /// Called directly, a null from the handler is returned as null; Guid.Empty comes back when
        /// nothing is subscribed.
        /// </summary>
        public Guid? GetUnmatchedUserCheck(DeviceScannerType scannerType) {
            Guid? result = Guid.Empty;
            if (_GetUnmatchedUserEvent != null) result = _GetUnmatchedUserEvent(scannerType);
            return result;
        }
        public Guid? GetUnmatchedItemCheck(DeviceScannerType scannerType) {
            Guid? result = Guid.Empty;
            if (_GetUnmatchedItemEvent != null) result = _GetUnmatchedItemEvent(scannerType);
            return result;
        }

        private bool HasEventHandler(DeviceMediaInternalQueueTypes queueType) { return _Queues.HasEventHandler(queueType); }
        /// <summary>
        /// Writes the resolved queue type into queueType, which Dispatcher_ScannedInput then queues
        /// the data under.
        /// </summary>
        private bool HasEventHandler(char Prefix, ref DeviceMediaInternalQueueTypes queueType) { return _Queues.HasEventHandler(Prefix, ref queueType); }

        public bool BarcodeInQueue { get { return _Queues.BarcodeInQueue; } }
        /// <summary>
        /// Set by callers; while true, ProcessBarcodeQueue skips its pass entirely, including both
        /// the pre-check and the post-check.
        /// </summary>
        public bool ProcessingScan { 
            get { return _processingScan; }
            set { _processingScan = value; }
        }
        public event Action<Bitmap, object> OnScannerCameraFrame { add { _OnScannerCameraFrame += value; } remove { _OnScannerCameraFrame -= value; } }
        public event CheckBarcodeDelegate CheckRawBarcodeEvent { add { this._CheckRawBarcodeEvent += value; } remove { this._CheckRawBarcodeEvent -= value; } }
        /// <summary>
        /// These subscriptions go into the same _Queues that HasEventHandler asks, so they are what
        /// the Dispatcher_ entry points consult before accepting a scan.
        /// </summary>
        public event CheckBarcodeObjDelegate CheckBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.Barcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.Barcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckPassBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.PassBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.PassBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckVisitUserBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.VisitUserBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.VisitUserBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckUserBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.UserBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.UserBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckIssuableItemBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.IssuableItemBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.IssuableItemBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckIssuableItemIssueBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.IssuableItemIssueBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.IssuableItemIssueBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckJobBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.JobBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.JobBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckAccessBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.AccessBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.AccessBarcode, value, false); } }
        public event CheckBarcodeObjDelegate CheckPermitBarcodeEvent { add { _Queues.EventHandler(DeviceMediaInternalQueueTypes.PermitBarcode, value, true); } remove { _Queues.EventHandler(DeviceMediaInternalQueueTypes.PermitBarcode, value, false); } }
        /// <summary>
        /// The pre-check can veto a pass; the post-check runs only after a pass the pre-check
        /// allowed.
        /// </summary>
        public event PreProcessQueueCheckDelegate PreProcessQueueCheckEvent { add { this._PreProcessQueueCheck += value; } remove { this._PreProcessQueueCheck -= value; } }
        public event PostProcessQueueCheckDelegate PostProcessQueueCheckEvent { add { this._PostProcessQueueCheck += value; } remove { this._PostProcessQueueCheck -= value; } }
        public event CheckUnmatchedInputDelegate CheckUnmatchedUserEvent { add { this._GetUnmatchedUserEvent += value; } remove { this._GetUnmatchedUserEvent -= value; } }
        public event CheckUnmatchedInputDelegate CheckUnmatchedItemEvent { add { this._GetUnmatchedItemEvent += value; } remove { this._GetUnmatchedItemEvent -= value; } }
    }
}
