/*
 * Privacy levels start at 1, so a default value of 0 matches no member.
 */
namespace Fox.ORM.Classes
{
    public enum GDPRPrivacyLevelEnum
    {
        Unspecified = 1, Personal = 2, Sensitive = 3   
    }
}
