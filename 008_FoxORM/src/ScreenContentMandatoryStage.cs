/*
 * Sets the stage by which a field is required. True, Yes and OnCreation all equal 5, and False and
 * No both equal 99, which is above every stage value.
 */
namespace Fox.ORM
{
    public enum ScreenContentMandatoryStage
    {
        False = 99,
        No = 99,

        True = 5,
        Yes = 5,

        OnCreation = 5,
        BeforeVisit = 10,
        OnAuthorisation = 15,
        OnCheckin = 20,
        OnIssue = 25,
        OnCheckout = 30,
        OnHandback = 35

    }
}
