/*
 * Pairs a custom field type with a text reason for a check-in problem.
 */
namespace Fox.ORM
{
    public class CheckInCustomFieldIssue
    {
        public CustomFieldType CustomFieldType { get; set; }
        public string Reason { get; set; }
    }
}
