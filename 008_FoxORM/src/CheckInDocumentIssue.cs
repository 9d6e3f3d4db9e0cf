/*
 * Pairs a required location document type with a text reason for a check-in problem.
 */
namespace Fox.ORM
{
    public class CheckInDocumentIssue
    {
        public LocationRequiredDocumentType LocationRequiredDocumentType { get; set; }
        public string Reason { get; set; }
    }
}
