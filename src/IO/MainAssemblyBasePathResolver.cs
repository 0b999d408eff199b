/*
 * Resolves relative paths against the main assembly's folder, which is computed once at
 * construction, and normalises the result with GetFullPath; e.g. "..\Data" from C:\App\Bin gives
 * C:\App\Data.
 */
namespace Fentedor.Revit.IO
{
	using System;
	using Fentedor.Revit.Context;

	public class MainAssemblyBasePathResolver : IPathResolver
	{
		public MainAssemblyBasePathResolver(IApplicationContext applicationContext)
		{
			if (applicationContext == null)
			{
				throw new ArgumentNullException(nameof(applicationContext));
			}

			this.baseDirectory = System.IO.Path.GetDirectoryName(applicationContext.MainAssembly.Location);
		}

		public string ResolvePath(string path) => System.IO.Path.GetFullPath(System.IO.Path.Combine(this.baseDirectory, path));

		private readonly string baseDirectory;
	}
}
