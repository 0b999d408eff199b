/*
 * Defines a configuration section that holds web addresses and an automatic-update flag, each
 * stored through the ConfigurationSection indexer under a fixed attribute name. One section object
 * implements both the web and the updater configuration interfaces, so both read the same loaded
 * values. Any attribute missing from the file reads as its declared DefaultValue, so an empty
 * element still yields a complete configuration.
 */
using System.Configuration;
using Fentedor.Revit.Updater.Configuration;
using Fentedor.Revit.Web.Configuration;

namespace Fentedor.Revit.Configuration
{
    public class FentedorRevitConfigurationSection : ConfigurationSection, IFentedorWebConfiguration, IUpdaterConfiguration
    {
        private const string BaseUrlPropertyName = "BaseUrl";
        private const string ManifestUrlPropertyName = "ManifestUrl";
        private const string StorageUrlPropertyName = "StorageUrl";
        /// <summary>
        /// The constant's name differs from its value. The accessors below look the value up by
        /// this string, so it must keep matching the literal in the attribute declaration.
        /// </summary>
        private const string CalculatorsUrlPropertyName = "CalculateUrl";
        private const string CheckForUpdatesAutomaticallyPropertyName = "CheckForUpdatesAutomatically";

        [ConfigurationProperty(BaseUrlPropertyName, IsRequired = false, DefaultValue = "https://calc-portal.example/")]
        public string BaseUrl
        {
            get => (string)this[BaseUrlPropertyName];
            set => this[BaseUrlPropertyName] = value;
        }

        [ConfigurationProperty(ManifestUrlPropertyName, IsRequired = false, DefaultValue = "RevitAddIn.manifest")]
        public string ManifestUrl
        {
            get => (string)this[ManifestUrlPropertyName];
            set => this[ManifestUrlPropertyName] = value;
        }

        [ConfigurationProperty(StorageUrlPropertyName, IsRequired = false, DefaultValue = "https://calc-portal.example/calculate/XML/Systems/")]
        public string StorageUrl
        {
            get => (string)this[StorageUrlPropertyName];
            set => this[StorageUrlPropertyName] = value;
        }

        [ConfigurationProperty("CalculateUrl", IsRequired = false, DefaultValue = "https://calc-portal.example/calculate/")]
        public string CalculateUrl
        {
            get => (string)this[CalculatorsUrlPropertyName];
            set => this[CalculatorsUrlPropertyName] = value;
        }

        /// <summary>
        /// A file without this attribute reads as true, so automatic update checks stay on unless
        /// turned off explicitly.
        /// </summary>
        [ConfigurationProperty("CheckForUpdatesAutomatically", IsRequired = false, DefaultValue = true)]
        public bool CheckForUpdatesAutomatically
        {
            get => (bool)this[CheckForUpdatesAutomaticallyPropertyName];
            set => this[CheckForUpdatesAutomaticallyPropertyName] = value;
        }
    }
}
