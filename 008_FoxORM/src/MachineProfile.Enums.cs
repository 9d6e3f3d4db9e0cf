/*
 * Codes for machine profile settings: screen steps, how check-out matches a visitor, and the
 * alignment and content of the main border.
 */
namespace Fox.ORM
{
    /// <summary>
    /// The values jump from 5 to 11 and from 14 to 23, which keeps the start, main border, check-in
    /// and scan screens in separate ranges.
    /// </summary>
    public enum MachineProfileScreenProcess { Welcome = 1, BeforeCheckIn = 2, MainBorderLeft = 3, MainBorderMiddle = 4, MainBorderRight = 5, DuringCheckIn = 11, AfterCheckIn = 12, AcceptedCheckIn = 13, RejectedCheckIn = 14, ScanCheckIn = 23, ScanCheckout = 24, ScanRejected = 25 }
    public enum MachineProfileCheckout { ScannedOnly = 0, ScannedAndName = 1, AutoSelectName = 2 }
    public enum MainBorderAlignment { Centre = 1, Left = 2, Right = 3, Stretch = 4 }
    public enum MainBorderType { Blank = 1, LocationLogo = 2, SkyVisitorLogo = 3, QrCode = 4, ViewFireReport = 5, PrintFireReport = 6, Screen = 7 }

}
