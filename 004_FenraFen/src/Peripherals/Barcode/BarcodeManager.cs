/*
 * Routes barcode strings, from serial scanners or injected through FireBarcodeScanned, to static
 * subscriber events. Start builds up to two PortMonitor instances and hooks each one's scan event
 * to FireBarcodeScanned. That method picks an input type, encodes the text as bytes and raises the
 * issuable-item, raw and input-type events in a fixed order. Every public event has custom add and
 * remove accessors that compare handlers by method only, so one method is subscribed at most once
 * per event and removal drops all entries for that method. All state is static and shared by every
 * caller, and Stop disposes the monitors Start created.
 */
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;
using MessagingToolkit.QRCode.Codec;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Controls;


namespace FenraFen.Peripherals.Barcode
{
    /// <summary>
    /// Holds no instance state; the port list and the backing event fields below live for the whole
    /// process and are shared by every caller.
    /// </summary>
    static class BarcodeManager
    {
        #region Singleton events
        /// <summary>
        /// Backing delegates for the public events. The accessors below change them through
        /// AmendSingletonDelegate or GetMatchingDelegates instead of a plain +=, and that is what
        /// keeps duplicate methods out.
        /// </summary>
        static event BarcodeScannedFlagEventHandler _BarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _IssuableItemBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _VisitUserBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _IssuableItemIssueBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _PassBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _UserBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _JobBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _PermitBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _VisitBarcodeScanned = null;
        static event BarcodeScannedFlagEventHandler _AccessBarcodeScanned = null;
        static event BarcodeScannedEventHandler _RawBarcodeScanned = null;
        static event Action<Bitmap, object> _ScannerCameraFrame = null;
        static event FireInputTypesHandler _FireInputTypes = null;
        #endregion

        #region Adding delegates
        /// <summary>
        /// Adding a handler whose method is already subscribed does nothing, even when it is bound
        /// to a different object, because the matching ignores the delegate's target.
        /// </summary>
        public static event BarcodeScannedFlagEventHandler BarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _BarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _BarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler IssuableItemBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _IssuableItemBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _IssuableItemBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler VisitUserBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _VisitUserBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _VisitUserBarcodeScanned, value, false);
            }
        }
        public static event BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _IssuableItemIssueBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _IssuableItemIssueBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler PassBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _PassBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _PassBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler UserBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _UserBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _UserBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler JobBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _JobBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _JobBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler PermitBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _PermitBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _PermitBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler VisitBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _VisitBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _VisitBarcodeScanned, value, false);
            }
        }

        public static event BarcodeScannedFlagEventHandler AccessBarcodeScanned
        {
            add
            {
                AmendSingletonDelegate(ref _AccessBarcodeScanned, value, true);
            }
            remove
            {
                AmendSingletonDelegate(ref _AccessBarcodeScanned, value, false);
            }
        }

        /// <summary>
        /// Same deduplication as AmendSingletonDelegate, written inline because that helper only
        /// accepts BarcodeScannedFlagEventHandler.
        /// </summary>
        public static event BarcodeScannedEventHandler RawBarcodeScanned
        {
            add
            {
                if (BarcodeManager.GetMatchingDelegates<BarcodeScannedEventHandler>(_RawBarcodeScanned, value).Count < 1)
                    _RawBarcodeScanned += value;
            }
            remove
            {
                // Removes every entry whose method matches, so a method reached through several
                // delegates is removed from all of them.
                foreach (BarcodeScannedEventHandler h in BarcodeManager.GetMatchingDelegates<BarcodeScannedEventHandler>(_RawBarcodeScanned, value))
                    _RawBarcodeScanned -= h;
            }
        }

        public static event Action<Bitmap, object> ScannerCameraFrame
        {
            add
            {
                if (BarcodeManager.GetMatchingDelegates<Action<Bitmap, object>>(_ScannerCameraFrame, value).Count < 1)
                    _ScannerCameraFrame += value;
            }
            remove
            {
                foreach (Action<Bitmap, object> h in BarcodeManager.GetMatchingDelegates<Action<Bitmap, object>>(_ScannerCameraFrame, value))
                    _ScannerCameraFrame -= h;
            }
        }

        public static event FireInputTypesHandler FireInputTypesEvent
        {
            add
            {
                if (BarcodeManager.GetMatchingDelegates<FireInputTypesHandler>(_FireInputTypes, value).Count < 1)
                    _FireInputTypes += value;
            }
            remove
            {
                foreach (FireInputTypesHandler h in BarcodeManager.GetMatchingDelegates<FireInputTypesHandler>(_FireInputTypes, value))
                    _FireInputTypes -= h;
            }
        }
        #endregion

        #region Hardware

        /// <summary>
        /// Filled by Start and disposed by Stop; Start clears it first, and each monitor's Port
        /// property is the key for the duplicate check.
        /// </summary>
        static List<PortMonitor> PortMonitors = new List<PortMonitor>();

        /// <summary>
        /// Only the first two names are read, and a name's position picks its input type, not how
        /// many monitors were made before it. Example: Start(p, 3, 5, null, "com2") skips the null
        /// and opens COM2 with input type 5; Start(p, 3, 5, " com1", "COM1") opens COM1 once with
        /// input type 3 and skips the duplicate.
        /// </summary>
        public static void Start(ContentControl Parent, int InputType1, int InputType2, params string[] PortNames)
        {
            PortMonitors.Clear();
            int totalToAdd = PortNames.Count();

            if (totalToAdd > 2)
                totalToAdd = 2;

            for (int count = 0; count < totalToAdd; count++)
            {
                string Port = PortNames[count];

                if (Port != null)
                {
                    // Trimming and upper-casing makes the comparison with PortMonitor.Port, which
                    // also upper-cases, ignore case and surrounding spaces.
                    Port = Port.Trim().ToUpper();

                    if (Port != "")
                    {
                        bool IsPresent = PortMonitors.Where(m => m.Port == Port).Any();

                        if (!IsPresent)
                        {
                            int inputType = 0;

                            switch (count)
                            {
                                case 0:
                                    inputType = InputType1;
                                    break;
                                case 1:
                                    inputType = InputType2;
                                    break;
                            }

                            PortMonitor Monitor = new PortMonitor(Parent, Port, inputType);
                            // PortMonitor raises this inside Task.Run, so for hardware scans
                            // FireBarcodeScanned and every subscriber run on a thread-pool thread.
                            Monitor.BarcodeScanned += new PortScannedEventHandler((ExSerialPort SerialPort, string BarcodeString, int InputType) =>
                                {
                                    FireBarcodeScanned(SerialPort, BarcodeString, InputType);
                                }
                            );

                            PortMonitors.Add(Monitor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also called with a null port by RS232BarcodeScannerDevice.SendData, which runs the same
        /// path on the caller's thread. Example: ".ABC" followed by a carriage return reaches raw
        /// subscribers as the 10 bytes of the untouched string and reaches input-type subscribers
        /// as the 6 bytes of "ABC".
        /// </summary>
        public static void FireBarcodeScanned(ExSerialPort Port, string Barcode, int InputFlag)
        {
            GenericDeviceScannerInputType inputType = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);
            byte[] barcodeBytes = null;

            // This first encoding is of the unmodified text, and it is what raw subscribers
            // receive.
            barcodeBytes = ConvertBarcodeString(Barcode);

            if (_IssuableItemBarcodeScanned != null)
            {
                // A file-path barcode with an issuable-item subscriber is handed over as text and
                // the method returns, so raw and input-type subscribers never see it.
                if (GenericDeviceScannerInputTypeHelper.CheckForFilePathBarcode(Barcode))
                {
                    _IssuableItemBarcodeScanned(Barcode, true, false);
                    return;
                }
            }

            // Raw subscribers get the text before the leading dot and the carriage returns are
            // removed.
            if (_RawBarcodeScanned != null)
            {
                _RawBarcodeScanned(barcodeBytes, inputType, DeviceScannerType.RS232Barcode);
            }

            // The length check leaves a lone "." as it is instead of turning it into an empty
            // string.
            if (Barcode.Length > 1 && Barcode[0] == '.')
            {
                Barcode = Barcode.Substring(1);
            }

            // sometimes there's a CR at the end of the barcode - we don't want this
            if (Barcode.Contains('\r'))
            {
                Barcode = Barcode.Replace("\r", "");
            }

            string prefix = Barcode.Replace(".", "");

            // Encoded again after cleaning, so input-type subscribers get bytes that match the
            // cleaned text.
            barcodeBytes = ConvertBarcodeString(Barcode);

            if (_FireInputTypes != null)
            {
                _FireInputTypes(barcodeBytes, inputType, DeviceScannerType.RS232Barcode);
            }
        }

        /// <summary>
        /// Copies the raw UTF-16 code units with no text encoder, two bytes per char in the
        /// machine's byte order. On a little-endian machine "AB" becomes 41 00 42 00, and an empty
        /// string gives an empty array.
        /// </summary>
        private static byte[] ConvertBarcodeString(string barcode)
        {
            byte[] result = new byte[barcode.Length * 2];
            Buffer.BlockCopy(barcode.ToCharArray(), 0, result, 0, result.Length);

            return result;
        }

        /// <summary>
        /// Iterates over a snapshot. The list keeps the disposed monitors until the next Start
        /// clears it, and PortMonitor.Dispose ignores repeat calls.
        /// </summary>
        public static void Stop()
        {
            foreach (PortMonitor Monitor in PortMonitors.ToArray())
            {
                Monitor.Dispose();
            }
        }

        public static void Kill()
        {
        }
        #endregion

        #region Utilities  

        /// <summary>
        /// Takes the backing field by ref so that += and -= replace the field itself, because
        /// delegates are immutable. A null handler is ignored for both add and remove.
        /// </summary>
        private static void AmendSingletonDelegate(ref BarcodeScannedFlagEventHandler thisDelegate, BarcodeScannedFlagEventHandler newHandler, bool Add)
        {
            if (newHandler == null)
                return;

            List<BarcodeScannedFlagEventHandler> matchingDelegates = BarcodeManager.GetMatchingDelegates<BarcodeScannedFlagEventHandler>(thisDelegate, newHandler);

            if (Add)
            {
                if (matchingDelegates.Count < 1)
                {
                    thisDelegate += newHandler;
                }
            }
            else
            {
                foreach (BarcodeScannedFlagEventHandler matchingDelegate in matchingDelegates)
                {
                    thisDelegate -= matchingDelegate;
                }
            }
        }

        /// <summary>
        /// Returns the entries of the current invocation list whose Method equals newHandler's,
        /// without comparing targets; it returns an empty list when nothing is subscribed.
        /// </summary>
        private static List<T> GetMatchingDelegates<T>(MulticastDelegate thisDelegate, MulticastDelegate newHandler) where T : class
        {
            List<T> matchingDelegates = new List<T> { };

            List<T> rejectionHandlers = BarcodeManager.GetDelegateList<T>(thisDelegate);

            foreach (T rejectHandler in rejectionHandlers)
            {
                Delegate thisHandler = rejectHandler as Delegate;

                if (BarcodeManager.CompareDelegateMethods(thisHandler.Method, newHandler.Method))
                {
                    matchingDelegates.Add(rejectHandler);
                }
            }

            return matchingDelegates;
        }

        /// <summary>
        /// Flattens a multicast delegate into its single-method entries and drops any that are not
        /// of type T; a null delegate gives an empty list.
        /// </summary>
        private static List<T> GetDelegateList<T>(MulticastDelegate thisDelegate) where T : class
        {
            List<T> delegates = new List<T> { };

            if (thisDelegate != null)
            {
                Delegate[] handlers = thisDelegate.GetInvocationList();

                foreach (Delegate thisHandler in handlers)
                {
                    T rejectHandler = thisHandler as T;

                    if (rejectHandler != null)
                    {
                        delegates.Add(rejectHandler);
                    }
                }
            }

            return delegates;
        }

        /// <summary>
        /// Methods count as equal only when both are non-null and share both the runtime method
        /// handle and the metadata token; if either is null the result is false.
        /// </summary>
        private static bool CompareDelegateMethods(System.Reflection.MethodInfo method1, System.Reflection.MethodInfo method2)
        {
            bool result = false;

            if (method1 != null && method2 != null)
            {
                if (method1.MethodHandle == method2.MethodHandle)
                {
                    if (method1.MetadataToken == method2.MetadataToken)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
