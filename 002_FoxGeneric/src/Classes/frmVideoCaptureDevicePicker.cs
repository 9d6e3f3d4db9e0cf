using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// Lists the cameras Windows knows (Win32_PnPEntity of class Camera or Image) and returns the
    /// one picked: VideoDevice is its device id, VideoDeviceName its name.
    /// </summary>
    public class frmVideoCaptureDevicePicker : Form
    {
        private readonly ListBox lstDevices = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Value" };

        public string VideoDevice { get; private set; }
        public string VideoDeviceName { get; private set; }

        public frmVideoCaptureDevicePicker()
        {
            Text = "Select Camera";
            Width = 400;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(lstDevices);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            foreach (KeyValuePair<string, string> device in GetVideoDevices())
                lstDevices.Items.Add(device);
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    if (lstDevices.SelectedItem == null)
                        DialogResult = DialogResult.Cancel;
                    else
                    {
                        VideoDevice = ((KeyValuePair<string, string>)lstDevices.SelectedItem).Key;
                        VideoDeviceName = ((KeyValuePair<string, string>)lstDevices.SelectedItem).Value;
                    }
                }
            };
        }

        private static List<KeyValuePair<string, string>> GetVideoDevices()
        {
            List<KeyValuePair<string, string>> devices = new List<KeyValuePair<string, string>>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT DeviceID, Name FROM Win32_PnPEntity WHERE PNPClass = 'Camera' OR PNPClass = 'Image'"))
                {
                    foreach (ManagementBaseObject device in searcher.Get())
                        devices.Add(new KeyValuePair<string, string>(Convert.ToString(device["DeviceID"]), Convert.ToString(device["Name"])));
                }
            }
            catch (Exception)
            {
                // No device management on this machine: no camera to offer.
            }
            return devices;
        }
    }
}
