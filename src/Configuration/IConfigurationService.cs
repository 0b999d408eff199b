/*
 * Contract for opening a configuration by user level, by file name, or from an assembly.
 */
using System.Configuration;
using System.Reflection;

namespace Fentedor.Revit.Configuration
{
    public interface IConfigurationService
    {
        IConfiguration OpenConfiguration(ConfigurationUserLevel userLevel);
        IConfiguration OpenConfiguration(string fileName);
        IConfiguration OpenConfiguration(Assembly assembly);
    }
}
