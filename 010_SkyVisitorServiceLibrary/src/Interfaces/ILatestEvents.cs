using System;
using System.Collections.Generic;

namespace SkyVisitorServiceLibrary.Interfaces
{
    /// <summary>
    /// The visitors' new events and the id to resume from on the next poll.
    /// </summary>
    public interface ILatestEvents
    {
        List<ILatestEvent> Events { get; set; }
        int? LatestEventId { get; set; }
    }

    public interface ILatestEvent
    {
        Guid UserId { get; set; }
        IEvent Event { get; set; }
    }

    /// <summary>
    /// An access-control event as the server reports it.
    /// </summary>
    public interface IEvent
    {
    }
}
