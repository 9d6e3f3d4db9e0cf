using System.Windows;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// The virtual scanner: what is typed is sent as if the first (or second) scanner had read it.
    /// One window per scanner is open at a time.
    /// </summary>
    public class frmBarcodeTester : Window
    {
        public static bool ScannerFormActive1 { get; private set; }
        public static bool ScannerFormActive2 { get; private set; }

        private readonly bool _FirstScanner;
        private readonly TextBox txtBarcode = new TextBox { Margin = new Thickness(5) };
        private readonly DeviceMediaManager _DeviceMedia;

        public frmBarcodeTester(Window Owner, bool FirstScanner)
        {
            this.Owner = Owner;
            _FirstScanner = FirstScanner;
            Title = FirstScanner ? "Virtual Scanner 1" : "Virtual Scanner 2";
            Width = 350;
            SizeToContent = SizeToContent.Height;
            Button btnScan = new Button { Content = "Scan", IsDefault = true, Margin = new Thickness(5) };
            btnScan.Click += btnScan_Click;
            StackPanel panel = new StackPanel();
            panel.Children.Add(txtBarcode);
            panel.Children.Add(btnScan);
            Content = panel;
            _DeviceMedia = new DeviceMediaManager(Dispatcher);
            SetActive(true);
            Closed += (s, e) =>
            {
                _DeviceMedia.Dispose();
                SetActive(false);
            };
        }

        private void SetActive(bool Active)
        {
            if (_FirstScanner)
                ScannerFormActive1 = Active;
            else
                ScannerFormActive2 = Active;
        }

        private void btnScan_Click(object sender, RoutedEventArgs e)
        {
            _DeviceMedia.SendData(txtBarcode.Text, _FirstScanner);
            txtBarcode.Clear();
            txtBarcode.Focus();
        }
    }
}
