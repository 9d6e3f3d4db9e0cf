// The relationships of the CalendarBookingsModel model, one for each association its navigation properties name.
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("CalendarBookingsModel", "FK_EmailEventAttendee_EmailEvent", "EmailEventAttendee", RelationshipMultiplicity.Many, typeof(ORMCalendar.EmailEventAttendee), "EmailEvent", RelationshipMultiplicity.One, typeof(ORMCalendar.EmailEvent), true)]
[assembly: EdmRelationshipAttribute("CalendarBookingsModel", "FK_EmailEvent_Email", "EmailEvent", RelationshipMultiplicity.Many, typeof(ORMCalendar.EmailEvent), "Email", RelationshipMultiplicity.One, typeof(ORMCalendar.Email), true)]
