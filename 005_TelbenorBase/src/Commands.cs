/*
 * Wraps fingerprint-reader commands around one DeviceConnection. Most public methods log a line,
 * send a numbered command with optional short and long parameters through Conn.SimpleOperation,
 * and return the device's signed short result, which callers test against Protocol.S_OK. Bulk data
 * passes through buffers on the instance: gFpTemplate holds 1404-byte templates, gImg256 and
 * gImgRaw hold images, and gFpEnumerate holds per-position records. A caller fills a buffer before
 * a put or enroll command and reads it after a get. Extra values such as found positions, counts
 * and IDs stay in Conn.LastLongResult only until the next operation overwrites them.
 * Template_Enroll, Image_Enroll, network_enroll and template_dist chain these steps into delete,
 * duplicate-removal, enroll and record-write sequences, template_dist doing so across several
 * readers.
 */
using System;
using System.Text;
using System.Net.Sockets;

using System.Drawing;

namespace Telbenor.Base
{
    public class Commands
    {
        /// <summary>
        /// The connection every command goes through; its LastShortResult and LastLongResult carry
        /// the details of the most recent exchange.
        /// </summary>
        public DeviceConnection Conn;

        /// <summary>
        /// One record per storage position, indexed by position. EnumerateAll fills the whole
        /// array; EnumerateOneRead and EnumerateOneWrite move a single entry.
        /// </summary>
        public Protocol.FP_ENUMERATE[] gFpEnumerate;
        /// <summary>
        /// Template buffer sent by the enroll, identify, verify and index-write commands.
        /// TemplateIndexRead replaces it with a freshly received 1404-byte array, and
        /// Template_Enroll and template_dist point it at the caller's array.
        /// </summary>
        public byte[] gFpTemplate;
        /// <summary>
        /// Raw image from ImageRawGet; it is reallocated to 98560 or 108800 bytes, whichever the
        /// device reports.
        /// </summary>
        public byte[] gImgRaw;
        /// <summary>
        /// 256 x 256 image, one byte per pixel (65536 bytes), received by Image256Get and sent by
        /// Image256Put.
        /// </summary>
        public byte[] gImg256;

        /// <summary>
        /// Parallel per-reader arrays used only by template_dist. Entry a of each array together
        /// describes reader a, so all four must have the same length.
        /// </summary>
        public String[] telbenor_IP; 
        public int[] telbenor_port; 
        public UInt32[] telbenor_password;
        public UInt16[] telbenor_ID; 

        /// <summary>
        /// These initial values are overwritten by the constructor's arguments.
        /// </summary>
        public int FP_MAX_USERS = 50000 ;
        public int MAX_ALOG_COUNT = 200000;

        /// <summary>
        /// FP_MAX_USERS sets both the size of gFpEnumerate and the byte count EnumerateAll expects
        /// (8 per record), so it must match the device's capacity.
        /// </summary>
        public Commands(int _FP_MAX_USERS, int _MAX_ALOG_COUNT, DeviceConnection _Conn)
        {
            FP_MAX_USERS = _FP_MAX_USERS;
            MAX_ALOG_COUNT = _MAX_ALOG_COUNT;
            Conn = _Conn;
            gFpEnumerate = new Protocol.FP_ENUMERATE[FP_MAX_USERS];
            gFpTemplate = new byte[1404];

            gImgRaw = new byte[108800];
            gImg256 = new byte[256 * 256];
        }

        #region Commands

        /// <summary>
        /// Returns the SendCommand acknowledgement as a bool, without reading a result packet.
        /// </summary>
        public bool CheckLive()
        {
            logging("CheckLive");
            return Conn.SendCommand(81, 0, 0);
        }

        /// <summary>
        /// Copies the string's UTF-16 code units byte for byte in machine byte order, two bytes per
        /// character, so "AB" gives 4 bytes.
        /// </summary>
        private static byte[] GetBytes(String str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Reads one 8-byte record for position nPos and stores it in gFpEnumerate at that
        /// position. If the receive fails, the entry is left unchanged and the connection's short
        /// result is returned.
        /// </summary>
        public int EnumerateOneRead(int nPos)
        {
            logging("EnumerateOneRead - " + nPos.ToString());

            int result = Conn.SimpleOperation(4100, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;
            byte[] data;
            if (!Conn.RecvSmallData(out data, 8))
            {
                return Conn.LastShortResult;
            }

            // JUST ONE RESULT WAS READ
            RawSerializer<Protocol.FP_ENUMERATE>.RawDeserialize(gFpEnumerate, data, nPos, 1);
            return 0;
        }

        /// <summary>
        /// Sends entry nPos of gFpEnumerate as a single small packet after the command is accepted,
        /// then returns the device's result for the write. The caller sets the entry's fields
        /// first.
        /// </summary>
        public int EnumerateOneWrite(int nPos)
        {
            logging("EnumerateOneWrite - " + nPos.ToString());

            int result = Conn.SimpleOperation(4101, (UInt16)nPos);

            if (result < 0)
            {
                //some error
                return result;
            }

            // ONLY WRITE EM DATA
            byte[] em_data = RawSerializer<Protocol.FP_ENUMERATE>.RawSerialize(gFpEnumerate, nPos, 1);
            if (!Conn.SendSmallData(em_data))
            {
                return Conn.LastShortResult;
            }
            return Conn.SimpleRecvResult();
        }

        public int Trigger(int channel)
        {
            logging("Trigger - " + channel.ToString());
            UInt16 type = 0;
            return Conn.SimpleOperation(4132, type, (UInt32)channel);
        }

        /// <summary>
        /// lastSpoof stays 0xFFFFFFFF when the command fails; otherwise it takes the long result of
        /// the same exchange.
        /// </summary>
        public int LastSpoof(out UInt32 lastSpoof)
        {
            lastSpoof =0xFFFFFFFF;
            int result = Conn.SimpleOperation(4133);

            if (result < 0)
            {
                //some error
                return result;
            }
            lastSpoof= Conn.LastLongResult;
            return result;
        }

        /// <summary>
        /// The timeout is narrowed to 16 bits, so 3000 passes unchanged while 70000 would wrap to
        /// 4464.
        /// </summary>
        public int CaptureImg(int channel, int timeout)
        {
            logging("CaptureImg - " + channel.ToString() + " | Timeout - " + timeout);
            return Conn.SimpleOperation(4102, (UInt16)timeout, (UInt32)channel);
        }

        /// <summary>
        /// The long result of command 4104 selects the size: exactly 98560 reads 98560 bytes (97
        /// packets of at most 1020), and any other value reads 108800 bytes (107 packets).
        /// </summary>
        public int ImageRawGet()
        {
            logging("ImageRawGet");

            int result = Conn.SimpleOperation(4104);

            if (result < 0) //some error occured
                return result;

            if (Conn.LastLongResult == 98560)
            {
                if (!Conn.RecvBigData(out gImgRaw, 98560))
                    return Conn.LastShortResult;
            }
            else
            {
                if (!Conn.RecvBigData(out gImgRaw, 108800))
                    return Conn.LastShortResult;
            }
            return 0;
        }

        /// <summary>
        /// Receives 65536 bytes into a new gImg256 array in 65 packets: 64 of 1020 bytes and one of
        /// 256.
        /// </summary>
        public int Image256Get()
        {
            logging("Image256Get");

            int result = Conn.SimpleOperation(4105);

            if (result < 0) //some error occured
                return result;

            if (!Conn.RecvBigData(out gImg256, 65536))
                return Conn.LastShortResult;

            return 0;
        }

        /// <summary>
        /// The device must accept the command before the 65536-byte gImg256 is streamed; the final
        /// result refers to the whole upload.
        /// </summary>
        public int Image256Put()
        {
            logging("Image256Put");

            int result = Conn.SimpleOperation(4106);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(gImg256))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Same exchange as Image256Put, but it sends the caller's array of any length instead of
        /// gImg256.
        /// </summary>
        public int Scan256Put(byte[] image)
        {
            logging("Scan256Put size"+image.Length);

            int result = Conn.SimpleOperation(4106);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(image))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Enrolls gFpTemplate at position nPos. The 1404 bytes go out as one 1020-byte and one
        /// 384-byte packet, then the device's verdict is read.
        /// </summary>
        public int TemplateEnroll(int nPos)
        {
            
            logging("TemplateEnroll - index: " + nPos.ToString());

            int result = Conn.SimpleOperation(4107, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Sends the same command and template as TemplateEnroll, but returns 0 after sending
        /// without calling SimpleRecvResult.
        /// </summary>
        public int TemplateEnroll_NR(int nPos)
        {
            logging("TemplateEnroll_NR - index: " + nPos.ToString());

            int result = Conn.SimpleOperation(4107, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;

            return 0;
        }

        /// <summary>
        /// Checks gFpTemplate against the stored templates. On S_OK, Conn.LastLongResult holds the
        /// matching position, which Template_Enroll and template_dist then delete.
        /// </summary>
        public int TemplateIdentify()
        {
            logging("TemplateIdentify");

            int result = Conn.SimpleOperation(4108);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Receives FP_MAX_USERS * 8 bytes, 400000 for 50000 users, and deserializes all of them
        /// into gFpEnumerate in one pass.
        /// </summary>
        public int EnumerateAll()
        {
            logging("EnumerateAll");

            int result = Conn.SimpleOperation(4099);

            if (result < 0) //some error occured
                return result;

            byte[] data;

            if (!Conn.RecvBigData(out data, FP_MAX_USERS * 8))
                return Conn.LastShortResult;

            RawSerializer<Protocol.FP_ENUMERATE>.RawDeserialize(gFpEnumerate, data);
            return 0;
        }

        public int Open()
        {
            logging("Open");

            return Conn.SimpleOperation(4097);
        }

        public int Close()
        {
            logging("Close");

            return Conn.SimpleOperation(4098);
        }

        /// <summary>
        /// Sends on channel 0; the overload below takes the channel explicitly.
        /// </summary>
        public int SendWiegand(UInt32 dwId)
        {
            logging("SendWiegand :" + dwId.ToString());
            return Conn.SimpleOperation(4134, 0, dwId);
        }

        public int GetDeniedWiegand()
        {
            logging("GetDeniedWiegand");
            return Conn.SimpleOperation(4135);
        }

        /// <summary>
        /// Packs the type into the long parameter with one of two offsets chosen by lon. For nType
        /// 3 it sends 12003 when lon is false and 120003 when lon is true.
        /// </summary>
        public int LedBeepOut(int nType, int channel, bool lon)
        {
            logging("LedBeepOut - " + nType.ToString() + " | " + channel.ToString()+" | "+lon.ToString());
            
            int ln = 12000 + nType;
            if (lon)
            {
                ln = 120000 + nType;
            }
            return Conn.SimpleOperation(98, (UInt16)channel, (UInt32)ln);
        }

        /// <summary>
        /// Packs two values into each parameter. The short is nType + channel * 3, so channel 1 and
        /// type 2 give 5. The long carries the count in its low 16 bits and the interval above
        /// them, so count 4 and interval 10 give 655364.
        /// </summary>
        public int LedOut(int channel, int nType, int nCount, int nInterval)
        {
            logging("LedOut - " + channel.ToString() + " | " + nType.ToString() + " | " + nCount.ToString() + " | " + nInterval.ToString());
            return Conn.SimpleOperation(4130, (UInt16)(nType + channel * 3), (UInt32)(nCount + nInterval * 65536));
        }

        public int BeepOut(int channel, int nType)
        {
            logging("BeepOut - " + channel.ToString() + " | " + nType.ToString());
            return Conn.SimpleOperation(4131, (UInt16)nType, (UInt32)channel);
        }

        /// <summary>
        /// The enable flag travels as 1 or 0 in the short parameter and the ID in the long one.
        /// </summary>
        public int SetDeniedWiegand(bool bEnable, UInt32 dwId)
        {
            logging("SetDeniedWiegand - " + bEnable.ToString() + " | " + dwId.ToString());
            return Conn.SimpleOperation(4136, (UInt16)(bEnable ? 1 : 0), dwId);
        }

        /// <summary>
        /// Writes gFpTemplate to position nPos using the same upload pattern as TemplateEnroll,
        /// under command 4111.
        /// </summary>
        public int TemplateIndexWrite(int nPos)
        {
            logging("TemplateIndexWrite - " + nPos.ToString());
            
            int result = Conn.SimpleOperation(4111, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;

            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }

        /// <summary>
        /// Sends gFpTemplate to be compared against the template stored at nPos; the device's
        /// answer is the returned short result.
        /// </summary>
        public int TemplateVerify(int nPos)
        {
            logging("TemplateVerify - " + nPos.ToString());
            
            int result = Conn.SimpleOperation(4109, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;
            
            if (!Conn.SendBigData(gFpTemplate))
                return Conn.LastShortResult;

            return Conn.SimpleRecvResult();
        }



        /// <summary>
        /// Appends a '.' after every element, including the last one, so {"a","b"} gives "a.b." and
        /// an empty array gives "".
        /// </summary>
        private static string ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                builder.Append(value);
                builder.Append('.');
            }
            return builder.ToString();
        }

        /// <summary>
        /// Two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            string response = "";
            for (int i = 0; i < bytes.Length; i++)
                response += (bytes[i]).ToString("X2");
            return response;
        }

        /// <summary>
        /// Enrols one template on every reader in the telbenor_* lists, in order. The result has one
        /// entry per reader: "1" enrolled, "0" no connection, "6" for -6, and any other code as its
        /// signed number, so an entry can be several characters, such as "-5". With masterboard
        /// set, a failure on the first reader stops at once with "-2" (connect) or "-3" (enrol).
        /// </summary>
        public string template_dist(int index, byte[] template, int ID, bool masterboard, bool remove_duplicate)
        {
            // The arrays are checked after the length is taken, so any null array returns "-1"
            // before the loop.
            logging("template_dist - " + index.ToString() + " Template: " + template.Length + " | ID " + ID + " | master: "+ masterboard + " | Dup "+ remove_duplicate);

            string res = "";
            int length = telbenor_IP == null ? 0 : telbenor_IP.Length;

            if (telbenor_IP == null || telbenor_port == null || telbenor_password == null || telbenor_ID == null)
                return "-1";

            if (((telbenor_ID.Length != length) || (telbenor_port.Length != length) || (telbenor_password.Length != length)) || (telbenor_ID.Length != length))
                return "-1";

            for (int a = 0; a < length; a++)
            {

                // Replaces the connection to the previous reader. The password and device ID
                // entries are what the handshake and every later packet use.
                bool conn = Conn.TcpConnect(telbenor_IP[a], telbenor_port[a], telbenor_password[a], telbenor_ID[a]);

                // When index is 0, the free position is looked up before the connection result is
                // checked. Once it is set from LastLongResult it is normally non-zero, so the
                // position found on the first pass is reused for every later reader.
                if (index == 0)
                {
                    if (EnumSearchPos() != Protocol.S_OK)
                        throw new Protocol.TelbenorException();

                    index = (int)Conn.LastLongResult;
                }


                if (!conn)
                {
                    if (a == 0 && masterboard)
                    {
                        return "-2";
                    }
                    res = res + "0";
                }
                else
                {

                    if (remove_duplicate)
                    {
                        // Identifies the template and deletes any matching position before
                        // Template_Enroll, which is itself called with duplicate removal on.
                        gFpTemplate = template;
                        if (TemplateIdentify() == Protocol.S_OK) //4108
                        {
                            int index_dup = (int)Conn.LastLongResult; // remove
                            Delete(index_dup);
                        }
                    }

                    // Passing 0 as ID makes Template_Enroll skip the record write, leaving that
                    // position's ID untouched.
                    int result = Template_Enroll(index, template, ID, true);

                    if ((result != 0))
                    {
                        if (a == 0 && masterboard)
                        {
                            return "-3";
                        }
                        if (result == -6)
                            res = res + 6;
                        else
                            res = res + result;
                    }
                    else
                    {
                        res = res + "1";
                    }
                    // Closed only after a successful connect; the next iteration's TcpConnect
                    // closes any connection still open.
                    Conn.Close();
                }

            }
            // Example: with three readers where the second cannot be reached and masterboard is
            // false, the result is "101".
            return  res;
        }

        /// <summary>
        /// Replaces whatever is at index with the template. The sequence is delete index,
        /// optionally delete the position an identify matches, enroll, then write the ID into the
        /// position's record. Only the ID field of gFpEnumerate[index] is changed; its other fields
        /// keep their current values.
        /// </summary>
        public int Template_Enroll(int index,byte[] template, int ID, bool remove_duplicate)
        {
            logging("template_dist - " + index.ToString() + " Template: " + template.Length + " | ID " + ID + " | Dup " + remove_duplicate);

            // Rejects any template that is not exactly 1404 bytes and any negative ID; ID 0 is
            // allowed and skips the record write.
            if (template.Length != 1404 || ID < 0)
                return -1;

            gFpTemplate = template;

            // A failing delete, such as an empty position, must not stop the enroll, so its result
            // is ignored and any exception is swallowed.
            try { Delete(index); }
            catch { }

            if (remove_duplicate)
            {
                if (TemplateIdentify() == Protocol.S_OK) //4108
                {
                    int index_dup = (int)Conn.LastLongResult; // remove
                    Delete(index_dup);
                }

            }

            // On failure the connection's short result is returned rather than TemplateEnroll's
            // own return value; after a completed exchange the two are the same.
            if (TemplateEnroll(index) != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }

            if (ID != 0)
            {
                gFpEnumerate[index].ID = ID;
                if (EnumerateOneWrite(index) != Protocol.S_OK)
                {
                    return Conn.LastShortResult;
                }
            }
            return Protocol.S_OK;
        }

        /// <summary>
        /// Enrolls by sending the same 256 x 256 image twice: EnrollStart, put, EnrollNth(1), put,
        /// EnrollNth(2), EnrollEnd. It then fills the whole record for the position when ID is
        /// non-zero. Returns -106 for a null image or negative ID, otherwise S_OK or the first
        /// failing step's short result.
        /// </summary>
        public int Image_Enroll(int index, byte[] bitmap256, int ID, bool remove_enrolled)
        {
            logging("Image_Enroll - index: " + index.ToString() + " | Size: " + (bitmap256 == null ? "0" : bitmap256.Length.ToString())
                + " | ID: "+ID.ToString()+" | Dup: "+remove_enrolled.ToString());

            // This ignore 0 
            if (bitmap256 == null || ID < 0)  
                return -106;

            // Delete first - this could be called as replace
            Delete(index); 
                        
            // Must succeed before EnrollStart; a non-OK result ends the call with that result.
            if (EnumCheckPos(index) != Protocol.S_OK)
                return Conn.LastShortResult;

            if (EnrollStart(index) != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }

            gImg256 = bitmap256;

            if (Image256Put() != Protocol.S_OK)
                return Conn.LastShortResult;

            // With remove_enrolled off, a first-step failure ends the call. With it on, the open
            // enrollment is ended and the position cleared. Any position the image identifies as
            // is deleted, and the start, put and first step are repeated once.
            if (EnrollNth(1) != Protocol.S_OK) //EnrollNth
            { 
                // if this was a duplicate that might have caused the error
                // lets try to identify and remove the others..... 

                if (!remove_enrolled)
                    return Conn.LastShortResult;

                EnrollEnd();
                Delete(index);

                int index_dup;
                if (Image256Identify() == Protocol.S_OK)
                {
                    index_dup = (int)Conn.LastLongResult; // remove
                    Delete(index_dup);
                }

                if (bitmap256 == null || ID < 0)
                    return -106;
                
                if (Delete(index) != Protocol.S_OK)
                    return Conn.LastShortResult;

                if (EnumCheckPos(index) != Protocol.S_OK)
                    return Conn.LastShortResult;

                if (EnrollStart(index) != Protocol.S_OK)
                {
                    return Conn.LastShortResult;
                }

                gImg256 = bitmap256;
                if (Image256Put() != Protocol.S_OK)
                    return Conn.LastShortResult;                

                // If the repeated first step also fails, the match is cleared again, but the code
                // still goes on to the second step below, whose result is then returned.
                if (EnrollNth(1) != Protocol.S_OK)
                {
                    EnrollEnd();
                    Delete(index);

                    if (Image256Identify() == Protocol.S_OK)
                    {
                        index_dup = (int)Conn.LastLongResult; // remove
                        Delete(index_dup);
                    }
                }

            }

            // The image is put again before the second step, so both steps receive the same image.
            gImg256 = bitmap256;
            if (Image256Put() != Protocol.S_OK)
                return Conn.LastShortResult;

            if (EnrollNth(2) != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }

            if (EnrollEnd() != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }
            // The record is only written when ID is non-zero. Valid is set to 1 and the finger
            // number, manager level and reserved byte are reset to 0.
            if (ID != 0)
            {
                byte Manager = 0;
                gFpEnumerate[index].ID = ID;
                gFpEnumerate[index].FingerNum = Convert.ToByte(0);			//0, 1, 2, ....(9), for testing purpose
                gFpEnumerate[index].Manager = Manager;			//0, 1, 2		0: None manager, 1: Manager, 2: Super manager
                gFpEnumerate[index].Reserved = 0;
                gFpEnumerate[index].Valid = 1;
                if (EnumerateOneWrite(index) != Protocol.S_OK)
                {
                    return Conn.LastShortResult;
                }
            }

            return Protocol.S_OK;
        }
        
        /// <summary>
        /// Enrolls from live captures on channel 0: two captures of up to 3000 each, each followed
        /// by an enroll step. With temp_on_card it triggers channel 0, starts a card enrollment and
        /// finishes it with EnrollEndCard after EnrollEnd. The results of Trigger, EnrollStartCard,
        /// EnrollStart and EnrollEndCard are not checked.
        /// </summary>
        public int network_enroll(int index, int ID, bool temp_on_card)
        {
            logging("network_enroll - index: " + index.ToString() + " | ID: " + ID.ToString() + " | Tcard: " + temp_on_card.ToString());
            
            if (EnumCheckPos(index) != Protocol.S_OK)
                return Conn.LastShortResult;

            if (temp_on_card)
            {
                Trigger(0);
                EnrollStartCard(index);
            }
            else
            {
                EnrollStart(index);
            }
            	
            if (CaptureImg(0, 3000) != Protocol.S_OK)
                return Conn.LastShortResult;

            // Pulls the captured image across the connection into gImg256 before the enroll step.
            Image256Get(); // Throw away
            
            if (EnrollNth(1) != 0) //EnrollNth
                return Conn.LastShortResult;


            if (CaptureImg(0, 3000) != Protocol.S_OK)
                return Conn.LastShortResult;

            Image256Get(); // Throw away

            if (EnrollNth(2) != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }

            if (EnrollEnd() != Protocol.S_OK)
            {
                return Conn.LastShortResult;
            }

            if (temp_on_card)
            {
                EnrollEndCard();
            }

            if (ID != 0)
            {
                byte Manager = 0;
                gFpEnumerate[index].ID = ID;
                gFpEnumerate[index].FingerNum = Convert.ToByte(0);			//0, 1, 2, ....(9), for testing purpose
                gFpEnumerate[index].Manager = Manager;			//0, 1, 2		0: None manager, 1: Manager, 2: Super manager
                gFpEnumerate[index].Reserved = 0;
                gFpEnumerate[index].Valid = 1;
                if (EnumerateOneWrite(index) != Protocol.S_OK)
                {
                    return Conn.LastShortResult;
                }
            }

            return Protocol.S_OK;
        }

        /// <summary>
        /// Receives 1404 bytes into a new gFpTemplate array; on success the template stored at nPos
        /// is ready for TemplateIdentify, TemplateVerify or another reader.
        /// </summary>
        public int TemplateIndexRead(int nPos)
        {
            logging("TemplateIndexRead - index: " + nPos.ToString());
            
            int result = Conn.SimpleOperation(4110, (UInt16)nPos);

            if (result < 0) //some error occured
                return result;

            if (!Conn.RecvBigData(out gFpTemplate, 1404))
                return Conn.LastShortResult;

            return Protocol.S_OK;
        }

        public int HeaterControl(int channel, UInt16 temp)
        {
            logging("HeaterControl - channel: " + channel.ToString() + " | Temp: " + temp.ToString());
            return Conn.SimpleOperation(4129, temp, (UInt32)channel);
        }

        public int HeadRestart(int channel)
        {
            logging("HeadRestart - channel: " + channel.ToString());
            // The channel is sent in both the short and the long parameter.
            return Conn.SimpleOperation(101, (ushort)channel, (UInt32)channel);
        }

        public int RestartApp()
        {
            logging("RestartApp");
            return Conn.SimpleOperation(102);
        }

        /// <summary>
        /// Positions above 65535 wrap when narrowed to 16 bits; the default of 50000 users fits.
        /// </summary>
        public int Delete(int nPos)
        {
            logging("Delete Index: " + nPos.ToString());

            return Conn.SimpleOperation(4112, (UInt16)nPos);
        }

        public int DeleteAll()
        {
            logging("DeleteAll");
            return Conn.SimpleOperation(4113);
        }

        public int EnrollStart(int nPos)
        {
            logging("EnrollStart: " + nPos.ToString());

            // The long parameter is fixed at 1.
            return Conn.SimpleOperation(4114, (UInt16)nPos,1);
         }

        public int EnrollStartCard(int nPos)
        {
            logging("EnrollStartCard: " + nPos.ToString());

            // Unlike EnrollStart, the position goes in the long parameter with a zero short
            // parameter, so positions above 65535 are not narrowed.
            return Conn.SimpleOperation(4370, (UInt16)0, (UInt32)nPos);
        }

        public int EnrollNth(int nNth)
        {
            logging("nth: " + nNth.ToString());

            return Conn.SimpleOperation(4115, (UInt16)nNth);
        }

        public int EnrollEnd()
        {
            logging("EnrollEnd");

            return Conn.SimpleOperation(4116);
        }

        public int EnrollEndCard()
        {
            logging("EnrollEndCard");

            return Conn.SimpleOperation(4372);
        }

        /// <summary>
        /// Matches the image already on the device; on S_OK the matched position is in
        /// Conn.LastLongResult.
        /// </summary>
        public int Image256Identify()
        {
            logging("Image256Identify");

            return Conn.SimpleOperation(4117);
        }

        public int Image256Verify(int nPos)
        {
            logging("Image256Verify: " + nPos.ToString());
            return Conn.SimpleOperation(4118, (UInt16)nPos);
        }

        public int EnumEnrollCount()
        {
            logging("EnumEnrollCount");
            return Conn.SimpleOperation(4119);
        }

        /// <summary>
        /// On S_OK, Conn.LastLongResult holds the position found, which template_dist uses as the
        /// enroll index.
        /// </summary>
        public int EnumSearchPos()
        {
            logging("EnumSearchPos");
            return Conn.SimpleOperation(4120);
        }

        public int IsFinger()
        {
            logging("IsFinger");
            return Conn.SimpleOperation(4103);
        }

        public int EnumCheckPos(int nPos)
        {
            logging("EnumCheckPos: " + nPos.ToString());
            return Conn.SimpleOperation(4121, (UInt16)nPos);
        }

        public int EnumSearchID()
        {
            logging("EnumSearchID");
            return Conn.SimpleOperation(4122);
        }

        /// <summary>
        /// The long result is the number of matching positions. Counts above FP_MAX_USERS are
        /// rejected with -102. Otherwise 2 bytes per position are received and copied into indices,
        /// so 3 matches give 6 bytes and three entries. A count of 0 returns an empty array without
        /// a further read.
        /// </summary>
        public int EnumCheckID(UInt32 dwId, out UInt16[] indices)
        {
            logging("EnumCheckID - ID: " + dwId.ToString());
            indices = new UInt16[0] { };
            int result = Conn.SimpleOperation(4123, 0, dwId);
            if (result < 0)
                return result;
            
            if (Conn.LastLongResult > (UInt32)FP_MAX_USERS)
            {
                Conn.LastShortResult = -102;
                return Conn.LastShortResult;
            }

            byte[] data = new byte[0] {};
            if ((Conn.LastLongResult != 0) && (!Conn.RecvBigData(out data, 2 * (int)Conn.LastLongResult))){
                return Conn.LastShortResult;
            }

            indices = new UInt16[data.Length/2];
            System.Buffer.BlockCopy(data, 0, indices, 0, data.Length);
            return 0;
        }

        public int SendWiegand(int channel, UInt32 dwId)
        {
            logging("SendWiegand - channel: " + channel.ToString() + " | ID: " + dwId.ToString());
            return Conn.SimpleOperation(4134, (UInt16)channel, dwId);
        }

        /// <summary>
        /// totalcnt comes from the long result and newcnt from a following 4-byte packet. Both stay
        /// 0 on failure, though totalcnt is already set if only the second receive fails.
        /// </summary>
        public int LogGetCount(out int totalcnt, out int newcnt)
        {
            logging("LogGetCount");

            totalcnt = 0;
            newcnt = 0;

            int result = Conn.SimpleOperation(4124);

            if (result < 0) //some error occured
                return result;
            totalcnt = (int)Conn.LastLongResult;
            byte[] lz;
            if (!Conn.RecvSmallData(out lz, 4))
                return Conn.LastShortResult;
            newcnt = RawSerializer<int>.RawDeserialize(lz);
            return 0;
        }

        public int DeleteAllLog()
        {
            logging("DeleteAllLog");
            return Conn.SimpleOperation(4127);
        }

        public int DeviceTimeGet()
        {
            logging("DeviceTimeGet");

            return Conn.SimpleOperation(8198);
        }

        public int DeviceTimeSet()
        {
            logging("DeviceTimeSet");

            return Conn.SimpleOperation(8199, 0, Util.RtcGetSecondsForWindows());
        }

        public int Restart()
        {
            logging("Restart");

            return Conn.SimpleOperation(8193);
        }

        public int RedFlagCommit(UInt32 RedFlagUserId)
        {
            logging("RedFlagCommit - ID: " + RedFlagUserId.ToString());

            return Conn.SimpleOperation(4143, 0, RedFlagUserId);
        }

        public int RedFlagGet(UInt32 RedFlagVal)
        {
            logging("RedFlagGet - ID: " + RedFlagVal.ToString());

            return Conn.SimpleOperation(4145, 0, RedFlagVal);
        }

        public int RedFlagRemove(UInt32 RedFlagUserId)
        {
            logging("RedFlagRemove - ID: " + RedFlagUserId.ToString());

            return Conn.SimpleOperation(4144, 0, RedFlagUserId);
        }

        /// <summary>
        /// Same pattern as EnumCheckID with 4 bytes per ID. A count of 2 reads 8 bytes into two
        /// UInt32 values; a count above FP_MAX_USERS gives -102.
        /// </summary>
        public int GetAllIDs(out UInt32[] ids)
        {
            logging("GetAllIDs");

            ids = new UInt32[0] { };
            int result = Conn.SimpleOperation(4147);
            if (result < 0)
                return result;

            if (Conn.LastLongResult > (UInt32)FP_MAX_USERS)
            {
                Conn.LastShortResult = -102;
                return Conn.LastShortResult;
            }

            byte[] data = new byte[0] { };
            if ((Conn.LastLongResult != 0) && (!Conn.RecvBigData(out data, 4 * (int)Conn.LastLongResult)))
            {
                return Conn.LastShortResult;
            }

            ids = new UInt32[data.Length / 4];
            System.Buffer.BlockCopy(data, 0, ids, 0, data.Length);
            return 0;
        }

        public int DualCardWrite(int pos, UInt32 cardval)
        {
            logging("DualCardWrite - Index: " + pos.ToString() + " | Card: " + cardval.ToString());

            return Conn.SimpleOperation(4148, (UInt16)pos, cardval);
        }

        public int DualCardRead(int pos)
        {
            logging("DualCardRead - Index: " + pos.ToString());

            return Conn.SimpleOperation(4149, (UInt16)pos);
        }

        // not public!!

        void logging(string infox)
        {
            // Nothing is logged unless log.txt already exists. Above 1,000,000 bytes it is copied
            // to log1.txt and deleted, so the append below starts a new file. Any IO error is
            // swallowed so logging can never fail a command.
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

        /// <summary>
        /// Each entry is a header line with the time and date, the message line and a dashed
        /// separator.
        /// </summary>
        static void Log(string logMessage, System.IO.TextWriter w)
        {
            w.Write("\r\nLog Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());

            w.WriteLine("  : {0}", logMessage);
            w.WriteLine("-------------------------------");
        }
        #endregion

    }

}
