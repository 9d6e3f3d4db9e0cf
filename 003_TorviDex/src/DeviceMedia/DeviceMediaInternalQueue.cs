/*
 * Holds the queued items for one barcode category, along with the prefix characters that select
 * that category, and passes them to an async handler. Enqueue takes an id only when it is
 * non-empty and a handler is attached, so every queued item has a handler waiting for it.
 * ProcessQueue peeks at the head, awaits the handler and then dequeues. It repeats until the queue
 * is empty and adds any check-in or check-out result to the pair of flags it was given. The event
 * accessors keep a counter beside the delegate, and HasEventHandler reads only that counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading.Tasks;

namespace TorviDex.DeviceMedia
{
    class DeviceMediaInternalQueue : Queue
    {
        DeviceMediaInternalQueueTypes _thisType = DeviceMediaInternalQueueTypes.Unknown;
        event DeviceMediaQueue.CheckBarcodeObjDelegate _Event = null;
        int _HandlerCount = 0;
        List<string> _PrefixList = new List<string>();

        public DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes thisType = DeviceMediaInternalQueueTypes.Unknown, string Prefix1 = "", string Prefix2 = "")
        {
            _thisType = thisType;
            if (Prefix1 != "")
                _PrefixList.Add(Prefix1);
            if (Prefix2 != "")
                _PrefixList.Add(Prefix2);
        }

        async Task<SyncProcesses> CheckEvent(DeviceMediaQueueObject nextBarcode)
        {
            SyncProcesses sp = SyncProcesses.None;
            // With no handler the result stays SyncProcesses.None, and ProcessQueue still removes
            // the item.
            if (_Event != null)
            {
                sp = await _Event(nextBarcode);
            }
            return sp;
        }

        internal bool Enqueue(string passId, DeviceMediaQueue.DispatcherInputType inputType = DeviceMediaQueue.DispatcherInputType.Toggle)
        {
            bool output = false;
            if (passId != string.Empty && _Event != null)
            {
                DeviceMediaQueueObject newObj = new DeviceMediaQueueObject(passId, inputType);
                // Queue.Contains compares with Equals, so whether a repeat of the same id is
                // refused depends on how DeviceMediaQueueObject defines equality. The method
                // returns false both for a refused item and for a missing handler.
                if (!Contains(newObj))
                {
                    Enqueue(newObj);
                    output = true;
                }
            }
            return output;
        }

        DeviceMediaQueueObject PeekBarcode()
        {
            DeviceMediaQueueObject barcode = null;
            // On an empty queue this returns null instead of calling Peek, which would throw.
            if (Count > 0)
            {
                barcode = (DeviceMediaQueueObject)Peek();
            }
            return barcode;
        }

        void DequeueBarcode()
        {
            if (Count > 0)
            {
                Dequeue();
            }
        }

        internal async Task<Tuple<bool, bool>> ProcessQueue(Tuple<bool,bool> inputSync)
        {
            // Flags only ever turn on. For example, an input of (true,false) plus one CheckOut
            // result returns (true,true).
            bool syncCheckin = inputSync.Item1;
            bool syncCheckout = inputSync.Item2;

            DeviceMediaQueueObject nextBarcode = PeekBarcode();
            while (nextBarcode != null)
            {
                try
                {
                    // The handler runs before the item is removed, so while it is awaited the item
                    // stays at the head, where Contains still sees it.
                    SyncProcesses syncProcess = await CheckEvent(nextBarcode);
                    if (syncProcess == SyncProcesses.CheckIn)
                        syncCheckin = true;
                    if(syncProcess == SyncProcesses.CheckOut)
                        syncCheckout = true;
                }
                finally
                {
                    // Dequeuing in finally removes the item even when the handler throws. The
                    // exception still leaves the loop, so later items wait for the next call.
                    DequeueBarcode();
                }
                nextBarcode = PeekBarcode();
            }
            return new Tuple<bool,bool>(syncCheckin, syncCheckout);
        }

        internal bool ContainsPrefix(char input)
        {
            bool Contains = false;
            if (_PrefixList.Count > 0)
            {
                // Each prefix is a string tested for case-sensitive character containment. For
                // example, 'V' matches the prefixes "W","V" but 'v' does not. A queue with no
                // prefixes matches every character.
                int count = _PrefixList.Where(s => s.Contains(input)).Count();
                if (count > 0)
                    Contains = true;
            }
            else
            {
                Contains = true;
            }
            return Contains;
        }

        public string Prefix
        {
            get
            {
                // Only the first prefix is exposed, so a queue built with "W","V" reports "W".
                if (_PrefixList.Count > 0)
                    return _PrefixList[0];
                else
                    return "";
            }
        }

        public DeviceMediaInternalQueueTypes QueueType
        {
            get { return _thisType; }
        }

        public event DeviceMediaQueue.CheckBarcodeObjDelegate Event
        {
            add
            {
                _Event += value;
                // The counter counts additions, not distinct handlers, so adding the same handler
                // twice counts as two.
                _HandlerCount++;
            }
            remove
            {
                _Event -= value;
                _HandlerCount--;
            }
        }

        public bool HasEventHandler
        {
            get
            {
                if (_HandlerCount > 0)
                    return true;
                else
                    return false;
            }
        }
    }
}
