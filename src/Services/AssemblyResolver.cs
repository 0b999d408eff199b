/*
 * Resolves an assembly name to an assembly for the add-in, returning its own base assembly
 * directly and otherwise probing the folder the base assembly was loaded from. Resolve parses the
 * requested name and tries Name.dll, then Name.exe, through TryResolve. TryResolve loads a
 * candidate only after any version, culture or public key token given in the request matches the
 * file's metadata. A null result means no file fit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Serilog;
using Fentedor.Revit.Logging.Serilog;

namespace Fentedor.Revit.Services
{
    internal class AssemblyResolver : IAssemblyResolver
    {
        private readonly Assembly baseAssembly;

        private readonly ILogger logger;

        /// <summary>
        /// Lazy so the base assembly's location is read only when a file probe is actually needed,
        /// not when the request names the base assembly.
        /// </summary>
        private readonly Lazy<string> baseAssemblyDirectory;

        public AssemblyResolver(Assembly baseAssembly, ILogger logger)
        {
            this.baseAssembly = baseAssembly ?? throw new ArgumentNullException(nameof(baseAssembly));
            this.logger = logger.ForContextEx<AssemblyResolver>() ?? throw new ArgumentNullException(nameof(logger));
            this.baseAssemblyDirectory = new Lazy<string>(() => Path.GetDirectoryName(baseAssembly.Location));
        }

        public Assembly Resolve(string assemblyName)
        {
            logger.Verbose("Attempting to resolve assembly - Name: {AssemblyName}", assemblyName);

            var baseAssemblyName = baseAssembly.GetName();

            // A request for the base assembly by simple name or by full display name, in any
            // letter case, returns the loaded instance without touching disk.
            if (assemblyName.Equals(baseAssemblyName.Name, StringComparison.OrdinalIgnoreCase)
                || assemblyName.Equals(baseAssemblyName.FullName, StringComparison.OrdinalIgnoreCase))
            {
                logger.Debug("Resolved base assembly - Requested Assembly Name: {AssemblyName}", assemblyName);
                return baseAssembly;
            }

            // Parts missing from the request stay null, which TryResolve treats as "don't check";
            // a bare "Foo" has no version, culture or token.
            var requestedAssemblyName = new AssemblyName(assemblyName);
            var requestedAssemblyVersion = requestedAssemblyName.Version;
            var requestedAssemblyCultureInfo = requestedAssemblyName.CultureInfo;
            var requestedAssemblyPublicKeyToken = requestedAssemblyName.GetPublicKeyToken();

            foreach (var extension in new[] { "dll", "exe" })
            {
                var fileName = Path.Combine(this.baseAssemblyDirectory.Value, requestedAssemblyName.Name + "." + extension);

                if (TryResolve(fileName, requestedAssemblyVersion, requestedAssemblyCultureInfo, requestedAssemblyPublicKeyToken, out var resolvedAssembly))
                {
                    logger.Debug("Resolved assembly - Requested Assembly Name: {AssemblyName}, Resolved Assembly: {ResolvedAssembly}, File: {ResolvedAssemblyFileName}", assemblyName, resolvedAssembly.GetName().FullName, fileName);
                    return resolvedAssembly;
                }
            }

            logger.Verbose("Assembly could not be resolved - Name: {AssemblyName}", assemblyName);
            return null;
        }

        private bool TryResolve(string fileName, Version version, CultureInfo culture, byte[] publicKeyToken, out Assembly assembly)
        {
            if (!File.Exists(fileName))
            {
                assembly = null;
                return false;
            }

            // A bare name skips this block and loads the file directly. Otherwise the file is
            // first inspected reflection-only, so a mismatching file is never loaded for
            // execution.
            if ((version != null) || (culture != null) || (publicKeyToken != null))
            {
                logger.Debug("Loading assembly into reflection-only context - File: {AssemblyFileName}", fileName);

                try
                {
                    assembly = Assembly.ReflectionOnlyLoadFrom(fileName);
                }
                catch (Exception ex)
                {
                    logger.Debug(ex, "Failed to load assembly into reflection-only context - File: {AssemblyFileName}", fileName);
                    assembly = null;
                    return false;
                }

                var assemblyName = assembly.GetName();

                if ((version != null) && (assemblyName.Version != version))
                {
                    logger.Debug("Assembly Version does not match requested Version - File: {AssemblyFileName}, Version: {Version}, Requested Version: {RequestedVersion}", fileName, assemblyName.Version, version);
                    return false;
                }

                if ((culture != null) && !culture.Equals(assemblyName.CultureInfo))
                {
                    logger.Debug("Assembly Culture does not match requested Culture - File: {AssemblyFileName}, Culture: {Culture}, Requested Culture: {RequestedCulture}", fileName, assemblyName.CultureInfo?.Name, culture.Name);
                    return false;
                }

                if (publicKeyToken != null)
                {
                    var assemblyPublicKeyToken = assemblyName.GetPublicKeyToken();

                    // A file without a token never matches a request that gives one.
                    if ((assemblyPublicKeyToken == null) || !assemblyPublicKeyToken.SequenceEqual(publicKeyToken))
                    {
                        logger.Debug("Assembly PublicKeyToken does not match requested PublicKeyToken - File: {AssemblyFileName}, PublicKeyToken: {PublicKeyToken}, Requested PublicKeyToken: {RequestedPublicKeyToken}", fileName, BitConverter.ToString(assemblyPublicKeyToken).Replace("-", "").ToLower(), BitConverter.ToString(publicKeyToken).Replace("-", "").ToLower());
                        return false;
                    }
                }
            }

            logger.Debug("Loading assembly - File: {AssemblyFileName}", fileName);

            try
            {
                // LoadFrom loads the file into the load-from context; any exception is logged and
                // reported as a false return rather than thrown.
                assembly = Assembly.LoadFrom(fileName);
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(ex, "Failed to load assembly - File: {AssemblyFileName}", fileName);
                assembly = null;
                return false;
            }
        }
    }
}
