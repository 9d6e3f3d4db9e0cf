/*
 * Routes scanned ids into a fixed set of typed internal queues and drains them all. Each method
 * finds its queue by type through the indexer, which returns the first queue of that type or null,
 * so a type not in the list does nothing. Prefix lookups walk the queues in list order and take
 * the first match. ProcessAllBarcodeQueueTypes keeps cycling through every queue until none holds
 * an item, carrying the check-in and check-out flags from one queue into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading.Tasks;

namespace TorviDex.DeviceMedia
{
    class DeviceMediaInternalQueueList
    {
        List<DeviceMediaInternalQueue> _Queues = new List<DeviceMediaInternalQueue>();

        /// <summary>
        /// Queue order sets processing order and prefix lookup order; the two prefix-less queues
        /// match any character, so they come after every queue with a prefix.
        /// </summary>
        public DeviceMediaInternalQueueList()
        {
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.PassBarcode, "P"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.VisitUserBarcode, "W","V"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.UserBarcode, "U"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.IssuableItemBarcode, "I", "H"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.JobBarcode, "J"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.AccessBarcode, "X"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.PermitBarcode, "M"));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.IssuableItemIssueBarcode));
            _Queues.Add(new DeviceMediaInternalQueue(DeviceMediaInternalQueueTypes.Barcode));

        }

        public bool Enqueue(DeviceMediaInternalQueueTypes queueType, string itemId, DeviceMediaQueue.DispatcherInputType inputType)
        {
            bool output = false;
            DeviceMediaInternalQueue queue = this[queueType];
            if (queue != null)
            {
                output = queue.Enqueue(itemId, inputType);
                // The result is also true when the id was refused but the queue already holds
                // items, so pending work counts as success. It is false only when the type is
                // unknown or the queue is still empty after the attempt.
                if (!output && queue.Count > 0) 
                {
                    output = true;
                }
            }
            return output;
        }

        internal DeviceMediaInternalQueue this[DeviceMediaInternalQueueTypes findType]
        {
            get
            {
                DeviceMediaInternalQueue queue = null;
                queue = _Queues.Where(q => q.QueueType == findType).FirstOrDefault();
                return queue;
            }
        }

        public async Task<Tuple<bool,bool>> ProcessAllBarcodeQueueTypes()
        {
            bool syncCheckin = false;
            bool syncCheckout = false;
            Tuple<bool, bool> syncOutput = new Tuple<bool, bool>(syncCheckin, syncCheckout);
            // Handlers may enqueue more items while they are awaited, so one pass over the list
            // may not empty it. The loop ends only once BarcodeInQueue finds every queue empty.
            while (BarcodeInQueue)
            {
                try
                {
                    foreach (DeviceMediaInternalQueue queue in _Queues)
                    {
                        // syncOutput is fed back in each time, and ProcessQueue only turns flags
                        // on, so the tuple accumulates across queues and passes.
                        syncOutput = await queue.ProcessQueue(syncOutput);
                        // The locals only ever go from false to true and mirror syncOutput.
                        if (!syncCheckin && syncOutput.Item1)
                            syncCheckin = syncOutput.Item1;
                        if(!syncCheckout && syncOutput.Item2)
                            syncCheckout = syncOutput.Item2;
                    }
                }
                finally
                {
                }
            }
            Tuple<bool, bool> result = new Tuple<bool, bool>(syncCheckin, syncCheckout);
            return result;
        }

 
        public bool BarcodeInQueue
        {
            get
            {
                bool q = false;
                // True as soon as any queue holds at least one item.
                int tq = _Queues.Where(queue => queue.Count > 0).Count();
                if (tq > 0)
                    q = true;
                return q;
            }
        }

        internal void EventHandler(DeviceMediaInternalQueueTypes queueType, DeviceMediaQueue.CheckBarcodeObjDelegate eventHandler, bool Add)
        {
            DeviceMediaInternalQueue queue = this[queueType];
            if (queue != null)
            {
                if (Add)
                {
                    // Adding or removing goes through the queue's event accessors, which also move
                    // its handler counter.
                    queue.Event += eventHandler;
                }
                else
                {
                    queue.Event -= eventHandler;
                }
            }
        }

        internal bool HasEventHandler(DeviceMediaInternalQueueTypes queueType)
        {
            bool hasEvent = false;
            DeviceMediaInternalQueue queue = this[queueType];
            if (queue != null)
            {
                hasEvent = queue.HasEventHandler;
            }
            return hasEvent;
        }

        internal bool ContainsPrefix(string input)
        {
            bool Contains = false;
            // An empty string returns false without consulting any queue.
            if (input != "")
            {
                char firstChar = input[0];
                foreach (DeviceMediaInternalQueue q in _Queues)
                {
                    // IssuableItemIssueBarcode and Barcode have no prefixes and match every
                    // character, so with the list built in the constructor any non-empty input
                    // returns true.
                    if (q.ContainsPrefix(firstChar))
                    {
                        return true;
                    }
                }
            }
            return Contains;
        }

        internal bool HasEventHandler(char Prefix, ref DeviceMediaInternalQueueTypes queueType)
        {
            bool hasEvent = false;

            // For example, 'I' stops at IssuableItemBarcode. 'Z' or a lowercase 'p' passes every
            // prefixed queue and stops at IssuableItemIssueBarcode, the first queue without a
            // prefix, so Barcode is never chosen here.
            foreach (DeviceMediaInternalQueue queue in _Queues) 
            {
                if (queue.ContainsPrefix(Prefix))
                {
                    // queueType is passed by ref, so the caller gets the chosen type back. If
                    // nothing matched, it keeps the caller's value, and that type is looked up
                    // instead.
                    queueType = queue.QueueType;
                    break;
                }
            }

            DeviceMediaInternalQueue mqueue = this[queueType];
            if (mqueue!= null)
            {
                hasEvent = mqueue.HasEventHandler;
            }
            return hasEvent;
        }
    }
}
