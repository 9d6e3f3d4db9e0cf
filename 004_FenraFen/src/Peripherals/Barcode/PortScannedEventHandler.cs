namespace FenraFen.Peripherals.Barcode
{
    public delegate void PortScannedEventHandler(ExSerialPort Port, string Barcode, int InputType);
}
