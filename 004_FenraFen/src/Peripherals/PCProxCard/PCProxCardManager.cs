using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

using FenraFen.Peripherals.Enums;
using FenraFen.Peripherals.DeviceMedia;
using FenraFen.Peripherals.Interfaces;

namespace FenraFen.Peripherals.PCProxCard
{
    public class PCProxCardManager : GenericCardManager
    {
        static private object _MutexObj = new Object();

        const Int16 PRXDEVTYP_USB = 0;              // USB type of device
        const Int16 CYCLE_TIMEOUT = 1000;
        const Int16 CONNECTION_WAIT = 250;
        const Int16 DUPLICATE_CARD_TIMEOUT = 5000;

        const string CAPTION = "RFID Scanner Connection Error";
        const string CONNECTION_LOST = "Connection lost to RFID Scanner on Logical Unit ";
        const string CONNECTION_UNAVAILABLE = "Unable to connect to RFID Scanner on Logical Unit ";

        static private GenericDetectTimeOut _LastTimeoutCheck = new GenericDetectTimeOut(10); // We only need to check the device list every so often to update the config

        private Tuple<DateTime, byte[]> _LastCardRead = null;  // Used to prevent duplicate readings of cards

        public PCProxCardManager() : base(DeviceScannerType.PCProxCard, DeviceScannerInputCategory.RFID, CardConfigurationImportance.Medium, true, true, @"pcProx5|pcProxConfig.exe")
        {
            Name = "PC Prox RFID Scanner";
        }

        override protected List<IGenericCardConfigurationOption> GetConfigOptions()
        {

            var startTime = DateTime.Now;    // We just use so we can report how long this is taking
            List<IGenericCardConfigurationOption> options = new List<IGenericCardConfigurationOption>();

            if (_LastTimeoutCheck.AllowCheck)  // See if we have checked the device in the last set amount of time
            {
                // First get a list of all of devices, which seems to be the only way to get the luid
                List<PCProxCardInstance> currentInstances = listAllConnectedDevice();

                // Let's get a list of all the luids
                var deviceList = currentInstances.Where(d => d.luid > -1).GroupBy(d => d.luid).OrderBy(g => g.Key).Select(g => new h<string>(g.Key.ToString())).ToList();
                if (deviceList != null)
                {
                    foreach (var x in deviceList)
                    {
                        options.Add(new GenericCardConfigurationOption() { Name = x.luid, Data = x.luid, NumericOnly = true});
                    }
                }
                _LastTimeoutCheck.LastData = options;   // Save the data so we can return even if we aren't scanning for it

#if DEBUG
                Console.WriteLine($"GetConfigOptions: {deviceList.Count<h<string>>()} cards Time: {(DateTime.Now - startTime).ToString()}");
#endif
            }
            else
            {
                options = _LastTimeoutCheck.LastData;   // We deferred checking the list, just return the last check data

#if DEBUG
                Console.WriteLine($"GetConfigOptions: ({options.Count})cards using defer value Time: {(DateTime.Now - startTime).ToString()}");
#endif
            }

            return options;
        }

        override protected void StartMonitor()
        {
            Boolean connected = false;  // Just so we can show an error the first time we can't get a reading
            Boolean firstRun = true;
            var startTime = DateTime.Now;

            try
            {
                while (!Closing)
                {
                    bool showConnectionError = false;   // We don't want to try and log errors inside the Mutex
                    String exceptionMessage = "";       // We need something to report when there is an error

                    if (Monitor.TryEnter(_MutexObj, CYCLE_TIMEOUT))
                    {
                        try
                        {
                            Connect(CONNECTION_WAIT);               // Always call connect first to ensure we don't get instability between devices

                            startTime = DateTime.Now;               // Cycle time will actually be measured after we exit the mutex, but that's okay

                            Int16 deviceFound = DeviceID;

                            if (MakeDeviceActive(deviceFound))
                            {
                                if (!connected) // This is the first time were connected
                                {
                                    connected = true;
                                }

                                if(!firstRun)   // this was firstConnect
                                {
                                    firstRun = true;
                                }

                                if (GetCardData())
                                {
                                    Console.WriteLine("Active Device: {0}, Data Sent", deviceFound.ToString());
                                }



                            }
                            else
                            {
                                if (firstRun)
                                {
                                    exceptionMessage = "Device Not Connected";
                                    firstRun = false;   // We don't want to keep writing out an error after we know we are disconnected
                                    showConnectionError = true; // This has to be decalred outside the mutex so we store it now and do the check later.
                                }
                            }

                        }
                        catch (TimeoutException ex)
                        {
                            exceptionMessage = ex.Message;
                            showConnectionError = true; // This has to be decalred outside the mutex so we store it now and do the check later.
                        }

                        catch (InvalidOperationException ex)
                        {
                            exceptionMessage = ex.Message;
                            showConnectionError = true; // This has to be decalred outside the mutex so we store it now and do the check later.
                        }


                        finally
                        {
                            if (!showConnectionError)   // Something went wrong, so no need to disconnect.
                                Disconnect();           // We want to make sure we are disconnected when leaving the below code

                            Monitor.Exit(_MutexObj);
                        }

                    }
                    else
                    {
                        Console.WriteLine("PCProxCardManager:StartMonitor Couldn't enter mutex");        // Something is hung up in this scanner, but why?
                    }

                    // We want to giver the device time to do what it's going to do after being disconnected, just in case 
                    TimeSpan processingTime = DateTime.Now - startTime;
                    double sleepTime = CYCLE_TIMEOUT - processingTime.TotalMilliseconds;

                    if (sleepTime > 0)
                    {
                        Thread.Sleep(Convert.ToInt32(sleepTime));
                    }

                    // We want to exit the mutex before trying to interact with the frame
                    if (showConnectionError && exceptionMessage != "")    // Exception message is never be blank, but just in case
                    {
                        ShowConnectionErrorMessage(connected, exceptionMessage);
                    }

                }
            }
            catch (IOException ex)
            {
                ShowConnectionErrorMessage(connected, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowConnectionErrorMessage(connected, ex.Message);
            }
        }


        /// <summary>
        /// Gets the card data and fires the callback
        /// </summary>
        /// <remarks>Must be run only after the device is connected and have it's active flag set.</remarks>
        /// <returns>Whether a card was read or not</returns>
        private Boolean GetCardData()
        {
            Boolean cardRead = false;

            byte[] cardData = getActiveIDData(true);

            if (cardData != null)
            {
                cardRead = true;
                DateTime newCardTime = DateTime.Now;

                if (_LastCardRead != null)    // We have to exist in the last five seconds and also the last card reading is the same card as is being read now
                {
                    if (cardData.SequenceEqual(_LastCardRead.Item2))
                    {
                        if ((newCardTime - _LastCardRead.Item1).TotalMilliseconds < DUPLICATE_CARD_TIMEOUT)   // Make sure we aren't just reading the same card
                            cardRead = false;
                    }
                }

                // if still true we have found a new card
                if (cardRead)
                {
                    // Fire the callback with the Card data
                    FireCallback(cardData);

                    _LastCardRead = new Tuple<DateTime, byte[]>(newCardTime, cardData);    // Used to filter multiple card reads
                }
            }

            return cardRead;
        }

    



        #region "pcProxSDK"

        /// <summary>
        /// Called first to compete the import of the external SDK library
        /// </summary>
        public static void setLibPath()
        {
            readercomm.pcproxlib.setLibPath();
        }

        /// <summary>
        /// Lists of Connected Devices of type USB
        /// </summary>
        /// <returns></returns>
        static public List<PCProxCardInstance> listAllConnectedDevice()
        {
            List<PCProxCardInstance> Devicelist = new List<PCProxCardInstance>();

            lock (_MutexObj)
            {
                int cnt = Connect();
            
                if (cnt > 0)
                {
                    PCProxCardInstance nfo = new PCProxCardInstance();

                    // get count of connected usb devices
                    int noOfdevices = readercomm.pcproxlib.GetDevCnt();

                    for (Int16 i = 0; i < noOfdevices; i++)
                    {
                        readercomm.pcproxlib.SetActDev(i);

                        nfo.partNumber = PCProxCardManager.getPartNumber();
                        nfo.vidpid = PCProxCardManager.getVidPid();
                        nfo.luid = readercomm.pcproxlib.GetLUID();

                        Devicelist.Add(nfo);

                    }

                }
                else
                {
                    Console.WriteLine("PCProxCardManager:listAllConnectedDevice Reader Not Connected");
                }
            }

            return Devicelist;

        }


        /// <summary>
        /// get the scanner alphanumeric part number
        /// Call this method after we have a successful Connect()
        /// </summary>
        /// <returns>The part numnber if Connected, "" if not</returns>
        public static String getPartNumber()
        {
            IntPtr pout = readercomm.pcproxlib.getPartNumberString();
            string strout = Marshal.PtrToStringAnsi(pout);
            
            return strout;

        }

        /// <summary>
        /// get the Vendor for the connected scanner
        /// Call this method after Connect()
        /// </summary>
        /// <returns></returns>
        public static string getVidPid()
        {
            IntPtr pout = readercomm.pcproxlib.GetVidPidVendorName();
            string strout = Marshal.PtrToStringAnsi(pout);

            return strout;
        }

        /// <summary>
        /// get the SDK version
        /// </summary>
        public static void getLibVersion()
        {
            Int16 major = 0;
            Int16 minor = 0;
            Int16 build = 0;

            readercomm.pcproxlib.GetLibVersion(ref major, ref minor, ref build);

            string ver = "\nSDK-Version :\t" + major + "." + minor + "." + build + "\n";

            Console.WriteLine(ver);

        }

        /// <summary>
        /// Disconnect from the USB/COM device.  Doesn't really return anything other then 1 in all instances.
        /// </summary>
        /// <returns></returns>
        private static UInt16 Disconnect()
        {
            return readercomm.pcproxlib.USBDisconnect();
        }

        /// <summary>
        /// Connect to the USB/COM device. if called and the device is already connected, disconnect before connecting again
        /// </summary>
        /// <param name="sleepTime">In case we want to give the device a second to "settle down" before trying to connect</param>
        /// <returns>we return the number of devices connected or -1 if there is a problem</returns>
        private static Int32 Connect(Int32 sleepTime = 0)
        {
            Int32 deviceCount = -1;

            try
            {
                readercomm.pcproxlib.SetDevTypeSrch(PRXDEVTYP_USB);

                Disconnect();   // Make sure we are disconnected otherwise we get weird instability
                deviceCount = readercomm.pcproxlib.usbConnect();    // This returns the number of devices connected

                // Wait a second, if required
                if (deviceCount > 0 && sleepTime > 0)
                {
                    Thread.Sleep(sleepTime);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("PCProxCardManager:Connect exception: {0}", ex.Message);
            }

            return deviceCount;
        }

        /// <summary>
        /// Call this method only after Connect if successfull
        /// </summary>
        /// <param name="LogData">optional parameter to log above SDK call to a file</param>
        /// <returns></returns>
        public static byte[] getActiveIDData(Boolean LogData = false)
        {
            byte[] data = null; // This way we can see if we actually have a card

            // Allocate memeory for Ptr type of correct length
            IntPtr pout = Marshal.AllocHGlobal(128);
            byte[] managedArray = new byte[32];

            try
            {
                int cnt = readercomm.pcproxlib.GetActiveID32(pout, 32);    // This is an unmanaged memory, so you have to track the count of elements
                if (cnt == 0)
                {
                    return data;    // Not sure getting into loop logs are bad
                }

                int bytecount = (cnt + 7) / 8;  // Convert bit count to byte count

                if (bytecount < 8)
                {
                    bytecount = 8;
                }

                Marshal.Copy(pout, managedArray, 0, 32);

                string strBytes = "";
                data = new byte[bytecount];
                Array.Copy(managedArray, data, Math.Min(bytecount, managedArray.Length));


                //fill string so we can send it to the Message Board
                if (LogData)
                {
                    for (int i = 0; i < bytecount; i++)
                    {
                        String nextByte = String.Format("{0:X2} ", managedArray[i]);
                        strBytes = nextByte + strBytes;
                    }

                    Console.WriteLine("Active Device: {0}, Data: {1}", readercomm.pcproxlib.GetActDev().ToString(), strBytes);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pout);
            }

            return data;
        }


        /// <summary>
        /// Similar to the fingerprint messages we both log a message and pop up a window notifying of the error
        /// </summary>
        /// <param name="everConnected"></param>
        /// <param name="exceptionMessage"></param>
        private void ShowConnectionErrorMessage(Boolean everConnected, String exceptionMessage = "")
        {
            String body = CONNECTION_LOST;
            String second = ".  If you did not disable this yourself, please double check the connection";

            if (!everConnected)
            {
                body = CONNECTION_UNAVAILABLE;
                second = ".  Please check if the device has been configured correctly";
            }

            ShowConnectionErrorMessage(CAPTION, body, second);
        }

        /// <summary>
        /// Make sure a partiular scanner is set as active.  
        /// Used when using multiple scanners at once.
        /// devID must be obtained by callig GetDevByLUID
        /// </summary>
        /// <param name="devID">Value obtained from calling GetDevByLUID</param>
        /// <returns></returns>
        private Boolean MakeDeviceActive(Int16 devID)
        {
            Boolean returnVal = false;

            if ( devID > -1 )
            {
                Int16 activeID = readercomm.pcproxlib.GetActDev();

                if ( activeID != devID )
                {
                    UInt16 setDev = readercomm.pcproxlib.SetActDev(devID);

                    if (setDev == 1)
                    {
                        returnVal = true;
                    }
                }
                else
                {
                    returnVal = true; // The device is already active
                }
            }

            return returnVal;
        }


        /// <summary>
        /// Gets the ID of this device based on the Logical Unit configured for this class
        /// </summary>
        private Int16 DeviceID
        {
            get
            {
                Int16 ret = -1;
                try
                {
                    Int16 luid = Convert.ToInt16(this.LogicalUnit);
                    if (luid > -1)
                    {
                        ret = readercomm.pcproxlib.GetDevByLUID(luid, 0);
                    }
                }
                catch
                {
                    Console.WriteLine("PCProxCardManager:DeviceID Exception");
                }

                return ret;
            }
        }

        

        #endregion


    }
}
