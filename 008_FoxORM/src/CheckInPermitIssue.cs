/*
 * Pairs a permit version with a text reason for a check-in problem.
 */
namespace Fox.ORM
{
    public class CheckInPermitIssue
    {
        public PermitVersion PermitVersion { get; set; }
        public string Reason { get; set; }
    }
}
