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
    }
}
