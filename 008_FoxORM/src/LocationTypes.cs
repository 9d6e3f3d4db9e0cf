/*
 * Location kinds. All is -1, outside the range 0 to 3 of the real kinds.
 */
namespace Fox.ORM
{
    public enum LocationTypes { Location = 0, Area = 1, All = -1, Site = 2, Building = 3 }

}
