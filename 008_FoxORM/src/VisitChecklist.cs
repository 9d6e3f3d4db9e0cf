/*
 * Check-in requirement and issue category codes. User aliases UserRequiredField (0).
 */
namespace Fox.ORM
{
    public enum CheckinRequirement { VisitUserDetails = 0, NeedSigPhoto = 1, PrintPass = 2, NoIssues = 3 }
    public enum CheckinIssueCategory { UserRequiredField = 0, VisitUserRequiredField = 1, Photo = 2, Signature = 3, Pass = 4, Banned = 5, MissingHost = 6, User = UserRequiredField, Stipend = 7 }
}
