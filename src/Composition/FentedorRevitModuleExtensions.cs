/*
 * Adds an extension method to Autofac's ContainerBuilder that registers FentedorRevitModule and
 * returns the module registrar.
 */
using Autofac;
using Autofac.Core.Registration;

namespace Fentedor.Revit.Composition
{
    internal static class FentedorRevitModuleExtensions
    {
        public static IModuleRegistrar AddFentedorRevitModule(this ContainerBuilder builder)
        {
            return builder.RegisterModule<FentedorRevitModule>();
        }
    }
}
