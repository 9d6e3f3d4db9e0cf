/*
 * Provides conversion helpers for MAC and IPv4 addresses, for zero-terminated byte strings and for
 * a day-count calendar, plus RawSerializer, which copies structs to and from byte buffers by their
 * raw memory layout. The calendar numbers days from 1 at January 1 of year 0 and treats every year
 * divisible by 4 as a leap year. RtcYMD2Days and RtcDays2YMD are inverses, and
 * RtcGetSecondsForWindows and RtcSeconds2YMDHMS share that base. RawSerializer keeps the managed
 * arrays pinned only for the length of each copy.
 */
using System;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    public static class Util
    {
        // 判断是否是16进制数，非常直观
        internal static bool isxdigit(char c)//16进制判断
        {
            // Accepts only uppercase A to F, so callers must uppercase first, as MacAddrFromStr
            // does.
            return (c >= '0' && c <= '9' || c >= 'A' && c <= 'F');
        }

        // 转换到16进制数
        internal static int xdigit2i(char c)
        {
            // Assumes c has already passed isxdigit; any other character gives a meaningless
            // value.
            if (c >= '0' && c <= '9')
            {
                return (c - '0');
            }
            else
            {
                return (c - 'A' + 10);
            }
        }

        // byte数组型的mac地址转换到字符串型
        public static string MacAddr2Str(byte[] byMacAddr)
        {
            // 限定：byMacAddr数组的长度必须等于6
            return (string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                byMacAddr[0], byMacAddr[1], byMacAddr[2],
                byMacAddr[3], byMacAddr[4], byMacAddr[5]));
        }

        // 是字符串型的mac地址转换到byte数组型，
        // 注意szMacAddr的大小写不敏感：0A-00-0A-00-FE-00 和 0a-00-0a-00-fe-00
        // 是相同的。“-”必须的，地址只有12位，不够12位的话前面应该补0
        public static Byte[] MacAddrFromStr(string szMacAddr)
        {
            int i;

            // Seventeen characters means six two-digit groups and five hyphens; any other length
            // returns null.
            if (szMacAddr.Length != 17)
            {
                return null;
            }

            string szMac;
            // The appended hyphen lets every group, including the last, be checked as digit,
            // digit, hyphen at offsets i*3 to i*3+2.
            szMac = szMacAddr + "-";
            szMac = szMac.ToUpper();

            for (i = 0; i < 6; i++)
            {
                if (!isxdigit(szMac[i * 3]) ||
                    !isxdigit(szMac[i * 3 + 1]) ||
                    szMac[i * 3 + 2] != '-')
                {
                    return null;
                }
            }

            Byte[] byMacAddr = new Byte[6];
            for (i = 0; i < 6; i++)
            {
                // Each pair is the high nibble times 16 plus the low nibble, e.g. 'A','F' gives
                // 10*16+15 = 175.
                byMacAddr[i] = (byte)(xdigit2i(szMac[i * 3]) * 16 + xdigit2i(szMac[i * 3 + 1]));
            }
            return (byMacAddr);
        }

        // 把没有符号的数转换成为ip地址字符串，如192.168.0.98
        public static string IpAddr2Str(UInt32 ip)
        {
            // The high byte is printed first, so 0xC0A80062 gives 192.168.0.98.
            return (string.Format("{0}.{1}.{2}.{3}", (Byte)((ip >> 24) & (0x000000ff)),
            (Byte)((ip >> 16) & (0x000000ff)),
            (Byte)((ip >> 8) & (0x000000ff)),
            (Byte)((ip >> 0) & (0x000000ff)) ));
        }

        public static UInt32 IpAddrFromStr(string ip)
        {
            UInt32 nIp = (UInt32)PInvoke.inet_addr(ip);

            // Reverses the four bytes of the inet_addr result, e.g. 0x6200A8C0 becomes 0xC0A80062,
            // the order IpAddr2Str expects.
            nIp = (((nIp >> 24) & 0x000000ff) + (((nIp >> 16) & 0x000000ff) << 8) + (((nIp >> 8) & 0x000000ff) << 16) + ((nIp & 0x000000ff) << 24));
            return (nIp);
        }

        // byte数组到字符串
        public static string StringFromByteArray(byte[] data)
        {
            string str = "";

            // Each byte becomes the char with the same code, and the first zero byte ends the
            // string; with no zero byte the whole array is used.
            foreach (byte b in data)
            {
                if (b == 0) break;

                str = str + (char)b;
            }

            return (str);
        }

        public static void StringToByteArray(string s, byte[] data)
        {
            // Clearing first leaves every unused byte zero, so a shorter string is zero-terminated
            // for StringFromByteArray; a string that fills the buffer gets no terminator, and
            // longer strings are cut off. Only the low 8 bits of each char are kept.
            Array.Clear(data, 0, data.Length);

            int i = 0;
            foreach (char ch in s)
            {
                data[i++] = (byte)ch;
                if (i == data.Length) return;
            }
        }

        /// <summary>
        /// Month lengths for a non-leap year; callers add the February leap day themselves.
        /// </summary>
        static int[] rtcDaysPerMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        // 日期到天
        public static int RtcYMD2Days(int nYear, int nMonth, int nDay)
        {
            int i;
            int nDays = 0;

            // Year 0 is itself a leap year, so nYear full years hold (nYear-1)/4+1 leap days. For
            // example, year 1, January 1 gives 365+1, plus the day, = 367.
            if (nYear > 0) nDays = nYear * 365 + ((nYear - 1) / 4 + 1);

            for (i = 1; i < nMonth; i++) nDays += rtcDaysPerMonth[i - 1];

            // Example: year 0, March 1 gives 31+28 = 59, then the leap day and the day of the
            // month bring it to 61.
            if ((nYear % 4) == 0 && (nMonth > 2)) nDays++;

            nDays += (nDay);

            return nDays;
        }

        // 天到日期
        public static void RtcDays2YMD(int nDays, out int nYear, out int nMonth, out int nDay)
        {
            int nYearDays;

            nYear = 0; nMonth = 1;

            // Removes whole years while more days remain than the year holds, so 367 leaves day 1
            // of year 1; nDays below 1 gives day 0 instead of a real date.
            while (nDays > (nYearDays = (365 + ((nYear % 4) == 0 ? 1 : 0))))
            {
                nDays -= nYearDays;
                nYear++;
            }

            // Removes whole months the same way, with February at 29 days in leap years: 61 in
            // year 0 leaves 30 after January and 1 after February, giving March 1.
            while (nDays > (nYearDays = (rtcDaysPerMonth[nMonth - 1] + ((nMonth == 2 && (nYear % 4) == 0) ? 1 : 0))))
            {
                nDays -= nYearDays;
                nMonth++;
            }

            nDay = nDays;
        }

        // 绝对秒到日期
        public static void RtcSeconds2YMDHMS(UInt32 dwSeconds, out int nYear, out int nMonth, out int nDay, out int nHour, out int nMinute, out int nSecond)
        {
            int rem;

            // The seconds within the day give hour, minute and second, and the whole days plus 1
            // become the 1-based day count. For example, 31622400 seconds is 366 whole days, so
            // day 367, which is year 1, January 1, at 00:00:00.
            rem = (int)(dwSeconds % 86400);
            nHour = rem / 3600;
            rem %= 3600;
            nMinute = rem / 60;
            nSecond = rem % 60;

            RtcDays2YMD((int)(dwSeconds / 3600 / 24 + 1), out nYear, out nMonth, out nDay);
        }

        // 得到星期数，星期天是７，注意，ＰＣ机中的星期天是０，不能对等
        public static int RtcGetWeekDay(int nYear, int nMonth, int nDay)
        {
            // The result is always 1..7. Day count 1 (year 0, January 1) gives (1+4)%7+1 = 6.
            return ((RtcYMD2Days(nYear, nMonth, nDay) + 4) % 7) + 1;
        }

        // 得到月份所包含的天数
        public static int RtcGetDaysForMonth(int nYear, int nMonth)
        {
            int nDays;

            // nMonth must be 1 to 12, or the array index throws.
            nDays = rtcDaysPerMonth[nMonth - 1];

            if (nMonth == 2 && nYear % 4 == 0) nDays++;

            return nDays;
        }
        #region 基于windows
        //获得从2000.1.1至今的秒数（PC时间）
        public static UInt32 RtcGetSecondsForWindows()
        {
            int nYear = 0, nMonth = 0, nDay = 0, nHour = 0, nMinute = 0, nSecond = 0;
            int nSeconds;



            // step1. get system time
            System.DateTime dt = System.DateTime.Now;
            // Only the last two digits of the local year are kept, so each century maps onto years
            // 0 to 99 of the day count.
            nYear = dt.Year % 100;
            nMonth = dt.Month;
            nDay = dt.Day;
            nHour = dt.Hour;
            nMinute = dt.Minute;
            nSecond = dt.Second;

            // step2. calc the nSeconds
            nSeconds = (RtcYMD2Days(nYear, nMonth, nDay) - 1) * 24 * 3600;
            nSeconds += nHour * 3600;
            nSeconds += nMinute * 60;
            nSeconds += nSecond;

            return (UInt32)(nSeconds);
        }
        #endregion
    }


    /// <summary>
    /// Every method works in units of Marshal.SizeOf(T) bytes per element and copies the bytes in
    /// that layout order.
    /// </summary>
    public static class RawSerializer<T> where T : new()
        {
            //io服务器读取报警设置
            public static T RawDeserialize(byte[] rawData)
            {
                int rawSize = Marshal.SizeOf(typeof(T));
                // When rawData is shorter than one T, a default new T() is returned instead of
                // reading past the buffer.
                if (rawSize > rawData.Length)
                    return new T();
                // Pinning holds the array at a fixed address while PtrToStructure reads it; any
                // bytes beyond one T are ignored.
                GCHandle handle = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                IntPtr buffer = handle.AddrOfPinnedObject();
                T retobj = (T)Marshal.PtrToStructure(
                  buffer, typeof(T));

                handle.Free();
                return retobj;
            }
            //io服务器读取报警设置
            public static T[] RawDeserialize(byte[] rawData, int arrLength)
            {
                T[] objarr = new T[arrLength];
                int rawsize = Marshal.SizeOf(typeof(T));
                // When there is too little data, the returned array holds default elements rather
                // than null.
                if (rawsize * arrLength > rawData.Length)
                    return objarr;
                GCHandle handleSrc = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                // Pinning a T[] requires T to be blittable, otherwise GCHandle.Alloc throws
                // ArgumentException; the byte count passed is rawsize times the element count.
                GCHandle handleDst = GCHandle.Alloc(objarr, GCHandleType.Pinned);
            
                PInvoke.CopyMemory(handleDst.AddrOfPinnedObject(), handleSrc.AddrOfPinnedObject(), (uint)(rawsize * objarr.Length));

                handleSrc.Free();
                handleDst.Free();
                return objarr;
            }
            //io服务器读取报警设置
            public static bool RawDeserialize(T[] objarr, byte[] rawData)
            {
                int arrLength = objarr.Length;
                int rawsize = Marshal.SizeOf(typeof(T));
                // Fills the caller's array in place, and returns false without touching it when
                // rawData is too short.
                if (rawsize * arrLength > rawData.Length)
                    return false;
                GCHandle handleSrc = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle handleDst = GCHandle.Alloc(objarr, GCHandleType.Pinned);

                PInvoke.CopyMemory(handleDst.AddrOfPinnedObject(), handleSrc.AddrOfPinnedObject(), (uint)(rawsize * objarr.Length));

                handleSrc.Free();
                handleDst.Free();
                return true;
            }
            //相同指针，用于覆盖指定下标的数据
            public static bool RawDeserialize(T[] objarr,byte[] rawData,int index,int count)
            {
                int arrLength = objarr.Length;
                if ((index < 0)||(count<0) || (index + count) > arrLength)
                    return false;
                int rawsize = Marshal.SizeOf(typeof(T));
                if (rawsize * count > rawData.Length)
                    return false;
                GCHandle handleSrc = GCHandle.Alloc(rawData, GCHandleType.Pinned);
                GCHandle handleDst = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                // The destination starts index*rawsize bytes into the array, e.g. byte 16 for
                // index 2 with 8-byte elements, while rawData is always read from its start.
                PInvoke.CopyMemory(new IntPtr(handleDst.AddrOfPinnedObject().ToInt64() + index * rawsize), handleSrc.AddrOfPinnedObject(), (uint)(rawsize*count));

                handleSrc.Free();
                handleDst.Free();
                return true;
            }
            //PC机客户端写入报警设置
            public static byte[] RawSerialize(T item)
            {
                int rawsize = Marshal.SizeOf(typeof(T));
                byte[] rawdatas = new byte[rawsize];
                GCHandle handle = GCHandle.Alloc(rawdatas, GCHandleType.Pinned);
                Marshal.StructureToPtr(item, handle.AddrOfPinnedObject(), false);
                handle.Free();
                return rawdatas;
            }
            //PC客户端写入多个报警设置
            public static byte[] RawSerialize(T[] objarr)
            {
                int rawsize = Marshal.SizeOf(typeof(T));
                // The result is exactly rawsize times the element count, so an empty array gives
                // an empty buffer.
                byte[] rawdatas = new byte[(rawsize * objarr.Length)];
                GCHandle handleDst = GCHandle.Alloc(rawdatas, GCHandleType.Pinned);
                GCHandle handleSrc = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                PInvoke.CopyMemory(handleDst.AddrOfPinnedObject(), handleSrc.AddrOfPinnedObject(), (uint)(rawsize * objarr.Length));
                handleDst.Free();
                handleSrc.Free();
                return rawdatas;
            }
            //写入指定区间的数据(指针相同，带下标)
            public static byte[] RawSerialize(T[] objarr, int index, int count)
            {
                int arrLength = objarr.Length;
                if ((index < 0) || (count < 0) || (index + count) > arrLength)
                    return null;
                int rawsize = Marshal.SizeOf(typeof(T));
                byte[] rawdatas = new byte[(rawsize * count)];
                GCHandle handleDst = GCHandle.Alloc(rawdatas, GCHandleType.Pinned);
                GCHandle handleSrc = GCHandle.Alloc(objarr, GCHandleType.Pinned);
                // Reads count elements starting at element index, mirroring the offset in the
                // indexed RawDeserialize; an invalid range returns null.
                PInvoke.CopyMemory(handleDst.AddrOfPinnedObject(), new IntPtr(handleSrc.AddrOfPinnedObject().ToInt64() + index * rawsize), (uint)(rawsize * count));
                handleDst.Free();
                handleSrc.Free();
                return rawdatas;
            }
        }
    }
