using System;

namespace FenraFen.Peripherals.TELBENORCard
{
    /// <summary>
    /// Thin device wrapper; all behaviour comes from GenericCardDevice driven by TELBENORCardManager.
    /// </summary>
    public class TelbeNorCardDevice : GenericCardDevice<TELBENORCardManager>
    {
        /// <summary>
        /// Arguments pass straight to the base constructor, one set per scanner slot.
        /// </summary>
        public TelbeNorCardDevice(Boolean Enable1, Boolean Enable2, String Data1, String Data2, int ScannerInputType1, int ScannerInputType2) : 
            base(Enable1, Enable2, Data1, Data2, ScannerInputType1, ScannerInputType2)
        {

        }

    }
}
