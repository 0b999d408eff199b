/*
 * Wraps a System.Configuration.Configuration behind IConfiguration: it reads sections by name or
 * by their type's full name, and writes them back through Save. A section created from a default
 * by the named overload is added to the wrapped configuration in memory and stays unsaved until
 * Save runs.
 */
using System;
using System.Configuration;

namespace Fentedor.Revit.Configuration
{
    public class ConfigurationAdapter : IConfiguration
    {
        private readonly System.Configuration.Configuration configuration;


        public ConfigurationAdapter(System.Configuration.Configuration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));

            this.configuration = configuration;

        }


        #region IConfiguration

        /// <summary>
        /// The type's full name is the section name, so a section of type Ns.MySection is looked up
        /// under "Ns.MySection".
        /// </summary>
        public T GetSection<T>() where T : ConfigurationSection => GetSection<T>(typeof(T).FullName);


        public T GetSection<T>(Func<T> defaultFunc) where T : ConfigurationSection
        {
            return GetSection<T>() ?? defaultFunc();
        }


        /// <summary>
        /// An absent name returns null, which passes through; a present section of another type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public T GetSection<T>(string name) where T : ConfigurationSection => (T) configuration.GetSection(name);


        public T GetSection<T>(string name, Func<T> defaultFunc) where T : ConfigurationSection
        {
            var configSection = GetSection<T>(name);
            if (configSection == null)
            {
                configSection = defaultFunc();

                var type = typeof(T);
                // Records the type as its full name plus the assembly name, for example
                // "Ns.MySection, MyLib", so the saved declaration names a loadable type.
                configSection.SectionInformation.Type = type.FullName + ", " + type.Assembly.GetName().Name;
                configuration.Sections.Add(name, configSection);
            }

            return configSection;
        }


        public void Save() => configuration.Save();

        #endregion
    }
}
