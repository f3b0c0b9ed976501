// Stand-in for the Microsoft.AppCenter crash-report service, which is not served here:
// only the members the back end calls, each writing the report to standard error.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenterLog
    {
        public static void Error(string message, string tag)
        {
            Console.Error.WriteLine($"[AppCenter] {tag}: {message}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception)
        {
            Console.Error.WriteLine($"[AppCenter] {exception}");
        }
    }
}
