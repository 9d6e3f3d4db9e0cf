/*
 * Caches the scanner media settings for two scanner slots, read from SettingsManager, and writes
 * changes back to it. The constructor calls ParseConfigSettings, which builds one entry per
 * DeviceScannerType with an active flag for each slot. It then raises the flags for the types
 * named in the stored settings and copies the data strings and input types. CreateViewModels and
 * the indexer read this cache, and the property setters write through to SettingsManager.
 * SaveSettings writes SettingsManager directly without refreshing the cache, while
 * ConvertLegacySettings writes and then re-parses.
 */
using FoxGeneric.Classes.ViewModels;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FoxGeneric.Classes
{

    /// <summary>
    /// Handle the <DeviceMedia> <Supported,Mode> Configuration properties
    /// </summary>
    internal class DeviceMediaManagerSettings
    {
        /// <summary>
        /// One entry per scanner type: Item1 is the type, Item2 marks it active on slot 1 and Item3
        /// marks it active on slot 2.
        /// </summary>
        internal class InternalDeviceSetting: Tuple<DeviceScannerType, bool, bool>
        {
            public InternalDeviceSetting(DeviceScannerType dst, bool active1, bool active2) : base(dst, active1, active2)
            {
            }
         }
        /// <summary>
        /// After parsing, every enum value has an entry; a type is moved to the end of the list
        /// whenever its flags are replaced.
        /// </summary>
        private List<InternalDeviceSetting> _DeviceSettingsList = new List<InternalDeviceSetting>();
        private string _ScannerMediaData1 = "";
        private string _ScannerMediaData2 = "";
        private int _ScannerInputType1 = 0;
        private int _ScannerInputType2 = 0;

        internal DeviceMediaManagerSettings()
        {
            ParseConfigSettings();
        }

        private void ParseConfigSettings()
        {
            Array list = Enum.GetValues(typeof(DeviceScannerType));

            // Clearing first lets this run again from ConvertLegacySettings without duplicating
            // entries.
            _DeviceSettingsList.Clear();
            foreach (DeviceScannerType item in list)
            {
                _DeviceSettingsList.Add(new InternalDeviceSetting(item,false,false));
            }

            // Slot 1 is applied before slot 2, so if both settings name the same type,
            // ReplaceValues merges the flags into one entry marked (true, true).
            AddActiveScannerDetails(SettingsManager.ScannerMediaType1, true, false);
            AddActiveScannerDetails(SettingsManager.ScannerMediaType2, false, true);

            _ScannerMediaData1 = SettingsManager.ScannerMediaData1;
            _ScannerMediaData2 = SettingsManager.ScannerMediaData2;
            _ScannerInputType1 = SettingsManager.ScannerInputType;
            _ScannerInputType2 = SettingsManager.ScannerInputType2;
        }

        internal bool SaveSettings(IConfigDeviceData scannerData1, IConfigDeviceData scannerData2)
        {
            // If a setter throws partway, the assignments before it stay written and the method
            // returns false.
            bool offResult = true;

            try
            {
                // A null argument raises a NullReferenceException here, which the catch turns into
                // a false result.
                SettingsManager.ScannerMediaType1 = scannerData1.ScannerType;
                SettingsManager.ScannerMediaType2 = scannerData2.ScannerType;
                SettingsManager.ScannerMediaData1 = scannerData1.DataString;
                SettingsManager.ScannerMediaData2 = scannerData2.DataString;
                SettingsManager.ScannerInputType = scannerData1.InputType;
                SettingsManager.ScannerInputType2 = scannerData2.InputType;
            }
            catch (Exception ex)
            {
                offResult = false;

                Console.WriteLine("DeviceMedia SaveSettings Exception: " + ex.Message);
            }

            return offResult;
        }
        /// <summary>
        /// Check if there are old legacy settings used. If so, convert to the new configuration settings
        /// </summary>
        /// <param name="LegacyType"></param>
        /// <param name="UseLegacy1"></param>
        /// <param name="UseLegacy2"></param>
        /// <param name="LegacyData1"></param>
        /// <param name="LegacyData2"></param>
        /// <returns>true if legacy replacements took place</returns>
        internal bool ConvertLegacySettings(DeviceScannerType LegacyType, bool UseLegacy1, bool UseLegacy2, string LegacyData1, string LegacyData2)
        {
            bool converted = false;

            // The non-short-circuit OR is harmless here, since both operands are plain bools.
            if (UseLegacy1 | UseLegacy2)
            {
                if(UseLegacy1)
                {
                    SettingsManager.ScannerMediaType1 = LegacyType.ToString();
                    // An empty legacy data string keeps the data already stored for that slot.
                    if (LegacyData1 != "")
                        SettingsManager.ScannerMediaData1 = LegacyData1;
                }
                if(UseLegacy2)
                {
                    SettingsManager.ScannerMediaType2 = LegacyType.ToString();
                    if (LegacyData2 != "")
                        SettingsManager.ScannerMediaData2 = LegacyData2;
                }

                // Re-parsing makes the cached flags, data and input types reflect the values just
                // written to SettingsManager.
                ParseConfigSettings();
                converted = true;
            }

            return converted;
        }

        private void AddActiveScannerDetails(string ScannerMediaType, bool active1, bool active2)
        {
            // An empty or unparsable type name leaves every entry inactive for this slot.
            // Enum.TryParse is case-sensitive here, and it also accepts numeric strings.
            if (ScannerMediaType != "")
            {
                DeviceScannerType scanType = DeviceScannerType.None;

                if (Enum.TryParse<DeviceScannerType>(ScannerMediaType, out scanType))
                {
                    ReplaceValues(scanType, active1, active2);
                }
            }
        }

        internal void CreateViewModels(List<IGenericCardConfiguration> configList,
            out DeviceMediaConfigViewModel Device1, out DeviceMediaConfigViewModel Device2)
        {
            // If no entry is active for slot 1, FirstOrDefault yields the enum's zero value.
            var type1 = _DeviceSettingsList.Where(d => d.Item2 == true)
                .Select(d => d.Item1).FirstOrDefault();

            Device1 = new DeviceMediaConfigViewModel(type1, ScannerMediaData1, _ScannerInputType1, configList);

            var type2 = _DeviceSettingsList.Where(d => d.Item3 == true)
                .Select(d => d.Item1).FirstOrDefault();

            Device2 = new DeviceMediaConfigViewModel(type2, ScannerMediaData2, _ScannerInputType2, configList);
        }

        private void ReplaceValues(DeviceScannerType type1, bool active1, bool active2)
        {
            //replace existing items

            InternalDeviceSetting item = FindItem(type1);

            if (item != null)
            {
                // These two checks OR the new flags with the existing ones, so marking a type for
                // slot 2 keeps a slot 1 flag set earlier. For example, existing (true, false) plus
                // new (false, true) gives (true, true).
                if(active1 == false && item.Item2 == true)
                {
                    active1 = true;
                }

                if (active2 == false && item.Item3 == true)
                {
                    active2 = true;
                }

                // The entry is removed and re-added because tuple items are read-only. The re-add
                // also places the type at the end of the list.
                _DeviceSettingsList.Remove(item);
            }

            // When FindItem returns null, for example for a numeric value outside the enum's
            // defined members, a new entry is appended.
            _DeviceSettingsList.Add(new InternalDeviceSetting(type1, active1, active2)); 

        }

        private InternalDeviceSetting FindItem(DeviceScannerType searchType)
        {
            // At most one entry per type is expected, since ReplaceValues removes the old entry
            // before adding.
            InternalDeviceSetting item = _DeviceSettingsList.Where(t => t.Item1 == searchType).FirstOrDefault();

            return item;
        }

        /// <summary>
        /// Returns the (slot 1, slot 2) active flags for a type, or (false, false) when the type
        /// has no entry.
        /// </summary>
        internal Tuple<bool, bool> this[DeviceScannerType thisType]
        {
            get
            {
                Tuple<bool, bool> result = new Tuple<bool, bool>(false, false);

                var item = _DeviceSettingsList.Where(t => t.Item1 == thisType)
                    .Select(t => new { t.Item2, t.Item3}).FirstOrDefault();
               
                if(item != null)
                {
                    result = new Tuple<bool, bool>(item.Item2, item.Item3);
                }

                return result;
            }
        }

        internal string ScannerMediaData1
        {
            get
            {
                return _ScannerMediaData1;
            }
            set
            {
                // The setter writes through to SettingsManager only when the value changes.
                if (_ScannerMediaData1 != value)
                {
                    _ScannerMediaData1 = value;
                    SettingsManager.ScannerMediaData1 = _ScannerMediaData1;
                }
            }
        }
        internal string ScannerMediaData2
        {
            get
            {
                return _ScannerMediaData2;
            }
            set
            {
                if (_ScannerMediaData2 != value)
                {
                    _ScannerMediaData2 = value;
                    SettingsManager.ScannerMediaData2 = _ScannerMediaData2;
                }
            }
        }

        internal int ScannerInputType1
        {
            get { return _ScannerInputType1; }
            set
            {
                if (_ScannerInputType1 != value)
                {
                    _ScannerInputType1 = value;
                    // Slot 1's input type is stored under SettingsManager.ScannerInputType, which
                    // has no numeric suffix.
                    SettingsManager.ScannerInputType = _ScannerInputType1;
                }
            }
        }
        internal int ScannerInputType2
        {
            get { return _ScannerInputType2; }
            set
            {
                if (_ScannerInputType2 != value)
                {
                    _ScannerInputType2 = value;
                    SettingsManager.ScannerInputType2 = _ScannerInputType2;
                }
            }
        }

    }
}
