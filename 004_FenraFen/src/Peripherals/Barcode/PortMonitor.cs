/*
 * Watches one serial port on its own thread and raises BarcodeScanned for each
 * carriage-return-terminated line it reads. The constructor starts the thread at once, so the port
 * opens after the constructor returns and an open failure shows up only as a warning dialog. Read
 * timeouts are ignored, and an InvalidOperationException triggers one reopen attempt. A failed
 * reopen, an IOException or an UnauthorizedAccessException ends the thread with a message unless
 * Dispose is under way. Dispose sets the shared _PortClosing flag before it closes the port, and
 * the thread uses that flag to tell a requested shutdown from a lost connection.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using FoxMessage;

namespace FenraFen.Peripherals.Barcode
{
    public class PortMonitor
    {
        Thread _Thread;
        ExSerialPort _Port;
        private ContentControl _Parent;
        private const string CAPTION = "RS232 Barcode Scanner Connection Error";
        private const string CONNECTION_LOST = "Connection lost to barcode reader on port ";
        private const string CONNECTION_UNAVAILABLE = "Unable to connect to barcode reader on port ";

        public event PortScannedEventHandler BarcodeScanned;
        /// <summary>
        /// Written by Dispose on the caller's thread and read by the monitor thread; once true it
        /// suppresses both the reconnect and the error dialog.
        /// </summary>
        bool _PortClosing = false;
        int _inputType = 0;

        public PortMonitor(ContentControl Parent, string Port, int inputType)
        {
            _inputType = inputType;
            _Port = new ExSerialPort(Port) { ReadTimeout = 5000 };
            _Parent = Parent;

            _Thread = new Thread(StartMonitor);
            _Thread.Start();
        }

        private void StartMonitor()
        {
            // Chooses the dialog text: false means Open itself failed, true means an open
            // connection was lost.
            bool everOpenedPort = false;

            try
            {
                if (_Port.IsOpen)
                    _Port.Close();

                _Port.Open();
                Thread.Sleep(50);
                everOpenedPort = true;

                while (!_PortClosing)
                {
                    try
                    {
                        // ReadTo consumes the carriage return, and removing line feeds handles CR
                        // LF scanners: "ABC" then CR LF yields "ABC", and the leftover LF starts
                        // the next read and is stripped there.
                        string BarcodeInput = _Port.ReadTo("\r").Replace("\n", "");

                        if (!string.IsNullOrEmpty(BarcodeInput))
                        {
                            FireBarcodeScanned(BarcodeInput);
                        }
                        else
                        {
                            // An empty read comes from back-to-back carriage returns or a lone
                            // line feed.
                            Thread.Sleep(10);
                        }
                    }
                    catch (TimeoutException)
                    {
                        //Do nothing, timeouts are fine
                    }
                    catch (InvalidOperationException)
                    {
                        //Sometimes the port connection drops out (weird behaviour) @ least try to restore before reporting a port error
                        try
                        {
                            // Once Dispose has set the flag, nothing is reopened and the while
                            // condition ends the loop.
                            if (!_PortClosing)
                            {
                                if (_Port.IsOpen)
                                    _Port.Close();

                                _Port.Open();
                                Thread.Sleep(50);
                            }
                        }
                        catch
                        {
                            ShowConnectionErrorMessage(_PortClosing, _Port.PortName, everOpenedPort, _Parent);
                            break;
                        }
                    }
                }
            }
            catch (IOException ee)
            {
                System.Console.WriteLine(ee.Message);

                ShowConnectionErrorMessage(_PortClosing, _Port.PortName, everOpenedPort, _Parent);
            }
            catch (UnauthorizedAccessException ee)
            {
                System.Console.WriteLine(ee.Message);

                ShowConnectionErrorMessage(_PortClosing, _Port.PortName, everOpenedPort, _Parent);
            }
        }

        private void ShowConnectionErrorMessage(bool portClosing, string portName, bool everOpenedPort, ContentControl parent)
        {
            if (!portClosing)
            {
                string warningMessage = CONNECTION_LOST + portName + ".  If you did not disable this yourself, please double check the connection";

                if (!everOpenedPort)
                    warningMessage = CONNECTION_UNAVAILABLE + portName + ".  Please check if the port is already in use";

                MessageDialog.Show(parent, warningMessage, CAPTION, DialogMode.OK, DialogIcon.Warning, SoundTypes.None, null, true);
            }
        }

        /// <summary>
        /// Because it is async void, the read loop gets control back as soon as Task.Run starts, so
        /// handlers for consecutive scans may run at the same time on pool threads. An exception
        /// from a handler is caught and written to the console and does not end the monitor thread.
        /// </summary>
        private async void FireBarcodeScanned(string Barcode)
        {
            if (BarcodeScanned != null)
            {
                bool result = await Task.Run(() =>
                {
                    bool success = true;
                    try
                    {
                        BarcodeScanned(_Port, Barcode, _inputType);
                    }
                    catch (Exception ee)
                    {
                        System.Console.WriteLine(ee.Message);
                        success = false;
                    }

                    return success;
                });
            }
        }

        /// <summary>
        /// The flag is set before Close so the monitor thread treats the closing port as a shutdown
        /// and not a lost connection. A second call does nothing, and any exception from Abort is
        /// swallowed.
        /// </summary>
        public void Dispose()
        {
            if (!_PortClosing)
            {
                _PortClosing = true;
                _Port.Close();

                try
                {
                    _Thread.Abort();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Upper-cased so BarcodeManager.Start can compare it with its own normalised port names.
        /// </summary>
        internal string Port
        {
            get
            {
                if (_Port != null)
                    return _Port.PortName.ToUpper();
                else
                    return "";
            }
        }
    }
}
