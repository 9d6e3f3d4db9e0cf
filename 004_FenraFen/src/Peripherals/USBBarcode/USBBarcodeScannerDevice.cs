using FenraFen.Peripherals.Barcode;
using FenraFen.Peripherals.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;

namespace FenraFen.Peripherals.USBBarcode
{
    public class USBBarcodeScannerDevice : KeyboardHookScannerDevice
    {
        /// <summary>
        /// Capture runs from a '.' prefix to a '.' suffix, or stops by itself once a GUID-length
        /// code is collected.
        /// </summary>
        Boolean Scanned_BarcodeBeingScanned = false;
        Stopwatch Scanned_Timeout = new Stopwatch();

        LinkedList<String> KeyCache = new LinkedList<String>();

        private string ConfigBarcodePreSuffix = ".";

        public USBBarcodeScannerDevice(bool Enable1 = false, bool Enable2 = false, int ScannerInputType1 = 1, int ScannerInputType2 = 1) : base(DeviceScannerType.USBBarcode, Enable1, Enable2, ScannerInputType1, ScannerInputType2)
        {
            Name = "USB Barcode Scanner";

            Importance = CardConfigurationImportance.Low;
        }

        protected override bool OnNewKeyDown(string s)
        {
            // If we're capturing a barcode timeout if stopwatch between characters reaches 5 seconds and then reset
            if (Scanned_BarcodeBeingScanned)
            {
                // A capture idle for over 5 seconds is dropped; the key that arrives now is still
                // handled as a new key.
                if (Scanned_Timeout.ElapsedMilliseconds > 5000) // 5 seconds, i don't forsee this failing
                {
                    Scanned_Timeout.Reset();
                    KeyCache.Clear();

                    Scanned_BarcodeBeingScanned = false;
                }
            }

            if (s.Equals(ConfigBarcodePreSuffix))
            {
                if (!Scanned_BarcodeBeingScanned)
                {
                    // First time we've seen the prefix, start capturing
                    Scanned_BarcodeBeingScanned = true;
                    Scanned_Timeout.Start();
                }
                else
                {
                    // Two dots in a row do not end the capture; the second is taken as a fresh
                    // prefix.
                    if (KeyCache.Count > 0)
                    {
                        // second time we've seen the suffix, decode and send out info

                        Scanned_Timeout.Reset();

                        // concatenate all keys
                        TryParseKeyCache(Device1.InputType);

                        // Cleanup
                        KeyCache.Clear();
                        Scanned_BarcodeBeingScanned = false;
                    }
                }
            }
            else
            {
                if (Scanned_BarcodeBeingScanned)
                {
                    KeyCache.AddLast(s);

                    // Complete once a plain GUID (36 chars) or a prefixed GUID (37 chars) has been captured
                    if (KeyCache.First.Value[0] <= 'F' && KeyCache.Count > 35 || KeyCache.First.Value[0] > 'F' && KeyCache.Count > 36)
                    {
                        Scanned_Timeout.Reset();

                        // concatenate all keys
                        TryParseKeyCache(Device1.InputType);

                        // Cleanup
                        KeyCache.Clear();
                        Scanned_BarcodeBeingScanned = false;
                    }

                }
            }

            // Keys are always passed on to the focused control as well.
            return false;   // It's ok to raise key events on text-boxes in forms
        }

        protected override void FireBarcodeScanned(ExSerialPort Port, string Barcode, int InputFlag)
        {
            GenericDeviceScannerInputType x = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);

            // Not every reader delivers the raw barcode in the same form,
            // so the entire raw code is passed on as well
            RawBarcodeScanned(Barcode, x);

            // Trim the Pre/Suffix so data can be looked up by the plain barcode style
            if (Barcode.Length > 1)
            {
                // Only one leading dot is cut here; any remaining dots are removed below before
                // formatting.
                if (Barcode[0] == '.')
                {
                    Barcode = Barcode.Substring(1);
                }
            }

            IssuableItemBarcodeScanned(Barcode);
            
            // split for Ehco Device
            string BarcodeStringDotRemoved = Barcode.Replace(".", "");
            FormatInputTypeAndSend(BarcodeStringDotRemoved, x);
        }

        // Codes without a separator must parse as a GUID (optionally after a one-character prefix) to be sent
        private void TryParseKeyCache(int inputTypeFlag)
        {
            StringBuilder fullstring = new StringBuilder();
            foreach (String s in KeyCache)
            {
                fullstring.Append(s);
            }

            // Codes containing '/' are sent without any GUID check.
            if (!fullstring.ToString().Contains("/"))
            {
                // The prefixed form keeps its prefix when sent; only the rest is checked as a
                // GUID.
                if (fullstring.ToString()[0] > 'F' && !Guid.TryParse(fullstring.ToString(), out _)) // Prefixed encoding
                {
                    if (Guid.TryParse(fullstring.ToString().Remove(0, 1), out Guid guid))
                    {
                        FireBarcodeScanned(null, fullstring.ToString(), inputTypeFlag);
                    }
                }
                else
                {
                    if (Guid.TryParse(fullstring.ToString(), out Guid temp))
                    {
                        // Sends the parsed GUID's standard lowercase hyphenated form, not the raw
                        // keys.
                        FireBarcodeScanned(null, temp.ToString(), inputTypeFlag);
                    }
                }
            }
            else
                FireBarcodeScanned(null, fullstring.ToString(), inputTypeFlag);
        }
    }
}
