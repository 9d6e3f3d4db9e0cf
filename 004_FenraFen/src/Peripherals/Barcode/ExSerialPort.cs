using System.IO.Ports;
using System.Reflection;
using System.IO;


namespace FenraFen.Peripherals.Barcode
{
	public class ExSerialPort : SerialPort
	{
		public ExSerialPort(string Port): base(Port)
		{
		}

		public ExSerialPort(string Port, int BaudRate, Parity Parity, int DataBits, StopBits StopBits): base(Port, BaudRate, Parity, DataBits, StopBits)
		{
		}

		/// <summary>
		/// Disposes SerialPort's private internal stream before the base disposal and ignores its
		/// exceptions. This depends on the field "internalSerialStream" existing in the framework's
		/// SerialPort.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// thanks to http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=546248&wa=wsignin1.0
			//We access the internal SerialStream field through reflection
			Stream serialStream =
				(Stream)(typeof(System.IO.Ports.SerialPort))
						.GetField("internalSerialStream", BindingFlags.Instance | BindingFlags.NonPublic)
						.GetValue(this);
			
			//If it is not null, we close and dispose it
			if (serialStream != null)
			{
				try
				{
					serialStream.Dispose();
				}
				catch
				{
                }
			}

			//and then call the base closing sequence
			base.Dispose(disposing);
		}

	}
}
