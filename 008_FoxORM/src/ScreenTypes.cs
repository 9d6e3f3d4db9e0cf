/*
 * Defines named screen kinds with fixed integer values, mostly spaced by tens, including two alias
 * names.
 */
namespace Fox.ORM
{
    #region Enums

    public enum ScreenTypes
    {
        SlideShow = 1,
        CheckoutQuestions = 11,
        Services = 21,
        ControlMeasures = 31,
        ControlMeasureHandback = 41,
        /// <summary>
        /// Alias holding 11, so it compares equal to CheckoutQuestions.
        /// </summary>
        CheckoutQuestion = CheckoutQuestions,
        PermitTakeOverConfirmation = 51,
        PermitHandbackConfirmation = 61,
        CheckOut = 71,
        /// <summary>
        /// Zero is also the default for an unassigned ScreenTypes value.
        /// </summary>
        All = 0,
        PreBooking = 91,
        FrontDesk = 92,
        FrontDeskReturn = 93,
        SecurityApplication = 94,
        ExitInterview = 95,
        PermitStartClose = 96,
        PermitHandback = PermitHandbackConfirmation
    }

    #endregion
}
