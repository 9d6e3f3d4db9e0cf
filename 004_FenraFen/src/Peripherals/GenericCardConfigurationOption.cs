using FenraFen.Peripherals.Interfaces;

namespace FenraFen.Peripherals
{
    /// <summary>
    /// this class is used to communicate configuration options from the device to the configuration application, allowing for a device to hav multiple configurations options, ironically this is how you setup the config options... I know it seems backwards, but... Actually it is backwards.
    /// </summary>
    public class GenericCardConfigurationOption : IGenericCardConfigurationOption
    {
        /// <summary>
        /// the description/name of the configurable item
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// the data contained in the option which will be set to the configured device
        /// </summary>
        public string Data
        {
            get
            {
                return _Data;
            }

            set
            {
                _Data = value;
            }
        }

        /// <summary>
        /// whether or not input box appears as numeric only to the user
        /// </summary>
        public bool NumericOnly
        {
            get
            {
                return _NumericOnly;
            }

            set
            {
                _NumericOnly = value;
            }
        }

        /// <summary>
        /// Name and Data start as empty strings and NumericOnly as false. Name and Data stay
        /// non-null unless a caller assigns null.
        /// </summary>
        string _Name = "";
        string _Data = "";
        bool _NumericOnly = false;
    }
}
