using System.Collections.Generic;
using System.Threading.Tasks;

namespace SkyVisitorServiceLibrary.Interfaces
{
    public interface IPaxtonGetEvents
    {
        Task<ILatestEvents> GetLatestEvents(List<int> FilterACUList, int? PreviousEventId);
    }
}
