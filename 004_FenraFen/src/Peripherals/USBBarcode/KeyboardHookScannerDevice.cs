using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;
using FenraFen.Peripherals.Barcode;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;

namespace FenraFen.Peripherals.USBBarcode
{
    /// <summary>
    /// Base of the devices that type into the keyboard (USB barcode scanners, keyboard-wedge card
    /// readers): each key press is read through a global keyboard hook and given to OnNewKeyDown
    /// as the text it types; the derived device decides when a code is complete.
    /// </summary>
    public abstract class KeyboardHookScannerDevice : IGenericDeviceScanner, IGenericCardConfiguration, IDisposable
    {
        private event FireInputTypesHandler _FireInputTypes = null;
        private event BarcodeScannedFlagEventHandler _IssuableItemBarcodeScanned = null;
        private event BarcodeScannedEventHandler _RawBarcodeScanned = null;
        private Action<Bitmap, object> _ScannerCameraFrame = null;

        private readonly DeviceScannerType _thisType;
        private readonly ActiveDeviceData _Device1;
        private readonly ActiveDeviceData _Device2;
        private globalKeyboardHook _Hook = null;

        protected KeyboardHookScannerDevice(DeviceScannerType thisType, bool Enable1, bool Enable2, int InputType1, int InputType2)
        {
            _thisType = thisType;
            _Device1 = new ActiveDeviceData(Enable1, "", InputType1);
            _Device2 = new ActiveDeviceData(Enable2, "", InputType2);
            IsConfigured = (Enable1 || Enable2);
        }

        public ActiveDeviceData Device1 { get { return _Device1; } }
        public ActiveDeviceData Device2 { get { return _Device2; } }

        public bool IsConfigured { get; set; }
        public string Name { get; set; } = "";
        public CardConfigurationImportance Importance { get; set; } = CardConfigurationImportance.Low;
        public bool SuppressShiftKey { get; set; }

        public DeviceScannerType thisType { get { return _thisType; } }
        public DeviceScannerInputCategory deviceInputCategory { get { return DeviceScannerInputCategory.Barcode; } }
        public bool ShowInConfigratorList { get { return true; } }
        public List<IGenericCardConfigurationOption> ConfigOptions { get { return new List<IGenericCardConfigurationOption>(); } }
        public bool HasDataOption { get { return false; } }
        public bool NumericOnly { get { return false; } }
        public bool CanSetInputType { get { return true; } }
        public int AutoDetectTimeout { get { return 10; } }
        public bool HasAdminApp { get { return false; } }
        public string AdminAppPath { get { return ""; } }
        public bool LaunchAdminApp() { return false; }

        /// <summary>
        /// The keys the hook reports; by default every key.
        /// </summary>
        protected virtual void HookKeys(globalKeyboardHook gkh)
        {
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
                gkh.HookedKeys.Add(key);
        }

        /// <summary>
        /// Called with the text of each key pressed; returns true to keep the key from the program.
        /// </summary>
        protected virtual bool OnNewKeyDown(string key)
        {
            return false;
        }

        protected virtual void FireBarcodeScanned(ExSerialPort Port, string Barcode, int InputFlag)
        {
            GenericDeviceScannerInputType inputType = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);
            RawBarcodeScanned(Barcode, inputType);
            FormatInputTypeAndSend(Barcode, inputType);
        }

        protected void RawBarcodeScanned(string Barcode, GenericDeviceScannerInputType inputType)
        {
            if (_RawBarcodeScanned != null)
                _RawBarcodeScanned(ToBytes(Barcode), inputType, _thisType);
        }

        /// <summary>
        /// A barcode that is a file path goes to the issuable item handlers.
        /// </summary>
        protected void IssuableItemBarcodeScanned(string Barcode)
        {
            if (_IssuableItemBarcodeScanned != null && GenericDeviceScannerInputTypeHelper.CheckForFilePathBarcode(Barcode))
                _IssuableItemBarcodeScanned(Barcode, true, false);
        }

        protected void FormatInputTypeAndSend(string Barcode, GenericDeviceScannerInputType inputType)
        {
            if (_FireInputTypes != null)
                _FireInputTypes(ToBytes(Barcode), inputType, _thisType);
        }

        private static byte[] ToBytes(string barcode)
        {
            byte[] result = new byte[barcode.Length * 2];
            Buffer.BlockCopy(barcode.ToCharArray(), 0, result, 0, result.Length);
            return result;
        }

        public bool StartDevice(ContentControl Parent)
        {
            if (IsConfigured && _Hook == null)
            {
                _Hook = new globalKeyboardHook();
                HookKeys(_Hook);
                _Hook.KeyDown += Hook_KeyDown;
                _Hook.hook();
            }
            return IsConfigured;
        }

        public void StopDevice()
        {
            if (_Hook != null)
            {
                _Hook.KeyDown -= Hook_KeyDown;
                _Hook.Dispose();
                _Hook = null;
            }
        }

        private void Hook_KeyDown(object sender, KeyEventArgs e)
        {
            if (SuppressShiftKey && (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.LShiftKey || e.KeyCode == Keys.RShiftKey))
            {
                e.Handled = true;
                return;
            }
            string text = KeyText(e.KeyCode, (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift);
            if (text != null)
                e.Handled = OnNewKeyDown(text);
        }

        /// <summary>
        /// The text a key types on a US keyboard, or null for a key that types nothing.
        /// </summary>
        internal static string KeyText(Keys key, bool shift)
        {
            if (key >= Keys.D0 && key <= Keys.D9)
                return shift ? ")!@#$%^&*(".Substring(key - Keys.D0, 1) : ((char)('0' + (key - Keys.D0))).ToString();
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return ((char)('0' + (key - Keys.NumPad0))).ToString();
            if (key >= Keys.A && key <= Keys.Z)
                return shift ? key.ToString() : key.ToString().ToLowerInvariant();
            switch (key)
            {
                case Keys.Return: return "\r";
                case Keys.Space: return " ";
                case Keys.OemPeriod: case Keys.Decimal: return shift ? ">" : ".";
                case Keys.OemMinus: case Keys.Subtract: return shift ? "_" : "-";
                case Keys.OemQuestion: case Keys.Divide: return shift ? "?" : "/";
                case Keys.OemPipe: return shift ? "|" : "\\";
                case Keys.OemSemicolon: return shift ? ":" : ";";
                case Keys.Oemcomma: return shift ? "<" : ",";
                case Keys.Oemplus: return shift ? "+" : "=";
                case Keys.Add: return "+";
                default: return null;
            }
        }

        public void SendData(string input, bool SendAsFirstScanner)
        {
            FireBarcodeScanned(null, input, SendAsFirstScanner ? Device1.InputType : Device2.InputType);
        }

        public void AddDeviceDelegates(bool Add, BarcodeScannedFlagEventHandler PassBarcodeScannedDelegate, BarcodeScannedFlagEventHandler VisitUserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler UserBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemBarcodeScannedDelegate, BarcodeScannedFlagEventHandler IssuableItemIssueBarcodeScannedDelegate, BarcodeScannedFlagEventHandler BarcodeScannedDelegate, BarcodeScannedEventHandler RawBarcodeScannedDelegate, Action<Bitmap, object> ScannerCameraFrameDelegate, FireInputTypesHandler FireInputTypesDelegate)
        {
            if (Add)
            {
                _FireInputTypes += FireInputTypesDelegate;
                _IssuableItemBarcodeScanned += IssuableItemBarcodeScannedDelegate;
                _RawBarcodeScanned += RawBarcodeScannedDelegate;
                _ScannerCameraFrame += ScannerCameraFrameDelegate;
            }
            else
            {
                _FireInputTypes -= FireInputTypesDelegate;
                _IssuableItemBarcodeScanned -= IssuableItemBarcodeScannedDelegate;
                _RawBarcodeScanned -= RawBarcodeScannedDelegate;
                _ScannerCameraFrame -= ScannerCameraFrameDelegate;
            }
        }

        public event FireInputTypesHandler FireInputTypes
        {
            add { _FireInputTypes += value; }
            remove { _FireInputTypes -= value; }
        }

        public void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData)
        {
        }

        public void Dispose()
        {
            StopDevice();
        }
    }
}
