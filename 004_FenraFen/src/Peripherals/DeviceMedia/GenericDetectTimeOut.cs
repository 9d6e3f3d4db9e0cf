using System;
using System.Collections.Generic;
using FenraFen.Peripherals.Interfaces;

namespace FenraFen.Peripherals.DeviceMedia
{
    /// <summary>
    /// Lets a device's list of options be looked up at most once in the given number of seconds;
    /// in between, the last list found is handed back.
    /// </summary>
    public class GenericDetectTimeOut
    {
        private readonly int _Seconds;
        private DateTime _LastCheck = DateTime.MinValue;
        private List<IGenericCardConfigurationOption> _LastData = new List<IGenericCardConfigurationOption>();

        public GenericDetectTimeOut(int seconds)
        {
            _Seconds = seconds;
        }

        /// <summary>
        /// True when the last check is older than the time-out; a true answer starts the time-out again.
        /// </summary>
        public bool AllowCheck
        {
            get
            {
                lock (this)
                {
                    if ((DateTime.Now - _LastCheck).TotalSeconds < _Seconds)
                        return false;
                    _LastCheck = DateTime.Now;
                    return true;
                }
            }
        }

        public List<IGenericCardConfigurationOption> LastData
        {
            get { return _LastData; }
            set { _LastData = value ?? new List<IGenericCardConfigurationOption>(); }
        }

        public int AutoDetectTimeout
        {
            get { return _Seconds; }
        }
    }
}
