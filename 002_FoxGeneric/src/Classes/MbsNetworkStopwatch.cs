/*
 * Measures network throughput over a timed interval. It samples the cumulative IPv4 byte counters
 * of all interfaces that are up, before and after, and turns the difference into megabits per
 * second. NetworkStopwatch makes one measurement per Start/Stop pair. BandwidthMonitor wraps one,
 * serialises calls on a per-instance lock, keeps a short history of up and down results and
 * averages it on demand. Reading the monitor's MbsDown or MbsUp also refreshes static string
 * copies that any caller can read through AverageMbsDown and AverageMbsUp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Diagnostics;

namespace FoxGeneric.Classes
{
    public class NetworkStopwatch
    {
        private Stopwatch _sw = new Stopwatch();

        private long _BytesReceivedBefore = 0;
        private long _BytesSentBefore = 0;
        private long _BytesReceivedAfter = 0;
        private long _BytesSentAfter = 0;

        private decimal _MbsDown = 0;
        private decimal _MbsUp = 0;

        private bool _NetworkUp = false;

        public void Start()
        {
            // A second Start while running is ignored, so the original baseline and timer are
            // kept. The counters must be zeroed here because GetIPv4Statistics adds to the values
            // it is given.
            if (!_sw.IsRunning)
            {
                _sw.Reset();

                _BytesReceivedBefore = 0;
                _BytesSentBefore = 0;
                _BytesReceivedAfter = 0;
                _BytesSentAfter = 0;

                _MbsDown = 0;
                _MbsUp = 0;

                GetIPv4Statistics(ref _BytesReceivedBefore, ref _BytesSentBefore);

                _sw.Start();
            }
        }

        public long Stop()
        {
            long lElapsed = 0;
            if (_sw.IsRunning)
            {
                _sw.Stop();
                // Only the after-sample decides NetworkUp; the flag returned by the before-sample
                // in Start is discarded.
                _NetworkUp = GetIPv4Statistics(ref _BytesReceivedAfter, ref _BytesSentAfter);

                CalculateSpeeds(_BytesReceivedBefore, _BytesReceivedAfter, _BytesSentBefore, _BytesSentAfter, _sw.ElapsedMilliseconds, ref _MbsDown, ref _MbsUp);

                lElapsed = _sw.ElapsedMilliseconds;
            }

            return lElapsed;
        }

        /// <summary>
        /// Converts byte deltas to megabits by dividing by 125,000 (8 bits per byte, 1,000,000 bits
        /// per megabit), then divides by seconds. Example: 2,500,000 bytes received over 2,000 ms
        /// gives 20 megabits / 2 s = 10. A zero elapsed time, or a delta that is zero or negative,
        /// leaves the output untouched, which is 0 after Start.
        /// </summary>
        private static void CalculateSpeeds(long BytesReceivedBefore, long BytesReceivedAfter, long BytesSentBefore, long BytesSentAfter, long timeElapsedms, ref decimal MbsDown, ref decimal MbsUp)
        {
            double BytesDownDifference = BytesReceivedAfter - BytesReceivedBefore;
            double BytesUpDifference = BytesSentAfter - BytesSentBefore;

            if (timeElapsedms > 0)
            {
                decimal timeElapsed = Convert.ToDecimal(timeElapsedms / 1000d);

                if (timeElapsed > 0)
                {
                    decimal bitsDown = Convert.ToDecimal(BytesDownDifference / (125000));
                    decimal bitsUp = Convert.ToDecimal(BytesUpDifference / (125000));

                    if (bitsDown > 0)
                        MbsDown = bitsDown / timeElapsed;

                    if (bitsUp > 0)
                        MbsUp = bitsUp / timeElapsed;
                }
            }

            return;
        }

        /// <summary>
        /// Adds the received and sent bytes of each interface whose status is Up onto the incoming
        /// values, and returns whether any such interface was found.
        /// </summary>
        private static bool GetIPv4Statistics(ref long BytesReceived, ref long BytesSent)
        {
            bool bNetworkUp = false;

            var nics = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface ni in nics)
            {
                if (ni.OperationalStatus == OperationalStatus.Up)
                {
                    if (!bNetworkUp)
                        bNetworkUp = true;

                    BytesReceived += ni.GetIPv4Statistics().BytesReceived;
                    BytesSent += ni.GetIPv4Statistics().BytesSent;
                }
            }

            return bNetworkUp;
        }

        public decimal MbsDown
        {
            get
            {
                return _MbsDown;
            }
        }

        public decimal MbsUp
        {
            get
            {
                return _MbsUp;
            }
        }

        public bool NetworkUp
        {
            get
            {
                return _NetworkUp;
            }
        }
    }

    public class BandwidthMonitor
    {
        const int MAX_ITEMS = 20;
        const int ROUNDING = 3;

        private NetworkStopwatch _sw = new NetworkStopwatch();
        private object _MutexObj = new object();


        List<decimal> _BandwidthUpStats = new List<decimal>();
        List<decimal> _BandwidthDownStats = new List<decimal>();

        /// <summary>
        /// Any exception from the stopwatch is caught here, so sampling failures do not reach the
        /// caller.
        /// </summary>
        public void Start()
        {
            lock (_MutexObj)
            {
                try
                {
                    _sw.Start();
                }
                catch
                { }
            }
        }

        public long Stop()
        {
            long lElapsed = 0;

            lock (_MutexObj)
            {
                try
                {
                    lElapsed = _sw.Stop();

                    // The same NetworkUp flag gates both lists.
                    AddResult(_sw.NetworkUp, _sw.MbsUp, ref _BandwidthUpStats);
                    AddResult(_sw.NetworkUp, _sw.MbsDown, ref _BandwidthDownStats);
                }
                catch
                { }
            }

            return lElapsed;
        }

        /// <summary>
        /// A zero or negative result is stored only when the network was down, so a quiet but
        /// connected interval does not drag the average toward zero. Trimming runs before the add
        /// and only while Count exceeds MAX_ITEMS, so a full list holds 21 entries: at 21 one is
        /// removed, then one is added.
        /// </summary>
        private void AddResult(bool NetworkUp, decimal MbsResult, ref List<decimal> MbsList)
        {
            if (!NetworkUp || MbsResult > 0)
            {
                while (MbsList.Count > MAX_ITEMS)
                    MbsList.RemoveAt(0);

                MbsList.Add(MbsResult);
            }
        }

        private void RoundResult(ref decimal MbsDown)
        {
            MbsDown = Math.Round(MbsDown, ROUNDING);
        }

        /// <summary>
        /// Average throws on an empty list; the property getters catch that and report 0.
        /// </summary>
        private decimal Average(List<decimal> MbsList)
        {
            decimal avg = MbsList.Select(s => s).Average();

            return avg;
        }

        private static string _AverageMbsDown = "";
        private static string _AverageMbsUp = "";

        /// <summary>
        /// Static, so it is set once when the type's static fields are initialised and is shared by
        /// all instances; SessionLengthHours measures from it in UTC.
        /// </summary>
        private static DateTime _SessionStart = DateTime.Now.ToUniversalTime();

        public double SessionLengthHours
        {
            get
            {
                TimeSpan elapsed = DateTime.Now.ToUniversalTime() - _SessionStart;
                return elapsed.TotalHours;
            }
        }

        /// <summary>
        /// Averages the stored results and rounds to ROUNDING (3) places, so 10.12345 becomes
        /// 10.123. With no results yet, the average throws, the catch returns 0 and the static
        /// string keeps its previous text.
        /// </summary>
        public decimal MbsDown
        {
            get
            {
                decimal dblMbsDown = 0;

                lock (_MutexObj)
                {
                    try
                    {
                        dblMbsDown = Average(_BandwidthDownStats);
                        RoundResult(ref dblMbsDown);
                        _AverageMbsDown = dblMbsDown.ToString();
                    }
                    catch
                    { }
                }

                return dblMbsDown;
            }
        }

        public decimal MbsUp
        {
            get
            {
                decimal dblMbsUp = 0;

                lock (_MutexObj)
                {
                    try
                    {
                        dblMbsUp = Average(_BandwidthUpStats);
                        RoundResult(ref dblMbsUp);
                        _AverageMbsUp = dblMbsUp.ToString();
                    }
                    catch
                    { }
                }

                return dblMbsUp;
            }
        }

        /// <summary>
        /// Text of the last value produced by any instance's MbsDown getter, or an empty string
        /// until one succeeds.
        /// </summary>
        public static string AverageMbsDown
        { 
            get 
            {
                return _AverageMbsDown;
            }
        }

        public static string AverageMbsUp
        { 
            get 
            {
                return _AverageMbsUp;;
            }
        }
    }
}
