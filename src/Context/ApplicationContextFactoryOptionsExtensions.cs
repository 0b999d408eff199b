/*
 * Fluent setters that change the given options instance and return that same instance, so calls
 * can be chained.
 */
namespace Fentedor.Revit.Context;

public static class ApplicationContextFactoryOptionsExtensions
{
    public static ApplicationContextFactoryOptions WithConfigFileName(this ApplicationContextFactoryOptions options, string configFileName)
    {
        // WithConfigFileName also sets OverrideConfigFileName to true, which assigning
        // ConfigFileName directly does not do.
        options.OverrideConfigFileName = true;
        options.ConfigFileName = configFileName;
        return options;
    }

    public static ApplicationContextFactoryOptions WithPrivateAppDataPath(this ApplicationContextFactoryOptions options, string privateAppDataPath)
    {
        options.PrivateAppDataPath = privateAppDataPath;
        return options;
    }
}
