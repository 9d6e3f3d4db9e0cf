/*
 * Database modes. Most names alias the values 0 to 3, so Online and Cloud both equal CloudOnly
 * (0).
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum DatabaseMode { CloudOnly = 0, CreateLocal = 1, UseLocal = 2, UseCentral = 3, Cloud = CloudOnly, Online = CloudOnly, Local = UseLocal, OfflineLocalMode = UseLocal, Client = UseLocal, Central = UseCentral, OfflineCentralMode = UseCentral, ENTRANTE = 4 }


}
