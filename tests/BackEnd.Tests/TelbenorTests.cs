using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Telbenor.Base;
using Xunit;

namespace BackEnd.Tests
{
    public class TelbenorTests
    {
        /// <summary>
        /// A reader on a local port that logs in and answers GetAllIDs with the given ids, one
        /// 4-byte id each.
        /// </summary>
        private static Task Reader(TcpListener listener, params uint[] ids)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    for (int n = 0; n < 2; n++)
                    {
                        byte[] cmd = new byte[16];
                        for (int read = 0; read < cmd.Length; )
                            read += stream.Read(cmd, read, cmd.Length - read);
                        bool getAll = BitConverter.ToUInt16(cmd, 6) == 4147;
                        byte[] ack = { Protocol.STX4, Protocol.STX3, 1, 0, 1, 0, 0, 0 };
                        byte[] result = new byte[14];
                        result[0] = Protocol.STX2; result[1] = Protocol.STX1; result[2] = 1;
                        BitConverter.GetBytes(getAll ? (uint)ids.Length : 0u).CopyTo(result, 8);
                        Protocol.FillCsum(ack);
                        Protocol.FillCsum(result);
                        stream.Write(ack, 0, ack.Length);
                        stream.Write(result, 0, result.Length);
                        if (getAll)
                        {
                            byte[] data = new byte[ids.Length * 4];
                            Buffer.BlockCopy(ids, 0, data, 0, data.Length);
                            byte[] packet = Protocol.WrapSmallData(data, 1);
                            stream.Write(packet, 0, packet.Length);
                        }
                    }
                }
            });
        }

        [Fact]
        public void GetAllIDsReadsOneIdPerEnrolledUser()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task reader = Reader(listener, 7, 8, 9);
                DeviceConnection connection = new DeviceConnection { conn_rec_timeout = 3000 };
                Assert.True(connection.TcpConnect("localhost", ((IPEndPoint)listener.LocalEndpoint).Port, 0, 1));

                uint[] ids;
                Assert.Equal(0, new Commands(100, 100, connection).GetAllIDs(out ids));
                Assert.Equal(new uint[] { 7, 8, 9 }, ids);
                connection.Close();
                reader.Wait();
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
