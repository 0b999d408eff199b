/*
 * Contract for building an ApplicationContext from a name, a type name, a main assembly and a data
 * path. One overload adds options for the config file name, whether to override it, and a private
 * data path.
 */
using System.Reflection;

namespace Fentedor.Revit.Context
{
    public interface IApplicationContextFactory
    {
        ApplicationContext CreateApplicationContext(string applicationName, string applicationTypeName, Assembly mainAssembly, string appDataPath);
        ApplicationContext CreateApplicationContext(string applicationName, string applicationTypeName, Assembly mainAssembly, string appDataPath, IApplicationContextFactoryOptions options);
    }

    public interface IApplicationContextFactoryOptions
    {
        string ConfigFileName { get; }
        bool OverrideConfigFileName { get; }
        string PrivateAppDataPath { get; }
    }
}
