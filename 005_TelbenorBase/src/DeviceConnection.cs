/*
 * Carries the framed TCP protocol for one device connection and keeps the outcome of each exchange
 * in LastShortResult and LastLongResult. TcpConnect opens the socket and authenticates with a
 * password command, storing the reply's long result as Version. A command is a CMDPKT followed by
 * an 8-byte acknowledgement, and results come back as 14-byte packets. Payloads travel as small
 * packets of 1 to 1020 bytes, each wrapped with 6 extra bytes; the big-data methods split or join
 * them in 1020-byte steps. Failures are reported as false or a negative code (-1, -100 to -103)
 * instead of exceptions.
 */
using System;
using System.Net.Sockets;

namespace Telbenor.Base
{
    public class DeviceConnection
    {
        public TcpClient Conn;
        /// <summary>
        /// Stamped into every outgoing packet and used to check every reply, so it must be set
        /// before the first send.
        /// </summary>
        public UInt16 DeviceID;
        public UInt32 Version;

        /// <summary>
        /// Updated by each exchange: a device result, or a local code such as -101 for send
        /// failures and -102 for receive failures. Command methods return it and callers read both
        /// fields right after a call.
        /// </summary>
        public int LastShortResult;
        public UInt32 LastLongResult;

        /// <summary>
        /// Timeouts in milliseconds, applied only when TcpConnect creates a socket.
        /// </summary>
        public int conn_rec_timeout = 10000;
        public int conn_send_timeout = 10000;

        /// <summary>
        /// Tests the second-lowest byte, so Version 0x00004050 is revision 4 and 0x00003050 is not.
        /// </summary>
        public bool IsRevision4()
        {
            return (Version & 0x0000FF00) == 0x00004000;
        }

        /// <summary>
        /// Tests the lowest byte only, so 0x00004050 passes.
        /// </summary>
        public bool Is50K()
        {
            UInt32 rev = Version & 0x000000FF;
            return rev == 0x00000050;
        }

        /// <summary>
        /// Blocks until arr is full, looping because a stream read may return fewer bytes than
        /// asked. A zero-byte read closes the socket and throws; callers turn any exception into a
        /// result code.
        /// </summary>
        private void Read(byte[] arr)
        {
            int nRead = 0, nTotal = 0;
            for (; ; )
            {
                if (Conn == null || !Conn.Connected)
                {
                    throw new Exception("no conn");
                }
                nRead = Conn.GetStream().Read(arr, nTotal, arr.Length - nTotal);
                if (nRead > 0)
                    nTotal += nRead;
                if (nTotal >= arr.Length)
                    return;
                if (nRead == 0)
                {
                    Conn.Close();
                    throw new Exception("Read error!");
                }
            }
        }

        private void Write(byte[] arr)
        {
            Conn.GetStream().Write(arr, 0, arr.Length);
        }

        #region Commands

        /// <summary>
        /// Returns true only if the socket connects, the password command is acknowledged, a result
        /// packet arrives and its short result is S_OK.
        /// </summary>
        public bool TcpConnect(string address, int port, UInt32 password, UInt16 deviceID)
        {
            logging("Connect - IP: " + address + " | Port: " + port.ToString() + " | pass: ***" + " | ID: " + deviceID.ToString());

            try
            {
                // Conn is null before the first connect, so this access can throw; the empty catch
                // lets that case continue.
                if (Conn.Connected)
                {
                    Conn.Close();
                }
            }
            catch { }


            DeviceID = deviceID;
            Version = 0;
            try
            {
                Conn = new TcpClient();
                Conn.Connect(address, port);
                Conn.SendBufferSize = 1020;
                Conn.ReceiveBufferSize = 1020;
                Conn.NoDelay = true;

                Conn.ReceiveTimeout = conn_rec_timeout;
                Conn.SendTimeout = conn_send_timeout;

                if (!SendCommand(82, 0, password) ||
                    !RecvResult())
                {
                    return false;
                }
                // Version is stored even when the short result then reports failure.
                Version = LastLongResult;
                if (LastShortResult != Protocol.S_OK)
                {
                    return false;
                }
            }
            catch (SocketException e)
            {
                // A refused connection maps to -103, any other socket error to -100 and every
                // other exception to -1.
                if (e.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    LastShortResult = -103;
                    return false;
                }
                LastShortResult = -100;
                return false;
            }
            catch (Exception)
            {
                LastShortResult = -1;
                return false;
            }

            return true;

        }

        /// <summary>
        /// Leaves the TcpClient object in place; the next TcpConnect replaces it.
        /// </summary>
        public void Close()
        {
            if (Conn != null)
            {
                if (Conn.Connected)
                {
                    Conn.Close();
                }
            }
        }

        /// <summary>
        /// Writes the command packet and requires an 8-byte acknowledgement whose value is 1. An
        /// acknowledgement of 2 gives -103, and any other failure, including read errors, gives
        /// -101. No result packet is read here.
        /// </summary>
        public bool SendCommand(UInt16 cmd, UInt16 shortParam, uint longParam)
        {
            try
            {
                Write(new Protocol.CMDPKT(DeviceID, cmd, shortParam, longParam).Serialize());

                byte[] bytAck = new byte[8];
                Protocol.ACKPKT ack = new Protocol.ACKPKT();
                Read(bytAck);
                if (!ack.Deserialize(bytAck, DeviceID) || ack.Acknowledge != 1)
                {
                    if (ack.Acknowledge == 2)
                    {
                        LastShortResult = -103;
                        return false;
                    }
                    throw (new Exception("SendCommand failed!"));
                }
            }
            catch (System.Exception )
            {
                LastShortResult = -101;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears both results first, then reads a 14-byte result packet. The short field is read
        /// as signed 16 bits, so a raw 65530 becomes -6. A malformed or missing packet gives -102.
        /// </summary>
        public bool RecvResult()
        {
            LastShortResult = Protocol.S_OK;
            LastLongResult = 0;
            try
            {
                byte[] bytResult = new byte[8 + 6];
                Read(bytResult);
                Protocol.RESULTPKT Result = new Protocol.RESULTPKT();
                if (!Result.Deserialize(bytResult, DeviceID))
                    throw new Exception("RecvResult failed!");
                LastShortResult = (Int16)Result.ShortResult;
                LastLongResult = Result.LongResult;
            }
            catch (Exception )
            {
                LastShortResult = -102;
                return false;
            }
            return true;
        }

        public bool SendSmallData(byte[] data)
        {
            try
            {
                Write(Protocol.WrapSmallData(data, DeviceID));
            }
            catch (System.Exception )
            {
                LastShortResult = -101;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads len payload bytes plus the 6 wrapper bytes; len must be 1 to 1020, or -102 is
        /// returned without reading.
        /// </summary>
        public bool RecvSmallData(out byte[] data, int len)
        {
            data = null;
            if (len <= 0 || len > 1020)
            {
                LastShortResult = -102;
                return false;
            }
            try{
                byte[] recv = new byte[len + 6];
                Read(recv);
                data = Protocol.UnwrapSmallData(recv, DeviceID);
            }
            catch (System.Exception )
            {
                LastShortResult = -102;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits data into packets of at most 1020 bytes; 1404 bytes go as 1020 then 384. An empty
        /// array sends nothing and returns true.
        /// </summary>
        public bool SendBigData(byte[] data)
        {
            int nStart = 0;
            int nPackLen;

            while ((nPackLen = (data.Length - nStart)) > 0)
            {
                int nMaxPacketLen = 1020;

                if (nPackLen > 1020)
                {
                    nPackLen = 1020;
                }

                byte[] bytSend = new byte[nPackLen];
                Array.Copy(data, nStart, bytSend, 0, nPackLen);
                if (!SendSmallData(bytSend))
                {
                    LastShortResult = -101;
                    return false;
                }
                if (nMaxPacketLen > 1020)
                {
                    break;
                }
                nStart += nPackLen;
            }

            return true;
        }

        /// <summary>
        /// Fills a new len-byte array packet by packet; 2500 bytes arrive as 1020, 1020 and 460. A
        /// length of 0 returns an empty array without reading.
        /// </summary>
        public bool RecvBigData(out byte[] data, int len)
        {
            if (len < 0)
            {
                data = null;
                LastShortResult = -102;
                return false;
            }
            data = new byte[len];

            int nStart = 0;
            int nPackLen;

            while ((nPackLen = (len - nStart)) > 0)
            {
                if (nPackLen > 1020)
                    nPackLen = 1020;
                byte[] bytRecv = null;
                if (!RecvSmallData(out bytRecv, nPackLen))
                {
                    LastShortResult = -102;
                    return false;
                }
                if (bytRecv == null)
                {
                    return false;
                }
                Array.Copy(bytRecv, 0, data, nStart, nPackLen);
                nStart += nPackLen;
            }
            return true;
        }

        /// <summary>
        /// The result packet is only read once the command is acknowledged; the returned value is
        /// LastShortResult either way.
        /// </summary>
        public int SimpleOperation(UInt16 cmd, UInt16 shortParam, UInt32 longParam)
        {
            if (SendCommand(cmd, shortParam, longParam) == false)
                return LastShortResult;
            return SimpleRecvResult();
        }

        public int SimpleOperation(UInt16 cmd, UInt16 shortParam)
        {
            return SimpleOperation(cmd, shortParam, 0);
        }

        public int SimpleOperation(UInt16 cmd)
        {
            return SimpleOperation(cmd, 0);
        }

        /// <summary>
        /// RecvResult sets LastShortResult to -102 on failure, so the returned value reflects
        /// either the device's result or the receive error.
        /// </summary>
        public int SimpleRecvResult()
        {
            RecvResult();
            return LastShortResult;
        }
        #endregion


        /// <summary>
        /// Same rotation rule as in Commands: log.txt must exist, moves to log1.txt at 1,000,000
        /// bytes, and errors are ignored.
        /// </summary>
        public void logging(string infox)
        {
            if (System.IO.File.Exists("log.txt"))
            {
                try
                {
                    System.IO.FileInfo info = new System.IO.FileInfo("log.txt");
                    if (info.Length >= 1000000)
                    {
                        if (System.IO.File.Exists("log1.txt"))
                        {
                            System.IO.File.Delete("log1.txt");
                        }
                        System.IO.File.Copy("log.txt", "log1.txt");
                        if (System.IO.File.Exists("log.txt"))
                        {
                            System.IO.File.Delete("log.txt");
                        }
                    }

                    using (System.IO.StreamWriter w = System.IO.File.AppendText("log.txt"))
                    {
                        Log(infox, w);
                    }

                }
                catch { }
            }

            
        }

        public static void Log(string logMessage, System.IO.TextWriter w)
        {
            w.Write("\r\nLog Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());

            w.WriteLine("  : {0}", logMessage);
            w.WriteLine("-------------------------------");
        }

    }

}
