/*
 * Declares a lookup that returns an Assembly for a given assembly name.
 */
using System.Collections.Concurrent;
using System.Reflection;

namespace Fentedor.Revit.Services
{
    internal interface IAssemblyResolver
    {
        Assembly Resolve(string assemblyName);
    }
}
