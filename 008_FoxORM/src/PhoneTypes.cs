/*
 * Lists phone number kinds. Values 1 to 6 are line types, and values from 21 up are named for SMS
 * uses.
 */
namespace Fox.ORM
{
    public enum PhoneTypes
    {
        Work = 1,
        Mobile = 2,
        Home = 3,
        WorkFax = 4,
        HomeFax = 5,
        Other = 6,
        SMSMessages = 21,
        SMSHost = 22,
        SMSPrebooking = 23,
        SMSArrival = 24,
        SMSAutoCheckout = 25,
        SMSJob = 30,
        SMSPermit = 31,

    }
}
