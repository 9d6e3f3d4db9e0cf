/*
 * Directions for hierarchy lookups. Both, Down and Descendants are aliases.
 */
namespace Fox.ORM
{
    public enum HierarchicalDirection { Ancestor = 0, Descendent = 1, AncestorDescendent = 2, Both = AncestorDescendent, Down = Descendent, Descendants = Descendent }
}
