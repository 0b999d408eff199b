/*
 * Builds an ApplicationContext from the main assembly's location. The assembly's folder becomes
 * the base directory, the config path comes from the options or the assembly path, and
 * GetAppDataDirectory chooses the two data directories. The four-argument overload supplies
 * ApplicationContextFactoryOptions.Default(). The other overload validates its inputs before any
 * path work, and the ApplicationContext constructor validates the derived values again.
 */
namespace Fentedor.Revit.Context
{
	using System;
	using System.Reflection;

	public class ApplicationContextFactory : IApplicationContextFactory
	{
		public ApplicationContext CreateApplicationContext(string applicationName, string applicationTypeName, Assembly mainAssembly, string appDataPath)
		{
			return CreateApplicationContext(applicationName, applicationTypeName, mainAssembly, appDataPath, ApplicationContextFactoryOptions.Default());
		}

		public ApplicationContext CreateApplicationContext(string applicationName, string applicationTypeName, Assembly mainAssembly, string appDataPath, IApplicationContextFactoryOptions options)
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

			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}

			// GetDirectoryName returns null when the location has no directory part, such as a
			// root path; that case is reported here as InvalidOperationException.
			string baseDirectory = System.IO.Path.GetDirectoryName(mainAssembly.Location);
			if (baseDirectory == null)
			{
				throw new InvalidOperationException("Unable to determine base directory");
			}

			// With OverrideConfigFileName set, the name is taken relative to the base directory.
			// Otherwise ".config" is appended to the full assembly path, e.g. C:\App\Tools.dll
			// gives C:\App\Tools.dll.config.
			string configFileName = options.OverrideConfigFileName ? System.IO.Path.Combine(baseDirectory, options.ConfigFileName) : mainAssembly.Location + ".config";
			// A non-null PrivateAppDataPath gets "Common" or "Local" appended before the blank check in
			// GetAppDataDirectory, so that check only fails if it is null or the combined result is blank.
			string commonAppDataDirectory = this.GetAppDataDirectory(baseDirectory, appDataPath, Environment.SpecialFolder.CommonApplicationData, options.PrivateAppDataPath == null ? null : System.IO.Path.Combine(options.PrivateAppDataPath, "Common"));
			string localAppDataDirectory = this.GetAppDataDirectory(baseDirectory, appDataPath, Environment.SpecialFolder.LocalApplicationData, options.PrivateAppDataPath == null ? null : System.IO.Path.Combine(options.PrivateAppDataPath, "Local"));
			return new ApplicationContext(applicationName, applicationTypeName, mainAssembly, baseDirectory, configFileName, commonAppDataDirectory, localAppDataDirectory);
		}

		private string GetAppDataDirectory(string baseDirectory, string appDataPath, Environment.SpecialFolder specialFolder, string privateAppDataPath)
		{
			string programFilesDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			// When the base directory is under Program Files, data goes to the given special
			// folder plus appDataPath; this is the only branch that reads appDataPath. The
			// case-insensitive prefix test also matches any folder whose path merely begins with
			// the Program Files text.
			if (baseDirectory.StartsWith(programFilesDir, StringComparison.OrdinalIgnoreCase))
			{
				return System.IO.Path.Combine(Environment.GetFolderPath(specialFolder), appDataPath);
			}

			// Outside Program Files, a private path is combined under the base directory. With no
			// private path, the base directory itself is returned, so the common and local
			// directories are then the same.
			if (!privateAppDataPath.IsNullOrWhiteSpace())
			{
				return System.IO.Path.Combine(baseDirectory, privateAppDataPath);
			}

			return baseDirectory;
		}
	}
}
