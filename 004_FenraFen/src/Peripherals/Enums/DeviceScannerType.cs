namespace FenraFen.Peripherals.Enums
{
    /// <summary>
    /// The kind of device a scan came from. The values are stored in the device media tables,
    /// and the parts name the same device in their own words, so each device keeps one value
    /// under every name used for it.
    /// </summary>
    public enum DeviceScannerType
    {
        Unknown = 0,
        None = Unknown,
        Linear = 1,
        LONG = Linear,
        RS232Barcode = 2,
        BARCODE_SCANNER = RS232Barcode,
        BarcodeScaner = RS232Barcode,
        USBBarcode = 3,
        USB = USBBarcode,
        USBBarcodeScanner = USBBarcode,
        PaxtonKeyboardScanner = 4,
        PAXTON_KEYBOARD_WEDGE = PaxtonKeyboardScanner,
        PaxtonCard = PaxtonKeyboardScanner,
        PCProxCard = 5,
        PCPROX = PCProxCard,
        MIFARE = PCProxCard,
        TELBENOR_CARD = 6,
        telbenorReader = TELBENOR_CARD,
        BARCODE_CAMERA = 7,
        Camera = BARCODE_CAMERA,
        IDCardScanner = 8
    }

    public enum DeviceScannerInputCategory
    {
        Unknown = 0,
        RFID = 1,
        Barcode = 2
    }

    public enum CardConfigurationImportance
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    /// <summary>
    /// What a scan means: a pass in, a pass out, or a toggle between the two. Devices store it
    /// as an int and it is parsed back by value.
    /// </summary>
    public enum GenericDeviceScannerInputType
    {
        Toggle = 1,
        BARCODE_DEVICE_INPUT_TYPE_PASS_TOGGLE = Toggle,
        BARCODE_DEVICE_INPUT_TYPE_PASS_IN = 2,
        BARCODE_DEVICE_INPUT_TYPE_PASS_OUT = 3
    }

    /// <summary>
    /// The barcode scanner model a configured device is.
    /// </summary>
    public enum ScannerEnum
    {
        HERO
    }
}
