using System.Collections.Generic;
using System.Threading.Tasks;
using TorviDex;
using TorviDex.DeviceMedia;
using Xunit;

namespace BackEnd.Tests
{
    public class TorviDexTests
    {
        [Fact]
        public void ScannedBarcodeGoesThroughItsQueueAndAsksForACheckinSync()
        {
            var queue = new DeviceMediaQueue(null);
            var seen = new List<string>();
            bool? syncCheckin = null, syncCheckout = null;
            queue.CheckBarcodeEvent += obj =>
            {
                seen.Add(obj.PassId + (obj.AllowCheckout ? "" : " in only"));
                return Task.FromResult(SyncProcesses.CheckIn);
            };
            queue.PostProcessQueueCheckEvent += (checkin, checkout) => { syncCheckin = checkin; syncCheckout = checkout; };

            queue.EnqueueBarcode("1234", DeviceMediaQueue.DispatcherInputType.EntranceOnly);

            Assert.Equal(new[] { "1234 in only" }, seen);
            Assert.True(syncCheckin);
            Assert.False(syncCheckout);
            Assert.False(queue.BarcodeInQueue);
        }

        [Fact]
        public void QueuePrefixIsStrippedFromScannedData()
        {
            string data = " .P1234 ";
            Assert.True(DeviceMediaQueue.ParseDataForQueueTypePrefix(ref data));
            Assert.Equal("1234", data);
            string empty = "  ";
            Assert.False(DeviceMediaQueue.ParseDataForQueueTypePrefix(ref empty));
            Assert.Equal("W", DeviceMediaQueue.GetQueueTypePrefix(DeviceMediaInternalQueueTypes.VisitUserBarcode));
        }

        [Fact]
        public void ScannedJobCodeGoesToTheJobQueue()
        {
            // Dispatcher_ScannedInput's own lookup; Mono's Dispatcher cannot run the Invoke after it.
            var queue = new DeviceMediaQueue(null);
            queue.CheckJobBarcodeEvent += obj => Task.FromResult(SyncProcesses.None);
            queue.CheckIssuableItemIssueBarcodeEvent += obj => Task.FromResult(SyncProcesses.None);
            object[] args = { 'J', DeviceMediaInternalQueueTypes.Unknown };

            Assert.True((bool)typeof(DeviceMediaQueue).GetMethod("HasEventHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new[] { typeof(char), typeof(DeviceMediaInternalQueueTypes).MakeByRefType() }, null).Invoke(queue, args));

            Assert.Equal(DeviceMediaInternalQueueTypes.JobBarcode, args[1]);
        }
    }
}
