/*
 * Keeps a list of card monitors of one type, each built with new T() and initialised from a parent
 * control, a data string and an input type. Start adds up to two monitors. Each monitor's
 * cardScanned is routed through FireCardScanned, which converts the integer input flag and calls
 * the supplied callback with the device type recorded from the last added monitor. Handlers added
 * to FireInputTypes are attached only to monitors already in the list, so Start must run before
 * subscribing. Stop disposes and empties the list, while Dispose disposes the monitors but leaves
 * them listed.
 */
using FenraFen.Peripherals.Barcode;
using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace FenraFen.Peripherals
{
    internal class GenericCardMonitorList<T> : IDisposable where T : IGenericCardManager, new()
    {
        private List<T> _List = new List<T>();
        private DeviceScannerType _thisType = DeviceScannerType.Unknown;

        public GenericCardMonitorList() : base()
        {
        }

        internal void Start(ContentControl Parent, string Data1, string Data2, int InputType1, int InputType2)
        {
            AddMonitor(Parent, Data1, InputType1);
            AddMonitor(Parent, Data2, InputType2);
        }

        public void ClearRedactedUsersDeviceData(List<byte[]> deletedMappingData)
        {
            foreach (T a in _List)
            {
                a.ClearRedactedUsersDeviceData(deletedMappingData);
            }
        }

        public void Stop()
        {
            if (_List != null)
            {
                foreach (T a in _List)
                {
                    a.Dispose();
                }
            }
            // Clearing after disposal lets a later Start begin with an empty list rather than one
            // holding disposed monitors.
            _List.Clear();
        }

        private bool AddMonitor(ContentControl parent, string data, int inputType)
        {
            bool returnValue = false;
            // An empty data string adds no monitor and returns false. Otherwise the method returns
            // true, even when the new monitor is not added.
            if (data != "")
            {
                T m = new T();
                m.Init(parent, data, inputType);
                if (!_List.Contains(m))
                {
                    // This is overwritten for each added monitor, so with two monitors the second
                    // one's type is reported for scans from both.
                    _thisType = m.thisType;
                    m.cardScanned += delegate (string LUID, byte[] cardData, int InputType, FireInputTypesHandler CallbackProc)
                    {
                        FireCardScanned(LUID, cardData, InputType, CallbackProc);
                    };
                    _List.Add(m);
                }
                returnValue = true;
            }
            return returnValue;
        }

        public void FireCardScanned(string LUID, byte[] newData, int InputFlag, FireInputTypesHandler callbackProc)
        {
            GenericDeviceScannerInputType n = GenericDeviceScannerInputTypeHelper.GetScannerInputType(InputFlag);
            // Fire Input Types
            if (callbackProc != null)
            {
                callbackProc(newData, n, _thisType);
            }
        }

        public void Dispose()
        {
            foreach (T a in _List)
            {
                a.Dispose();
            }
        }

        internal event FireInputTypesHandler FireInputTypes
        {
            add
            {
                foreach (T a in _List)
                {
                    T c = a;
                    c.callbackProc += value;
                }
            }
            remove
            {
                foreach (T a in _List)
                {
                    T c = a;
                    c.callbackProc -= value;
                }
            }
        }

        private void cv(string LUID, byte[] cardData, int InputType, FireInputTypesHandler CallbackProc)
        {
            FireCardScanned(LUID, cardData, InputType, CallbackProc);
        }
    }
}
