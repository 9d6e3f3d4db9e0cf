/*
 * Applications a login can come from. FoxInVisitor aliases Booker (0).
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum LoginApplication { Booker = 0, SkyTouch = 1, BadgeDesigner = 2, FoxInVisitor = Booker }

}
