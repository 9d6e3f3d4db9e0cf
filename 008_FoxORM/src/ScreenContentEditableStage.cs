/*
 * Sets the stage after which screen content can be appended (5 to 30) or locked. Each Lock value
 * is the matching Append value plus 100, for example 5 and 105.
 */
namespace Fox.ORM
{
    public enum ScreenContentEditableStage
    {
        AppendAfterCreation = 5,
        AppendAfterAuthorisation = 15,
        AppendAfterCheckIn = 20,
        AppendAfterIssue = 25,
        AppendAfterHandback = 30,

        LockAfterCreation = 105,
        LockAfterAuthorisation = 115,
        LockAfterCheckIn = 120,
        LockAfterIssue = 125,
        LockAfterCheckout = 130,

    }
}
