/*
 * Declares an empty class and a three-value enum whose members are numbered 0 to 2.
 */
namespace Entities
{
    public class PlatformClass1
    {

    }
    public enum RequestStatus
    {
        Awaiting,
        Accepted,
        Refused
    }

}
