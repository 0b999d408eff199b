/*
 * Read-only contract exposing an application's names, main assembly, base directory, configuration
 * file name and common and local data directories.
 */
using System.Reflection;

namespace Fentedor.Revit.Context
{
    public interface IApplicationContext
    {
        string ApplicationName { get; }
        string ApplicationTypeName { get; }
        string BaseDirectory { get; }
        string ConfigFileName { get; }
        Assembly MainAssembly { get; }
        string CommonAppDataDirectory { get; }
        string LocalAppDataDirectory { get; }
    }
}
