/*
 * Declares an empty class with no members or behavior.
 */
using SQLite;

namespace EntitiesSQLite
{
    public class PlatformClass1
    {
    }
}
