using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;

namespace FoxGeneric.Classes.ViewModels
{
    /// <summary>
    /// One configured scanner on the settings screen: its device type, data (port, logical unit)
    /// and input type, with the options that type offers. A change raises "DeviceMediaUpdated".
    /// </summary>
    public class DeviceMediaConfigViewModel : IConfigDeviceData, INotifyPropertyChanged
    {
        private DeviceScannerType _DeviceType;
        private string _Data;
        private int _InputType;
        private List<IGenericCardConfiguration> _ConfigList;

        public event PropertyChangedEventHandler PropertyChanged;

        public DeviceMediaConfigViewModel(DeviceScannerType DeviceType, string MediaData, int InputType, List<IGenericCardConfiguration> ConfigList)
        {
            _DeviceType = DeviceType;
            _Data = MediaData ?? string.Empty;
            _InputType = InputType;
            _ConfigList = ConfigList ?? new List<IGenericCardConfiguration>();
        }

        public DeviceScannerType DeviceType
        {
            get { return _DeviceType; }
            set { if (_DeviceType != value) { _DeviceType = value; Updated(); } }
        }

        public string Data
        {
            get { return _Data; }
            set { if (_Data != value) { _Data = value ?? string.Empty; Updated(); } }
        }

        public int InputType
        {
            get { return _InputType; }
            set { if (_InputType != value) { _InputType = value; Updated(); } }
        }

        public string ScannerType { get { return _DeviceType.ToString(); } }
        public string DataString { get { return _Data; } }

        /// <summary>The configurable devices, and the options of the selected one.</summary>
        public List<IGenericCardConfiguration> ConfigList { get { return _ConfigList; } }

        public List<IGenericCardConfigurationOption> ConfigOptions
        {
            get
            {
                IGenericCardConfiguration config = _ConfigList.FirstOrDefault(c => c.thisType == _DeviceType);
                return config != null ? config.ConfigOptions : new List<IGenericCardConfigurationOption>();
            }
        }

        public void ResetConfig(List<IGenericCardConfiguration> ConfigList)
        {
            _ConfigList = ConfigList ?? new List<IGenericCardConfiguration>();
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("ConfigOptions"));
        }

        private void Updated()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("DeviceMediaUpdated"));
        }
    }
}
