using System;

namespace FoxPaxtonWinService
{
    /// <summary>
    /// One custom field of a visitor expected today, as GetCurrentPaxtonFields reads it.
    /// </summary>
    class PaxtonCurrentCustomFieldData
    {
        public int LocationId { get; set; }
        public Guid UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public int CustomFieldDataType { get; set; }
        public string DataValue { get; set; }
        public string DataCaption { get; set; }
        public string DataSource { get; set; }
        public DateTime ExpectedTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime? RecurrenceEndDate { get; set; }
        public int? RecurrenceDayFrequency { get; set; }
    }
}
