using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FenraFen.Peripherals.Enums;
using Telbenor.Base;

namespace FenraFen.Peripherals.TELBENORCard
{
    /// <summary>
    /// Reads a TELBENOR card and fingerprint reader over TCP. The logical unit is the reader's
    /// address, "host" or "host:port"; each identification the reader makes is handed on as the
    /// four bytes of the matched id.
    /// </summary>
    public class TELBENORCardManager : GenericCardManager
    {
        const int DEFAULT_PORT = 5005;
        const int CYCLE_TIMEOUT = 1000;
        const int DUPLICATE_CARD_TIMEOUT = 5000;

        const string CAPTION = "TELBENOR Reader Connection Error";
        const string CONNECTION_UNAVAILABLE = "Unable to connect to the TELBENOR reader at ";

        private Tuple<DateTime, byte[]> _LastCardRead = null;
        private DeviceConnection _Connection = null;

        public TELBENORCardManager() : base(DeviceScannerType.TELBENOR_CARD, DeviceScannerInputCategory.RFID, CardConfigurationImportance.Medium, false, true)
        {
            Name = "TELBENOR Reader";
        }

        override protected void StartMonitor()
        {
            string[] address = LogicalUnit.Split(':');
            int port = DEFAULT_PORT;
            if (address.Length > 1)
                int.TryParse(address[1], out port);

            _Connection = new DeviceConnection();
            if (!_Connection.TcpConnect(address[0], port, 0, 1))
            {
                ShowConnectionErrorMessage(CAPTION, CONNECTION_UNAVAILABLE, ".  Please check if the device has been configured correctly");
                return;
            }

            Commands commands = new Commands(50000, 200000, _Connection);
            while (!Closing)
            {
                if (commands.Image256Identify() == Protocol.S_OK)
                {
                    byte[] cardData = BitConverter.GetBytes(_Connection.LastLongResult);
                    DateTime now = DateTime.Now;
                    if (_LastCardRead == null || !cardData.SequenceEqual(_LastCardRead.Item2) || (now - _LastCardRead.Item1).TotalMilliseconds >= DUPLICATE_CARD_TIMEOUT)
                    {
                        FireCallback(cardData);
                        _LastCardRead = new Tuple<DateTime, byte[]>(now, cardData);
                    }
                }
                Thread.Sleep(CYCLE_TIMEOUT);
            }
        }

        protected override void DisposeInternal()
        {
            if (_Connection != null)
                _Connection.Close();
        }
    }
}
