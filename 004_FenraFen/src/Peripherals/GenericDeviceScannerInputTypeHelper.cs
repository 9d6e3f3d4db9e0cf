/*
 * Maps numeric input flags to scanner input types and recognises barcode strings shaped like
 * drive-letter paths.
 */
using FenraFen.Peripherals.Enums;

namespace FenraFen.Peripherals
{
    public class GenericDeviceScannerInputTypeHelper
    {
        public static GenericDeviceScannerInputType GetScannerInputType(System.Int32 InputFlag)
        {
            GenericDeviceScannerInputType retVal = GenericDeviceScannerInputType.Toggle;

            try
            {
                // Enum.Parse accepts any numeric string, so an undefined flag like 99 becomes an
                // unnamed value, not Toggle.
                retVal = (GenericDeviceScannerInputType)System.Enum.Parse(typeof(GenericDeviceScannerInputType), InputFlag.ToString());
            }
            catch
            {
                retVal = GenericDeviceScannerInputType.Toggle;
            }
            return retVal;
        }
        
        public static bool CheckForFilePathBarcode(string barcode)
        {
            // "C:\x" passes; "C:" fails the length check.
            if (barcode.Length > 2 && barcode[1] == ':' && barcode[2] == '\\')
            {
                return true;
            }
            else
                return false;
        }
    }
}
