using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

static class Setup
{
    /// <summary>
    /// ManageSQLite writes under LocalApplicationData: point it at a folder of this run.
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        var folder = Directory.CreateTempSubdirectory("backend-tests-").FullName;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
    }
}
