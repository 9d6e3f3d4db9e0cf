/*
 * Holds one stored mapping between raw scanned data and a user or issuable item, tagged with the
 * kind of device that read it, plus created and last-used dates. Lookups call IsEqual, which
 * matches only when both the device type and the byte content agree. DeviceTypeName, DisplayDate
 * and CreateDescription build display text from the stored fields. The static helpers turn
 * DeviceScannerType values into labels, and GetDeviceTypeNames builds an HTML-style list of the
 * types not excluded.
 */
using FenraFen.Peripherals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fox.ORM.Classes
{
    public class DeviceMediaMapping
    {
        /// <summary>
        /// Starts empty so Description reads as an empty string until it is set or
        /// CreateDescription runs.
        /// </summary>
        private string _Description = "";


        #region Properties
            private Guid? _DeviceMediaMappingId = null;
            public Guid? DeviceMediaMappingId
            {
                get { return _DeviceMediaMappingId; }
                set { _DeviceMediaMappingId = value; }
            }
            private byte[] _MappingData;
            public byte[] MappingData
            {
                get { return _MappingData; }
                set { _MappingData = value; }
            }

            private Guid? _UserId = null;
            public Guid? UserId
            {
                get
                {
                    return _UserId;
                }
                set
                {
                    _UserId = value;
                }
            }

            private Guid? _IssuableItemId = null;
            public Guid? IssuableItemId
            {
                get
                {
                    return _IssuableItemId;
                }
                set
                {
                    _IssuableItemId = value;
                }
            }

            public string Description
            {
                get
                {
                    return _Description;
                }
                set
                {
                    _Description = value;
                }
            }

            private DeviceScannerType _DeviceType;
            public DeviceScannerType DeviceType
            {
                get
                {
                    return _DeviceType;
                }
                set
                {
                    _DeviceType = value;
                }
            }

            /// <summary>
            /// Worked out from _DeviceType on each read and never stored, so it always follows the
            /// current DeviceType.
            /// </summary>
            public string DeviceTypeName
            {
                get
                {
                    return GetDeviceTypeName(_DeviceType);
                }
            }

            private DateTime? _CreatedDate = null;
            public DateTime? CreatedDate
            {
                get
                {
                    return _CreatedDate;
                }
                set
                {
                    _CreatedDate = value;
                }
            }

            private DateTime? _LastUsedDate = null;
            public DateTime? LastUsedDate
            {
                get
                {
                    return _LastUsedDate;
                }
                set
                {
                    _LastUsedDate = value;
                }
            }

            /// <summary>
            /// Last-used date takes priority over created date; with neither set the result is an
            /// empty string. Dates use the current culture's short format, so the text depends on
            /// the thread culture.
            /// </summary>
            public string DisplayDate
            {
                get
                {
                    string result = "";
                    if (_LastUsedDate.HasValue)
                    {
                        result = string.Format("Last Used: {0}", _LastUsedDate.Value.ToShortDateString());
                    }
                    else if (_CreatedDate.HasValue)
                    {
                        result = string.Format("Created: {0}", _CreatedDate.Value.ToShortDateString());
                    }
                    return result;
                }
            }
        #endregion

        #region Statics
            public static string GetDeviceTypeNames()
            {
                StringBuilder sb = new StringBuilder();
                // These five types are left out of the list; every other DeviceScannerType member
                // is included.
                List<DeviceScannerType> unsupportedTypes =
                    new List<DeviceScannerType>()
                    {
                    DeviceScannerType.BarcodeScaner,
                    DeviceScannerType.USBBarcodeScanner,
                    DeviceScannerType.Camera,
                    DeviceScannerType.MIFARE,
                    DeviceScannerType.telbenorReader
                    };

                // Enum.GetValues returns members in order of their underlying values, which sets
                // the order of the lines.
                foreach (DeviceScannerType type in Enum.GetValues(typeof(DeviceScannerType)))
                {
                    if (!unsupportedTypes.Contains(type))
                    {
                        // Each name is the enum identifier, not the label from GetDeviceTypeName,
                        // followed by "<br>" and a newline from AppendLine.
                        sb.AppendLine(type.ToString() + "<br>");
                    }
                }
                return sb.ToString();
            }
            public static string GetDeviceTypeName(DeviceScannerType deviceScannerType)
            {
                string result = "";
                // Maps each known type to a display label. BarcodeScaner falls through with the
                // initial empty string, and any value not listed gets "Unknown".
                switch (deviceScannerType)
                {
                    case DeviceScannerType.BarcodeScaner:
                        break;
                    case DeviceScannerType.IDCardScanner:
                        result = "Barcode";
                        break;
                    case DeviceScannerType.Camera:
                        result = "Camera Barcode";
                        break;
                    case DeviceScannerType.telbenorReader:
                        result = "TELBENOR";
                        break;
                    case DeviceScannerType.MIFARE:
                        result = "MIFARE/iCLASS";
                        break;
                    case DeviceScannerType.USBBarcodeScanner:
                        result = "USB Barcode";
                        break;
                    case DeviceScannerType.PaxtonCard:
                        result = "Paxton Card";
                        break;
                    default:
                        result = "Unknown";
                        break;
                }
                return result;
            }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns true only when the device type matches and both arrays are non-null with the
        /// same length and the same bytes in order. For example, {1,2} against a stored {1,2,3}
        /// fails on length, and a null on either side always gives false.
        /// </summary>
        public bool IsEqual(byte[] dataArray, DeviceScannerType deviceScannerType)
        {
            bool result = false;
            if (DeviceType == deviceScannerType)
            {
                if (dataArray != null && _MappingData != null)
                {
                    result = dataArray.SequenceEqual(_MappingData);
                }
            }
            return result;
        }

        /// <summary>
        /// Any non-null prefix is written with its ToString through string.Format. With no prefix
        /// the device label is used; for PaxtonCard that gives "Paxton Card - " followed by today's
        /// short date. For BarcodeScaner the label is empty, so the text starts with " - ".
        /// </summary>
        public void CreateDescription(object prefix = null)
        {
            if (prefix == null)
            {
                prefix = GetDeviceTypeName(_DeviceType);
            }
            // Overwrites any earlier description. It uses the local clock at call time, not
            // CreatedDate.
            _Description = string.Format("{0} - {1}", prefix, DateTime.Now.ToShortDateString());
        }
        #endregion
    }
}
