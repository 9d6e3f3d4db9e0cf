using System;
using System.Collections.Generic;

namespace Fox.ORM
{
    /// <summary>
    /// Two Locations are equal when their LocationId matches, whatever their other fields hold.
    /// </summary>
    public class LocationComparer : IEqualityComparer<Location>
    {
        public bool Equals(Location x, Location y)
        {

            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

  
            return x.LocationId.Equals(y.LocationId);
        }

        /// <summary>
        /// Hashes LocationId only, so it agrees with Equals; a null Location hashes to 0.
        /// </summary>
        public int GetHashCode(Location obj)
        {
            //Check whether the object is null
            if (Object.ReferenceEquals(obj, null)) return 0;

            //Get hash code for the Location field if it is not null.
            return obj.LocationId.GetHashCode();
        }
    }
}
