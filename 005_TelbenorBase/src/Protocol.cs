using System;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    /// <summary>
    /// Shared constants, codes, record layouts and framing helpers for talking to the readers;
    /// packet layouts here are byte-exact and must match the device.
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// Largest payload WrapSmallData accepts; with the 6 framing bytes a wrapped packet is at
        /// most 1026 bytes, the limit UnwrapSmallData checks.
        /// </summary>
        public const int BLOCK_SIZE = 1020;
        public const int S_OK = 0;
        /// <summary>
        /// Byte sizes of the packed CMDPKT (16), ACKPKT (8) and RESULTPKT (14) layouts below;
        /// change them together with the field lists.
        /// </summary>
        public const int CMDSIZE = 16;
        public const int ACKSIZE = 8;
        public const int EXERETSIZE = 14;

        /// <summary>
        /// Header bytes: commands start STX1 STX2, results STX2 STX1, acks STX4 STX3 and data
        /// packets STX3 STX4, so the order tells the packet kind.
        /// </summary>
        public const byte STX1 = 0x55;
        public const byte STX2 = 0xAA;
        public const byte STX3 = 0x5A;
        public const byte STX4 = 0xA5;

        public const ushort CMD_ANS_BUSY = 0x0002;
        public const ushort CMD_ANS_ACK =	0x0001;
        public const ushort CMD_ANS_NAK =	0x0000;
        

        /// <summary>
        /// Size in bytes of one fingerprint template.
        /// </summary>
        public const int FP_TEMPLATE_SIZE = 1404;
        /// <summary>
        /// Matches the packed size of FP_ENUMERATE: a 4-byte ID plus four single bytes.
        /// </summary>
        public const int FP_ENUMERATE_SIZE = 8;

        public const Byte MGR_NORMAL = 0;
        public const Byte MGR_DURESS = 0x80;
        public const Byte MGR_INTRUDER = 0x81;

        /// <summary>
        /// Image sizes in pixels; GrayImage.ImageToBinary accepts only the IMG_CX by IMG_CY size,
        /// 256 by 256, or 65536 bytes.
        /// </summary>
        public const int VENUS_IMG_CX = 272;
        public const int VENUS_IMG_CY = 400;
        public const int IMG_CX = 256;
        public const int IMG_CY = 256;

        public const int MERCURY_IMG_CX = 280;
        public const int MERCURY_IMG_CY = 352;
        public const int CARD_REG_MAX = 500000;
        public const byte FP_INVALID = 0;
        /// <summary>
        /// LOG spans 20 bytes and LOGREV3 16, so a log block is cut into records of the size that
        /// matches the reader's format.
        /// </summary>
        public const int ALOG_SIZE = 20;
        public const int ALOG_SIZE_REV3 = 16;

        /// <summary>
        /// Several OEM_ names share a value with an earlier member (OEM_CMD_SEND_WIEGAND equals
        /// SEND_WIEGAND, 0x1026), so a switch or ToString on this enum cannot tell them apart.
        /// </summary>
        public enum CMD : ushort
        {
            OPEN = 0x1001,
            CLOSE = 0x1002,

            ENUMERATE = 0x1003,
            ENUMERATE_READ_USERINFO = 0x1004,
            ENUMERATE_WRITE_USERINFO = 0x1005,

            CAPTUREIMG = 0x1006,
            ISFINGER = 0x1007,
            IMAGERAW_GET = 0x1008,
            IMAGE256_GET = 0x1009,
            IMAGE256_PUT = 0x100A,

            TEMPLATE_ENROLL = 0x100B,
            TEMPLATE_IDENTIFY = 0x100C,
            TEMPLATE_VERIFY = 0x100D,
            TEMPLATE_INDEX_READ = 0x100E,
            TEMPLATE_INDEX_WRITE = 0x100F,

            DELETE = 0x1010,
            DELETEALL = 0x1011,

            ENROLL_START = 0x1012,
            ENROLL_NTH = 0x1013,
            ENROLL_END = 0x1014,

            IMAGE256_IDENTIFY = 0x1015,
            IMAGE256_VERIFY = 0x1016,

            ENUM_ENROLL_COUNT = 0x1017,
            ENUM_SEARCH_POS = 0x1018,
            ENUM_CHECK_POS = 0x1019,
            ENUM_SEARCH_ID = 0x101A,
            ENUM_CHECK_ID = 0x101B,

            LOG_GET_COUNT = 0x101C,
            LOG_GET = 0x101D,
            LOG_GET_ALL = 0x101E,
            LOG_DELETE_ALL = 0x101F,			

            POLLING_MODE = 0x1020,

            HEATER_SET = 0x1021,
            LED_OUT = 0x1022,
            BEEP_OUT = 0x1023,
            TRIGGER = 0x1024,
            LAST_SPOOF = 0x1025,

            SEND_WIEGAND = 0x1026,
            GET_DENIED_WIEGAND = 0x1027,
            SET_DENIED_WIEGAND = 0x1028,

            GET_KEEPALIVE_TIME = 0x1029,
            SET_KEEPALIVE_TIME = 0x102A,

            GET_TIMEZONE = 0x102B,
            SET_TIMEZONE = 0x102C,

            GET_USERTZ = 0x102D,
            SET_USERTZ = 0x102E,

            GENERAL_OPERATION_XML = 0x2000,
            RESTART = 0x2001,
            FW_UPGRADE = 0x2002,
            SETTINGS_GET = 0x2003,
            SETTINGS_SET = 0x2004,
            MAC_SET = 0x2005,

            DEVICE_TIME_GET = 0x2006,			
            DEVICE_TIME_SET = 0x2007,

            ALL_LOAD_ENROLL = 0x2008,
            ALL_SAVE_ENROLL = 0x2009,
            ALL_LOAD_LOG = 0x200A,
            ALL_SAVE_LOG = 0x200B,

            OEM_CMD_SEND_WIEGAND = 0x1026,
            OEM_CMD_GET_DENIED_WIEGAND = 0x1027,
            OEM_CMD_SET_DENIED_WIEGAND = 0x1028,

            OEM_CMD_TEST_NET = 0x2100,

            ENROLL_START_CARD = 0x1112,
            ENROLL_END_CARD = 0x1114,

            OEM_CMD_ALL_LOAD_ENROLL = 0x2008,
            OEM_CMD_ALL_SAVE_ENROLL = 0x2009,

            OEM_CMD_LED_OUT = 0x1022,

            CMD_MEX_LEDBUZ = 0x62,

            OEM_CMD_RED_FLAG_COMMIT = 0x102F,
            OEM_CMD_RED_FLAG_REMOVE = 0x1030,
            OEM_CMD_RED_FLAG_GET = 0x1031,
            OEM_CMD_INDEXID = 0x1033,
            OEM_CMD_DUALCARD_WRITE = 0x1034,
            OEM_CMD_DUALCARD_READ = 0x1035,

            CMD_HEAD_RESET      = 0x65,
            CMD_APP_RESTART     = 0x66,

            NEWSETTINGS_GET     = 0x200C,
            NEWSETTINGS_SET     = 0x200D
        }

        public enum CMD_INTERNAL : ushort
        {            
            CHECK_LIVE = 0x51,
            CHECK_PWD = 0x52,
        }


        
        /// <summary>
        /// Error codes are signed 16-bit; device errors are small negatives and host side errors
        /// run from -100 down.
        /// </summary>
        public enum ERR : Int16
        {
            SUCCESS = 0, //0x00
            FAIL = -1,
            NOT_PRESSED = -2,
            CAP_TIMEOUT = -3,
            IDENTIFY = -4,
            VERIFY = -5,
            INDEX = -6,
            NTH_ERR = -7,
            BAD_FINGER = -8,
            MERGE = -9,
            DOUBLED = -10,
            ENROLLED_POS = -11,
            NOT_ENROLLED_POS = -12,
            DEV_ERR = -13,			
            SPOOF = -20,

            CANT_OPEN = -100,
            SEND_ERROR = -101,
            RECV_ERROR = -102,
            CANT_OPEN_BUSY = -103,
            DB_OVERFLOW = -104,
            DB_EMPTY = -105,
            NULL_IMAGES = -106


        }

        /// <summary>
        /// The code is cut to 16 bits before matching, so only the low 16 bits count; 0x1FFFF maps
        /// to -1, FAIL. NULL_IMAGES and any unlisted code fall through to "Unknown error!".
        /// </summary>
        public static string ErrorString(int nErrCode)
        {
            switch ((ERR)(Int16)nErrCode)
            {
                case ERR.SUCCESS:
                    return "Success!";
                case ERR.FAIL:
                    return "Failed!";
                case ERR.NOT_PRESSED:
                    return "Finger not pressed!";
                case ERR.CAP_TIMEOUT:
                    return "Capture timeout!";
                case ERR.IDENTIFY:
                    return "Fingerprint not found while identifying!";
                case ERR.VERIFY:
                    return "Fingerprint not found while verifying!";
                case ERR.INDEX:
                    return "Out of range!";
                case ERR.NTH_ERR:
                    return "Can't enroll, invalid order!";
                case ERR.BAD_FINGER:
                    return "Feature extraction error!";
                case ERR.MERGE:
                    return "Can't enroll, merge error!";
                case ERR.DOUBLED:
                    return "Already enrolled fingerprint!";
                case ERR.ENROLLED_POS:
                    return "Already enrolled index!";
                case ERR.NOT_ENROLLED_POS:
                    return "Not enrolled index!";
                case ERR.DEV_ERR:
                    return "Device error!";
                case ERR.SPOOF:
                    return "Spoof fingerprint!";
                case ERR.CANT_OPEN:
                    return "Can't connect!";
                case ERR.SEND_ERROR:
                    return "Sending error!";
                case ERR.RECV_ERROR:
                    return "Receiving error!";
                case ERR.CANT_OPEN_BUSY:
                    return "Busy!";
                case ERR.DB_OVERFLOW:
                    return "Database overflow!";
                case ERR.DB_EMPTY:
                    return "Database empty!";
            }

            return "Unknown error!";
        }

        /// <summary>
        /// Only the low 16 bits of logact are matched; values outside LOGACT give "Unknown".
        /// </summary>
        public static string LogactString(int logact)
        {
            switch ((LOGACT)(ushort)logact)
            {
                case LOGACT.GRANTED:
                    return "GRANTED";
                case LOGACT.ENROLL:
                    return "ENROLL";
                case LOGACT.USERINFO_CHANGED:
                    return "USERINFO_CHANGED";
                case LOGACT.DELETE:
                    return "DELETE";
                case LOGACT.DELETE_ALL:
                    return "DELETE_ALL";
                case LOGACT.BOOT:
                    return "BOOT";
                case LOGACT.DENIED:
                    return "DENIED";
                case LOGACT.HID_GRANTED:
                    return "HID_GRANTED";
                case LOGACT.HID_DENIED:
                    return "HID_DENIED";
                case LOGACT.TRIGGED:
                    return "TRIGGED";
                case LOGACT.TAMPER:
                    return "TAMPER";
                case LOGACT.TEMP:
                    return "TEMP";
                case LOGACT.GANTED_FP_CARD:
                    return "GRANTED FP CARD";
                case LOGACT.DENIED_FP_CARD:
                    return "DENIED FP CARD";
                case LOGACT.HEAD_VOLTAGE:
                    return "HEAD VOLTAGE";
                case LOGACT.GRANTED_DUAL:
                    return "GRANTED DUAL";
                case LOGACT.DENIED_DUAL:
                    return "DENIED DUAL";
                case LOGACT.FLAG_SET:
                    return "FLAG SET";
                case LOGACT.FLAG_REMOVE:
                    return "FLAG REMOVE";
                case LOGACT.DENIED_FLAG:
                    return "DENIED FLAG";
                default:
                    return "Unknown";
            }
        }



        /// <summary>
        /// Members count up from 0 in declaration order, so inserting or reordering one shifts
        /// every later code.
        /// </summary>
        public enum LOGACT : ushort
        {
            GRANTED = 0,
            ENROLL,
            USERINFO_CHANGED,
            DELETE,
            DELETE_ALL,
            BOOT,
            DENIED,
            HID_GRANTED,
            HID_DENIED,
            TRIGGED,
            TAMPER,
            TEMP,
            GANTED_FP_CARD,
            DENIED_FP_CARD,
            HEAD_VOLTAGE,
            GRANTED_DUAL,
            DENIED_DUAL,
            FLAG_SET,
            FLAG_REMOVE,
            DENIED_FLAG
        }

        public struct USER_INFOR
        {
            public Byte byManager;
            public Byte byFingerNum;
            public ushort Reserved;
        }

        /// <summary>
        /// Pack = 1 keeps the layout at 8 bytes with no padding after ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FP_ENUMERATE
        {
            public Int32 ID;
            public Byte Valid;
            public Byte Manager;
            public Byte FingerNum;
            public Byte Reserved;
        }

        /// <summary>
        /// Explicit layout overlays fields: bytes 16 to 19 read either as dwSpoofValue or as
        /// byManager, byFingerNum and Reserved, and HidCsn covers bytes 8 to 15 on top of dwId and
        /// dwId2. Which view is meaningful depends on wAction.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = ALOG_SIZE)]
        public struct LOG
        {
            [FieldOffset(0)]
            public uint dwSeconds;
            [FieldOffset(4)]
            public ushort wAction;
            [FieldOffset(6)]
            public ushort wIndex;
            /// <summary>
            /// Only 2 bytes wide, so bytes 10 and 11 are read only through HidCsn.
            /// </summary>
            [FieldOffset(8)]
            public ushort dwId;
            [FieldOffset(12)]
            public int dwId2;
            [FieldOffset(16)]
            public uint dwSpoofValue;
            [FieldOffset(16)]
            public byte byManager;
            [FieldOffset(17)]
            public byte byFingerNum;
            [FieldOffset(18)]
            public ushort Reserved;

            [FieldOffset(8)]
            public ulong HidCsn;
        }

        /// <summary>
        /// 16-byte log form: dwId is a full 4 bytes and the spoof overlay moves to bytes 12 to 15,
        /// with no card field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct LOGREV3
        {
            [FieldOffset(0)]
            public uint dwSeconds;
            [FieldOffset(4)]
            public ushort wAction;
            [FieldOffset(6)]
            public ushort wIndex;
            [FieldOffset(8)]
            public uint dwId;
            [FieldOffset(12)]
            public uint dwSpoofValue;
            [FieldOffset(12)]
            public byte byManager;
            [FieldOffset(13)]
            public byte byFingerNum;
            [FieldOffset(14)]
            public ushort Reserved;
        }

        /// <summary>
        /// Packed to 16 bytes with CheckSum as the last two bytes, which FillCsum depends on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class CMDPKT
        {
            public Byte Head1;
            public Byte Head2;
            public ushort DeviceID;
            public ushort Reserved;
            public ushort Command;
            public uint LongParam;
            public ushort ShortParam;
            public ushort CheckSum;
            public CMDPKT()
            {
            }

            public CMDPKT(ushort deviceID, ushort cmd, ushort shortParam, uint longParam)
            {
                Head1 = Protocol.STX1;
                Head2 = Protocol.STX2;
                DeviceID = deviceID;
                // This fixed value is sent in every command built here; keep it as is.
                Reserved = 0x1979;
                Command = cmd;
                ShortParam = shortParam;
                LongParam = longParam;
                // Left at 0 here; Serialize writes the real sum after marshalling.
                CheckSum = 0;
            }

            public byte[] Serialize()
            {
                byte[] pkt = RawSerializer<CMDPKT>.RawSerialize(this);
                Protocol.FillCsum(pkt);
                return pkt;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class ACKPKT
        {
            public Byte Head1;
            public Byte Head2;
            public ushort DeviceID;
            public ushort Acknowledge;
            public ushort CheckSum;
            /// <summary>
            /// Fields are copied in even when the check fails, so the caller can still look at a
            /// rejected packet.
            /// </summary>
            public bool Deserialize(Byte[] arr, ushort deviceID)
            {
                ACKPKT pkt = RawSerializer<ACKPKT>.RawDeserialize(arr);

                this.Head1 = pkt.Head1;
                this.Head2 = pkt.Head2;
                this.DeviceID = pkt.DeviceID;
                this.Acknowledge = pkt.Acknowledge;
                this.CheckSum = pkt.CheckSum;

                // CheckCsum zeroes the last two bytes of arr, so the caller's buffer is changed
                // after this call.
                if (Protocol.CheckCsum(arr) && Head1 == Protocol.STX4 && Head2 == Protocol.STX3 && DeviceID == deviceID)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class RESULTPKT
        {
            public Byte Head1;
            public Byte Head2;
            public ushort DeviceID;
            public ushort Reserved;
            public ushort ShortResult;
            public uint LongResult;
            public ushort CheckSum;
            /// <summary>
            /// As in ACKPKT, fields are filled before validation and arr loses its checksum bytes.
            /// </summary>
            public bool Deserialize(Byte[] arr, ushort deviceID)
            {
                RESULTPKT pkt = RawSerializer<RESULTPKT>.RawDeserialize(arr);

                this.Head1 = pkt.Head1;
                this.Head2 = pkt.Head2;
                this.DeviceID = pkt.DeviceID;
                this.Reserved = pkt.Reserved;
                this.ShortResult = pkt.ShortResult;
                this.LongResult = pkt.LongResult;
                this.CheckSum = pkt.CheckSum;

                if (Protocol.CheckCsum(arr) && Head1 == Protocol.STX2 && Head2 == Protocol.STX1 && DeviceID == deviceID)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        public class TelbenorException : Exception
        {
        }

        /// <summary>
        /// Checksum is the 16-bit wrapping sum of all bytes with the last two taken as zero, stored
        /// little-endian in those two bytes. Bytes 0x55 and 0xAA alone give 0x00FF, stored as FF
        /// 00.
        /// </summary>
        public static void FillCsum(Byte[] arr)
        {
            int n = arr.Length;
            if (n < 2)
                return;

            // Old checksum bytes must be cleared first, or they would count in the sum.
            arr[n - 2] = arr[n - 1] = 0x00;
            UInt16 uSum = 0;

            foreach (Byte b in arr)
                uSum += b;

            arr[n - 2] = (Byte)(uSum & 0xFF);
            arr[n - 1] = (Byte)((uSum >> 8) & 0xFF);
        }

        /// <summary>
        /// Rebuilds the sum the same way as FillCsum; arrays under 2 bytes always fail.
        /// </summary>
        public static bool CheckCsum(Byte[] arr)
        {
            int n = arr.Length;
            if (n < 2)
                return false;

            UInt16 uExistedSum = (UInt16)(arr[n - 2] + arr[n - 1] * 256);
            // Needed so the sum matches FillCsum, but it overwrites the caller's checksum bytes.
            arr[n - 2] = arr[n - 1] = 0x00;
            UInt16 uSum = 0;

            foreach (Byte b in arr)
                uSum += b;

            return uExistedSum == uSum;
        }

        /// <summary>
        /// Data packet is STX3, STX4, device ID low and high, payload, then 2 checksum bytes;
        /// returns the payload or null on bad length, header, device or sum. A 6-byte packet yields
        /// an empty payload.
        /// </summary>
        public static Byte[] UnwrapSmallData(Byte[] arr, ushort deviceID)
        {
            // Below 6 bytes there is no room for the framing; above 1026 the payload would exceed
            // BLOCK_SIZE.
            if (arr.Length < 6 || arr.Length > 1026)
                return null;

            ushort wDevId = (ushort)(arr[2] + arr[3] * 256);

            if (CheckCsum(arr) && arr[0] == Protocol.STX3 && arr[1] == Protocol.STX4 && wDevId == deviceID)
            {
                Byte[] realArr = new Byte[arr.Length - 6];
                Array.Copy(arr, 4, realArr, 0, arr.Length - 6);
                return realArr;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns null when the payload is over BLOCK_SIZE; an empty payload gives a 6-byte
        /// packet.
        /// </summary>
        public static Byte[] WrapSmallData(Byte[] arr, ushort deviceID)
        {
            if (arr.Length > Protocol.BLOCK_SIZE)		// overloaded
                return null;

            Byte[] pkt = new Byte[arr.Length + 6];

            Array.Copy(arr, 0, pkt, 4, arr.Length);

            pkt[0] = Protocol.STX3;
            pkt[1] = Protocol.STX4;
            // Device ID is written little-endian, the order UnwrapSmallData reads it back.
            pkt[2] = (Byte)(deviceID & 0xff);
            pkt[3] = (Byte)((deviceID >> 8) & 0xff);

            // Checksum goes last, after every other byte is in place.
            Protocol.FillCsum(pkt);

            return pkt;
        }

        /// <summary>
        /// Marshalled byte for byte, so field order, types and the fixed array sizes make up the
        /// wire layout; arrays must keep their SizeConst lengths.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class SETTING
        {
            public uint dwBuildNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] szFWVer = new Byte[32];
            public Int32 nMaxEnrollCount;
            public Int32 nGlogMaxCount;
            public uint dwSeconds;
            public uint dwMachineID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Byte[] byMACaddr = new Byte[6];
            public ushort wPortNum;
            public uint dwCommPassword;
            public uint ipAddress;
            public uint ipSubnetMask;
            public uint ipDefaultGateway;
            public Int32 ipIsDHCP;
            public Int32 bLedOut;
            public Int32 bBeepOut;
            public Int32 bTouchUse;
            public Int32 nWiegandType;
            public uint dwSpoofThreshold;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] cHostName = new Byte[32];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] szFWVerH1 = new Byte[32];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] szFWVerH2 = new Byte[32];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] szFWVerMain = new Byte[32];
        }

        /// <summary>
        /// Packed 64-byte block of sixteen 4-byte fields; keep the count and order when adding to
        /// it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class NEWSETTING
        {
            public Int32 newLEDOnOff;
            public Int32 newDeniedWiegand;
            public Int32 newStartupWiegand;
            public Int32 newTamperWiegand;
            public Int32 newThreshold;
            public Int32 newTimeout;

            public Int32 CardMode;      // 0 : Use card only,   2 : Use card with template
            public Int32 DualAuthMode;  // 0 : Use Single authentication mode,     1 : Use Dual authentication mode
            public Int32 TemplateOnCard;    // 0: Store template in Database,      1: Store template on Card
            public Int32 ExtractionMode; // For Mercury template,    0 : Conventional,   1 : Advanced
            public Int32 HeaterControl;  // For Mercury heater control    0 : Off,    1 : On
            public Int32 Rev3Mode;        // 0 : Rev2,      1 : Rev3
            public uint NTPserverIP;       // IP of NTP Server
            public uint NTPperiod;        // in seconds
            public Int32 newRedundant4;
            public Int32 newRedundant5;
        }

        /// <summary>
        /// Same as SETTING up to cHostName but without the three trailing version fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class SETTINGREV3
        {
            public uint dwBuildNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] szFWVer = new Byte[32];
            public Int32 nMaxEnrollCount;
            public Int32 nGlogMaxCount;
            public uint dwSeconds;
            public uint dwMachineID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Byte[] byMACaddr = new Byte[6];
            public ushort wPortNum;
            public uint dwCommPassword;
            public uint ipAddress;
            public uint ipSubnetMask;
            public uint ipDefaultGateway;
            public Int32 ipIsDHCP;
            public Int32 bLedOut;
            public Int32 bBeepOut;
            public Int32 bTouchUse;
            public Int32 nWiegandType;
            public uint dwSpoofThreshold;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] cHostName = new Byte[32];
        }

        public const int DEVDISCOVER_PORT = 20517;

        /// <summary>
        /// Discovery datagrams are accepted only when all three magic values match.
        /// </summary>
        public const uint DEVDISCOVER_MAGICDEVTYPE =       0x4f564549;  // "TELBENOR"
        public const uint DEVDISCOVER_REQUEST_MAGIC1 =    0x0c58380d;
        public const uint DEVDISCOVER_REQUEST_MAGIC2 =    0xea8b42b2;
        public const uint DEVDISCOVER_RESPONSE_MAGIC1 =   0xaa8fcb84;
        public const uint DEVDISCOVER_RESPONSE_MAGIC2 =   0x05fece87;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class DeviceDiscoverRequest
        {
            public uint magic1;
            public uint magic2;
            public uint magicDevType;
            public DeviceDiscoverRequest()
            {
                magic1 = DEVDISCOVER_REQUEST_MAGIC1;
                magic2 = DEVDISCOVER_REQUEST_MAGIC2;
                magicDevType = DEVDISCOVER_MAGICDEVTYPE;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class DeviceDiscoverResponse
        {
            public uint magic1;
            public uint magic2;
            public uint magicDevType;
            public uint dwDevId;
            public uint dwip;
            public uint dwport;
            public uint dwpwd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] cHostName = new Byte[32];

            public bool Check()
            {
                return magic1 == DEVDISCOVER_RESPONSE_MAGIC1 && magic2 == DEVDISCOVER_RESPONSE_MAGIC2 && magicDevType == DEVDISCOVER_MAGICDEVTYPE;
            }
        }
    }
       
}
