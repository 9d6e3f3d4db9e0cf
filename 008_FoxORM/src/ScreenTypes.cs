namespace Fox.ORM
{
    #region Enums

    /// <summary>
    /// Values are stored, so never renumber existing members.
    /// </summary>
    public enum ScreenTypes
    {
        SlideShow = 1,
        CheckoutQuestions = 11,
        Services = 21,
        ControlMeasures = 31,
        ControlMeasureHandback = 41,
        CheckoutQuestion = CheckoutQuestions,
        PermitTakeOverConfirmation = 51,
        PermitHandbackConfirmation = 61,
        CheckOut = 71
    }

    #endregion
}
