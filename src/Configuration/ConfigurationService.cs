/*
 * Opens .NET configuration files and hands each loaded Configuration to the injected factory,
 * which wraps it as the ConfigurationAdapter that callers receive. The file can be the running
 * executable's own file, an explicit path, or the file next to an assembly. The Assembly overload
 * only builds a file name and reuses the file-name overload.
 */
using System;
using System.Configuration;
using System.Reflection;

using Fentedor.Revit.Composition;

namespace Fentedor.Revit.Configuration
{
    public class ConfigurationService : IConfigurationService
    {
        private readonly IFactory<ConfigurationAdapter, System.Configuration.Configuration> configurationFactory;


        public ConfigurationService(IFactory<ConfigurationAdapter, System.Configuration.Configuration> configurationFactory)
        {
            if (configurationFactory == null)
                throw new ArgumentNullException(nameof(configurationFactory));

            this.configurationFactory = configurationFactory;
        }

        #region IConfigurationService

        public IConfiguration OpenConfiguration(ConfigurationUserLevel userLevel)
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(userLevel);
            return configurationFactory.Create(configuration);
        }


        public IConfiguration OpenConfiguration(string fileName)
        {
            // Mapping ExeConfigFilename with ConfigurationUserLevel.None opens that file with no
            // roaming or local user file layered over it.
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = fileName }, ConfigurationUserLevel.None);
            return configurationFactory.Create(configuration);
        }

        #endregion

        public IConfiguration OpenConfiguration(Assembly assembly)
        {
            // Location is the assembly's file path, so "Tool.dll" becomes "Tool.dll.config".
            var fileName = assembly.Location + ".config";
            return OpenConfiguration(fileName);
        }
    }
}
