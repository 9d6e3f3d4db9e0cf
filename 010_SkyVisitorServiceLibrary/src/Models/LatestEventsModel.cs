using SkyVisitorServiceLibrary.Interfaces;
using System;
using System.Collections.Generic;

namespace SkyVisitorServiceLibrary.Models
{
    public class LatestEventsModel : ILatestEvents
    {
        public List<ILatestEvent> Events { get; set; }
        public int? LatestEventId { get; set; }
    }

    public class LatestEventModel : ILatestEvent
    {
        public Guid UserId { get; set; }
        public IEvent Event { get; set; }
    }
}
