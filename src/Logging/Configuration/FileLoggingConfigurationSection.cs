/*
 * Defines the file-logging section: whether file logging is on, the level name, and how many log
 * files to keep. Each value is read and written through the ConfigurationSection indexer, and
 * missing attributes fall back to the declared defaults.
 */
using System.Configuration;

namespace Fentedor.Revit.Logging.Configuration
{
    public class FileLoggingConfigurationSection : ConfigurationSection, IFileLoggingConfiguration
    {
        private const string EnabledPropertyName = "Enabled";
        private const string LogLevelPropertyName = "LogLevel";
        private const string RetainedFileCountPropertyName = "RetainedFileCount";

        [ConfigurationProperty(EnabledPropertyName, IsRequired = false, DefaultValue = "false")]
        public bool Enabled
        {
            get => (bool)this[EnabledPropertyName];
            set => this[EnabledPropertyName] = value;
        }
        
        /// <summary>
        /// The level comes back as plain text, and nothing here checks it against the valid level
        /// names.
        /// </summary>
        [ConfigurationProperty(LogLevelPropertyName, IsRequired = false, DefaultValue = "Information")]
        public string LogLevel
        {
            get => (string)this[LogLevelPropertyName];
            set => this[LogLevelPropertyName] = value;
        }

        /// <summary>
        /// With no attribute present, this reads 14.
        /// </summary>
        [ConfigurationProperty(RetainedFileCountPropertyName, IsRequired = false, DefaultValue = 14)]
        public int RetainedFileCount
        {
            get => (int)this[RetainedFileCountPropertyName];
            set => this[RetainedFileCountPropertyName] = value;
        }
    }
}
