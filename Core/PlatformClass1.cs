/*
 * Declares an empty class with a do-nothing constructor and no state.
 */
namespace Core
{
    public class PlatformClass1
    {
        public PlatformClass1()
        {
        }
    }

}
