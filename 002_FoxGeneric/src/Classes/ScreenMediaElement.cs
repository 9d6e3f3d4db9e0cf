using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// For use in the Kiosk modules where a video needs to autoplay
    /// and loop.
    /// </summary>
    public class ScreenMediaElement : MediaElement
    {
        /// <summary>
        /// Only holds the setting; this class does not start playback itself.
        /// </summary>
        public bool AutoPlay { get; set; }
        /// <summary>
        /// Only holds the setting; this class does not restart the video when it ends.
        /// </summary>
        public bool Loop { get; set; }
    }

    /// <summary>
    /// Placeholder properties for use with Kiosk layouts.
    /// </summary>
    public class PlaceholderProperties
    {
        /// <summary>
        /// The Kiosk visit.
        /// </summary>
        public Fox.ORM.Visit Visit { get; set; }

        /// <summary>
        /// The Kiosk VisitUser.
        /// </summary>
        public Fox.ORM.VisitUser VisitUser { get; set; }

        /// <summary>
        /// The Kiosk VisitEvent.
        /// </summary>
        public Fox.ORM.VisitEvent VisitEvent { get; set; }

        /// <summary>
        /// The Kiosk user.
        /// </summary>
        public Fox.ORM.User User { get; set; }

        /// <summary>
        /// The Kiosk company.
        /// </summary>
        public Fox.ORM.Company Company { get; set; }

        /// <summary>
        /// The reason a check-in failed (if present).  Default: string.Empty.
        /// </summary>
        public string CheckinFailure
          {
            get
            {
                return _checkinFailure;
            }

            set
            {
                _checkinFailure = value;
            }
          }
        /// <summary>
        /// Starts as string.Empty so layouts get an empty string instead of null when no failure
        /// has been set.
        /// </summary>
        private string _checkinFailure = string.Empty;
    }
}
