namespace ORMCalendar
{
    public partial class EmailServer
    {
        /// <summary>
        /// Whether the server answers the invitations it imports (the RSVP column).
        /// </summary>
        public enum RSVPStatus
        {
            No = 0,
            Yes = 1
        }
    }
}
