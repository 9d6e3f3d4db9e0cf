/*
 * Adds an enabled flag to device data; while disabled, Data reads empty, though a
 * BaseDeviceData-typed reference still sees the stored value.
 */
namespace FenraFen.Peripherals
{
    public class ActiveDeviceData : BaseDeviceData
    {
        private bool _Enabled = false;

        public ActiveDeviceData(bool Enabled = false, string Data = "", int InputType = 0) : base(Data, InputType)
        {
            _Enabled = Enabled;
        }

        public bool Enabled { get { return _Enabled; } }
        public new string Data { get { if (Enabled) return base.Data; else return ""; } }
    }
}
