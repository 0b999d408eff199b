/*
 * Mutable settings for building an application context; Default returns a new instance with the
 * strings null and the flag false.
 */
namespace Fentedor.Revit.Context;

public class ApplicationContextFactoryOptions : IApplicationContextFactoryOptions
{
    public static ApplicationContextFactoryOptions Default()
    {
        return new ApplicationContextFactoryOptions();
    }
    public string ConfigFileName { get; set; }
    public bool OverrideConfigFileName { get; set; }
    public string PrivateAppDataPath { get; set; }
}
