/*
 * Configures a card device through GenericCardDevice with PCProxCardManager as its manager type,
 * and calls PCProxCardManager.setLibPath once the base constructor has stored both device
 * settings.
 */
using System.Windows.Controls;

namespace FenraFen.Peripherals.PCProxCard
{
	public class PCProxCardDevice : GenericCardDevice<PCProxCardManager>
	{
		public PCProxCardDevice(bool Enable1, bool Enable2, string Data1, string Data2, int ScannerInputType1, int ScannerInputType2)
			: base(Enable1, Enable2, Data1, Data2, ScannerInputType1, ScannerInputType2)
		{
			PCProxCardManager.setLibPath();
		}

		protected override void Start(ContentControl Parent, string Data1, string Data2, int InputType1, int InputType2)
		{
			base.Start(Parent, Data1, Data2, InputType1, InputType2);
		}
	}
}
