/*
 * Lets callers configure factory options through a delegate: a new options object is created,
 * handed to the delegate to fill in, and then passed on to the factory's own
 * CreateApplicationContext.
 */
using System;

namespace Fentedor.Revit.Context;

public static class ApplicationContextFactoryExtensions
{
    public static ApplicationContext CreateApplicationContext(this IApplicationContextFactory factory, string applicationName, string applicationTypeName, System.Reflection.Assembly mainAssembly, string appDataPath, Action<ApplicationContextFactoryOptions> optionsAction)
    {
        var options = new ApplicationContextFactoryOptions();
        optionsAction(options);
        return factory.CreateApplicationContext(applicationName, applicationTypeName, mainAssembly, appDataPath, options);
    }
}
