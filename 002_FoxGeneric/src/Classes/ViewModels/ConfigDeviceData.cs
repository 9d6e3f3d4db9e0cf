/*
 * Adds a scanner type and a scanner choice to base device data, and exposes string forms of its
 * values for display. The constructor passes Data and InputType to the base and stores the scanner
 * type, which cannot change afterwards. Scanner defaults to HERO and stays settable.
 */
using FenraFen.Peripherals;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;

namespace FoxGeneric.Classes.ViewModels
{
    public class ConfigDeviceData : BaseDeviceData, IConfigDeviceData
    {
      private DeviceScannerType _scannerType = DeviceScannerType.LONG;
      private ScannerEnum _Scanner = ScannerEnum.HERO;
        /// <summary>
        /// The ScannerType argument replaces the field initializer, so the LONG initializer only
        /// matters through the parameter default.
        /// </summary>
        public ConfigDeviceData(DeviceScannerType ScannerType = DeviceScannerType.LONG, string Data = "", int InputType = 0):base(Data, InputType)
        {
            _scannerType = ScannerType;
        }

        public ScannerEnum Scanner
        {
          get
          {
            return _Scanner;

          }
          set
          {
            _Scanner = value;
          }
        }
        
        /// <summary>
        /// Returns the enum member name, for example "LONG" when constructed with defaults.
        /// </summary>
        public string ScannerType
        {
          get
          {
            return _scannerType.ToString();
          }
        }

        public string DataString
        {
            get
            {
                return Data.ToString();
            }
        }


        public string InputTypeString
        {
            get
            {
              return InputType.ToString();
            }
        }
    }
}
