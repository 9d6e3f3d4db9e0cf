/*
 * WPF user control whose constructor only loads its markup-defined layout.
 */
using System.Windows.Controls;

namespace FoxGeneric.UI.UserControls
{
    public partial class uctDeviceMediaConfig : UserControl
    {
        public uctDeviceMediaConfig() { InitializeComponent(); }
    }
}
