using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using System.Diagnostics;
using System.Text;
using FenraFen.Peripherals.Barcode;
using FenraFen.Peripherals.Enums;
using System.Threading.Tasks;
using System.Windows;
using System.Text.RegularExpressions;

namespace FenraFen.Peripherals.USBBarcode
{
    /// <summary>
    /// Buffers digit keystrokes from the global hook and sends only 6 to 8 digit codes; shorter
    /// runs are treated as stray typing and replayed.
    /// </summary>
    public class PaxtonKeyboardWedge : KeyboardHookScannerDevice
    {
        // This Device requires at least 5 keypads to be entered to build up a Doblue-Read
        // Double-Read:
        // - Is 6 Digits by 1st Card
        // - Is 7 Digits by 2nd Card
        // - OR is 8 Digits by A VR PassOne

        // The string buffer messes up keypad entry - this is kind-of-hacky solution to prevent Global Keypad entry

        const double DEFAULT_INPUT_LAG = 50; // ms // How fast is the Expedition VR Scanning String from the PC

        // Prevent passback re-reads too quickly
        // Single Reads give Partials, double read will always have 5 or more digits in scan - so it will be impossible to get these reads apart
        const double PASSBACK_TIMEOUT = 4000; // ms.
        /// <summary>
        /// Queue drain interval: at most one queued read is sent per tick, so two reads leave 500
        /// ms apart.
        /// </summary>
        const double PROCESS_TIMEOUT = 500; // ms.

        // Current String Constructed from most recent dataset
        // Start However with the last time we recieved any character
        private DateTime _dtLastCharacter = DateTime.Now;
        private StringBuilder _sbBuffer = new StringBuilder();
        private DispatcherTimer _RefreshTimer = new DispatcherTimer();
        private DispatcherTimer _QueueTimer = new DispatcherTimer();

        private object _DataSendingMutexObj = new object();
        private object _DataProcessingMutexObj = new object();
        private Tuple<DateTime, string> _LastReadSent = null;
        /// <summary>
        /// Counts characters still to be swallowed after a replay, so the hook does not buffer its
        /// own replayed keys again.
        /// </summary>
        private int _IgnoreNextCharacter = 0;
        private double _InputLag = DEFAULT_INPUT_LAG; // ms
        private bool _NumericOnly = true;

        private Regex SingleDigitRegex = new Regex(@"^\d{1}");
        private Regex NewLineRegex = new Regex(@"^[\r\n]$");
        private Regex PartialCodeRegex = new Regex(@"^\d{1,5}$");
        private Regex FullCodeRegex = new Regex(@"^\d{6,8}$");

        Queue<Tuple<string, int>> _ProcessQueue = new Queue<Tuple<string, int>>();

        public PaxtonKeyboardWedge(bool Enable1 = false, bool Enable2 = false, int ScannerInputType1 = 0, int ScannerInputType2 = 0) : base(DeviceScannerType.PaxtonKeyboardScanner, Enable1, Enable2, ScannerInputType1, ScannerInputType2)
        {
            Name = "USB Keyboard Wedge";

            Importance = CardConfigurationImportance.Medium;
            SuppressShiftKey = true;

            if (IsConfigured)
            {
                // The buffer is closed once 50 ms pass with no new key, so this tick must not be
                // slower than the lag.
                _RefreshTimer.Interval = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(_InputLag));
                _RefreshTimer.Tick += RefreshTimer_Tick;
                _RefreshTimer.Start();

                _QueueTimer.Interval = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(PROCESS_TIMEOUT));
                _QueueTimer.Tick += QueueTimer_Tick;
                _QueueTimer.Start();
            }
        }

        /// <summary>
        /// Only the refresh timer is stopped here; the queue timer keeps its own subscription.
        /// </summary>
        ~PaxtonKeyboardWedge()
        {
            if (IsConfigured)
            {
                _RefreshTimer.Stop();
            }
        }

        protected override void HookKeys(globalKeyboardHook gkh)
        {
            if (_NumericOnly)
            {
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D0);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D1);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D2);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D3);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D4);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D5);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D6);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D7);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D8);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.D9);
                gkh.HookedKeys.Add(System.Windows.Forms.Keys.Return);
            }
            else
            {
                base.HookKeys(gkh);
            }
        }

        protected override bool OnNewKeyDown(string s)
        {
            bool isHandled = false;
            DateTime dtNow = DateTime.Now;
            // Read before the timestamp update below, otherwise the gap would always be near zero.
            double timeDelta = this.timeSinceLastChar;
            _dtLastCharacter = dtNow;

            try
            {
                // ----------------------------------------------------------------- //
                // Filter Spurious Keystrokes:
                if (_IgnoreNextCharacter > 0)
                {
                    // Subtracts the key's length, so a multi-character key can drive the count
                    // below zero, which still ends the skipping.
                    _IgnoreNextCharacter -= s.Length;
                    System.Console.WriteLine("Ignore Char: {0}", s);
                    return false;
                }

                // ----------------------------------------------------------------- //
                // Ignore Impersonated Card:
                if (System.Windows.Input.Keyboard.PrimaryDevice.ActiveSource != null)
                {
                    //The current window has UI - don't eat the keystroke! Return false;
                    if (Application.Current.Dispatcher != System.Windows.Input.Keyboard.PrimaryDevice.ActiveSource.Dispatcher)
                    {
                        return false;
                    }
                }
                // else the Card/Process Monitor Window is focused - This is a imiation of a scanner - Eat the key stroke!
                // --------------------------------------------------------------- //

                // OK, This Must be a new character, put it onto the string buffer
                lock (_DataProcessingMutexObj)
                {
                    bool processInput = true;

                    if (_NumericOnly) processInput = SingleDigitRegex.IsMatch(s);

                    if (!processInput)
                    {
                        // Allow buffer to continue, if it exists
                        if (_sbBuffer != null)
                        {
                            // Return is only accepted after 5 or more digits, so a lone Enter from
                            // the user keeps its normal effect.
                            if (_sbBuffer.Length > 4)
                            {
                                if (NewLineRegex.IsMatch(s)) processInput = true;
                            }
                        }
                    }

                    if (processInput)
                    {
                        // A new buffer starts only after a pause longer than the lag and when no
                        // buffer is open; otherwise the key joins the open buffer or is dropped.
                        if ((timeDelta > _InputLag) && (_sbBuffer == null))
                        {
                            _sbBuffer = new StringBuilder();
                            _sbBuffer.Append(s);
                            _RefreshTimer.Start();
                        }
                        else
                        {
                            if (_sbBuffer != null)
                            {
                                _sbBuffer.Append(s);
                            }
                        }

                        // Marks the key as eaten, which is why short runs must be replayed later.
                        isHandled = true;
                    }
                }
            }
            finally
            {
            }

            return isHandled;
        }

        protected override void FireBarcodeScanned(ExSerialPort Port, string Barcode, int InputFlag)
        {
            // This InputType does not use the ExSerialPort. Do not forward that information.
            // Do not Raise an Event, Call the local device callback handlers

            // Convert Input Type - Nasty - and I am not policing this - Converting from an IO Device Type to a DeviceScannerType
            GenericDeviceScannerInputType x = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);
            FormatInputTypeAndSend(Barcode, x);
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            string strParse = "";
            bool isValid = false;

            System.Threading.Monitor.Enter(_DataProcessingMutexObj);
            try
            {
                // Is the current input aged enough to be built
                if ((timeSinceLastChar > _InputLag) && (_sbBuffer != null))
                {
                    strParse = _sbBuffer.ToString();
                    _sbBuffer = null; // Clear input Buffer
                }

                if (strParse != "")
                {
                    // It is going to be processed now, so stop this timer for now.
                    _RefreshTimer.Stop();

                    // Enter was buffered as a terminator; it is removed before the length checks.
                    strParse = strParse.Replace("\r", string.Empty);
                    strParse = strParse.Replace("\n", string.Empty);

                    System.Console.WriteLine("Check Data: " + strParse);

                    if ((!_NumericOnly) || (FullCodeRegex.IsMatch(strParse)))
                    {
                        // valid Code, decode it!
                        isValid = true;
                    }
                    else
                    {
                        // We Ate a "GLOBAL" KEY press
                        // -- replay it if do-able!
                        if ((!_NumericOnly) || (PartialCodeRegex.IsMatch(strParse)))
                        {
                            SendFakeKeyStroke(strParse);
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(_DataProcessingMutexObj);
            }

            // decoded it... Is the input new?
            if (isValid)
            {
                DateTime dtNow = DateTime.Now;

                if (_LastReadSent != null)
                {
                    // The same code within 4000 ms is a re-read and is discarded; a different code
                    // is accepted at once.
                    if (strParse == _LastReadSent.Item2)
                    {
                        // It might be a new card read... but has it been review the timeout?
                        if ((dtNow - _LastReadSent.Item1).TotalMilliseconds < PASSBACK_TIMEOUT)
                        {
                            isValid = false;
                        }
                    }
                }

                if (isValid)
                {
                    _LastReadSent = new Tuple<DateTime, string>(dtNow, strParse);

                    // Queue the Card Read to be sent back to listners...
                    Tuple<string, int> scanQueueEntry = new Tuple<string, int>(strParse, Device1.InputType);

                    // Skips an identical pending entry, as Tuple compares by value.
                    if (!_ProcessQueue.Contains(scanQueueEntry)) _ProcessQueue.Enqueue(scanQueueEntry);
                }
            }
        }

        private void QueueTimer_Tick(object sender, EventArgs e)
        {
            // TryEnter skips this tick instead of blocking the UI thread if a send is still
            // running.
            if (System.Threading.Monitor.TryEnter(_DataSendingMutexObj))
            {
                try
                {
                    if (_ProcessQueue.Count > 0)
                    {
                        System.Console.WriteLine("Queue Count: {0}", _ProcessQueue.Count.ToString());
                        Tuple<string, int> Entry = _ProcessQueue.Dequeue();

                        if (Entry != null)
                        {
                            System.Console.WriteLine("New Input: {0}", Entry.Item1);
                            FireBarcodeScanned(null, Entry.Item1, Entry.Item2);
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(_DataSendingMutexObj);
                }
            }
        }

        private async void SendFakeKeyStroke(string szData)
        {
            var result = await Task.Run(() =>
            {
                bool b = true;

                System.Windows.Threading.Dispatcher uiDispatch = Application.Current.Dispatcher;
                uiDispatch.Invoke(() =>
                {
                    // Set before sending when the keys pass through the global hook, so the hook
                    // skips the replayed characters; reset if the send reports failure.
                    _IgnoreNextCharacter = (Keyboard.PrimaryDevice != null && Keyboard.PrimaryDevice.ActiveSource != null) ? 0 : szData.Length;

                    System.Console.WriteLine("SendFakeKeyStroke: {0}", szData);

                    if (!Send(szData))
                    {
                        _IgnoreNextCharacter = 0;
                    }
                });

                return b;
            });
        }

        public static bool Send(string key)
        {
            bool result = false;
            KeyboardDevice device = Keyboard.PrimaryDevice;
            if (device != null)
            {
                if (device.ActiveSource != null)
                {
                    // With a focused WPF source the text is injected straight into WPF input,
                    // bypassing the keyboard hook.
                    var e = new TextCompositionEventArgs(device, new TextComposition(InputManager.Current, Keyboard.FocusedElement, key))
                    {
                        RoutedEvent = TextCompositionManager.TextInputEvent
                    };
                    result = InputManager.Current.ProcessInput(e);
                }
                else
                {
                    // Workaround - forces an event dump through a global hook
                    try
                    {
                        // SendWait reports no success itself, so completing without an exception counts as sent.
                        System.Windows.Forms.SendKeys.SendWait(key);
                        result = true;
                    }
                    catch (Exception e)
                    {
                        System.Console.WriteLine("PaxtonKeyboardWedge:Send Exception: " + e.Message);
                    }
                }
            }
            return result;
        }

        private double timeSinceLastChar
        {
            get
            {
                DateTime now = DateTime.Now;
                // Measured from the last key seen by OnNewKeyDown, including keys that were
                // ignored or passed through.
                return (now - _dtLastCharacter).TotalMilliseconds;
            }
        }
    }
}
