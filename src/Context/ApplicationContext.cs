/*
 * Holds the fixed name, assembly, directory and config-file settings of one running application,
 * validated once and exposed as read-only properties. Instances are built by
 * ApplicationContextFactory, which derives the directories and the config path, and other code
 * reads them through IApplicationContext.
 */
namespace Fentedor.Revit.Context
{
	using System;
	using System.Reflection;

	public class ApplicationContext : IApplicationContext
	{
		/// <summary>
		/// Checks run in parameter order, so if both applicationName and baseDirectory are blank,
		/// the applicationName ArgumentException is the one thrown. Only mainAssembly gets
		/// ArgumentNullException; the string arguments get ArgumentException even when they are
		/// null.
		/// </summary>
		public ApplicationContext(string applicationName, string applicationTypeName, Assembly mainAssembly, string baseDirectory, string configFileName, string commonAppDataDirectory, string localAppDataDirectory)
		{
			if (applicationName.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("applicationName cannot be null or whitespace", nameof(applicationName));
			}

			if (applicationTypeName.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("applicationTypeName cannot be null or whitespace", nameof(applicationTypeName));
			}

			if (mainAssembly == null)
			{
				throw new ArgumentNullException(nameof(mainAssembly));
			}

			if (baseDirectory.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("baseDirectory cannot be null or whitespace", nameof(baseDirectory));
			}

			if (configFileName.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("configFileName cannot be null or whitespace", nameof(configFileName));
			}

			if (commonAppDataDirectory.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("commonAppDataDirectory cannot be null or whitespace", nameof(commonAppDataDirectory));
			}

			if (localAppDataDirectory.IsNullOrWhiteSpace())
			{
				throw new ArgumentException("localAppDataDirectory cannot be null or whitespace", nameof(localAppDataDirectory));
			}

			// Values are stored as given, with no path normalising, and the getter-only properties
			// below cannot change after construction.
			this.ApplicationName = applicationName;
			this.ApplicationTypeName = applicationTypeName;
			this.MainAssembly = mainAssembly;
			this.BaseDirectory = baseDirectory;
			this.ConfigFileName = configFileName;
			this.CommonAppDataDirectory = commonAppDataDirectory;
			this.LocalAppDataDirectory = localAppDataDirectory;
		}

		public string ApplicationName { get; }

		public string ApplicationTypeName { get; }

		public string BaseDirectory { get; }

		public string ConfigFileName { get; }

		public Assembly MainAssembly { get; }

		public string CommonAppDataDirectory { get; }

		public string LocalAppDataDirectory { get; }
	}
}
