/*
 * Holds a device's data string and input type as one pair, set only by the constructor and exposed
 * read-only.
 */
namespace FenraFen.Peripherals
{
    public class BaseDeviceData : Interfaces.IBaseDeviceData
    {
        private System.Tuple<string, int> _Data = null;

        public BaseDeviceData(string Data = "", int InputType = 0)
        {
            _Data = new System.Tuple<string, int>(Data, InputType);
        }

        public string Data { get { return _Data.Item1; } }
        public int InputType { get { return _Data.Item2; } }

    }
}
