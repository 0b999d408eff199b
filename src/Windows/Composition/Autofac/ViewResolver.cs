using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;

using Autofac;
using Autofac.Core;

namespace Fentedor.Revit.Windows.Composition.Autofac
{
    /// <summary>
    /// Finds the <see cref="IViewFactory{T}"/> registered for the view model's runtime type, then
    /// for its base types and interfaces, then for the declared type T, and creates a new view
    /// with it. Returns null when no view is registered.
    /// </summary>
    public class ViewResolver : IViewResolver
    {
        private readonly IComponentContext context;

        public ViewResolver(IComponentContext context)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public FrameworkElement ResolveView<T>(T obj) => ResolveView(obj, typeof(T), null);

        public FrameworkElement ResolveKeyedView<T>(T viewModel, object viewKey) => ResolveView(viewModel, typeof(T), viewKey ?? throw new ArgumentNullException(nameof(viewKey)));

        /// <summary>
        /// A name is a string key, as in Autofac.
        /// </summary>
        public FrameworkElement ResolveNamedView<T>(T obj, string name) => ResolveView(obj, typeof(T), name ?? throw new ArgumentNullException(nameof(name)));

        /// <summary>
        /// A null key means the view registered without a key.
        /// </summary>
        protected virtual FrameworkElement ResolveView(object viewModel, Type declaredType, object key)
        {
            foreach (Type type in GetLookupTypes(viewModel?.GetType(), declaredType))
            {
                Type factoryType = typeof(IViewFactory<>).MakeGenericType(type);
                Service service = key == null ? new TypedService(factoryType) : new KeyedService(key, factoryType);
                if (context.TryResolveService(service, out object factory))
                    return CreateView(factoryType, factory, viewModel);
            }

            return null;
        }

        private static IEnumerable<Type> GetLookupTypes(Type runtimeType, Type declaredType)
        {
            var types = new List<Type>();
            for (Type type = runtimeType; type != null && type != typeof(object); type = type.BaseType)
                types.Add(type);

            if (runtimeType != null)
                types.AddRange(runtimeType.GetInterfaces());

            types.Add(declaredType);
            return types.Distinct();
        }

        private static FrameworkElement CreateView(Type factoryType, object factory, object viewModel)
        {
            try
            {
                return (FrameworkElement)factoryType.GetMethod(nameof(IViewFactory<object>.CreateView)).Invoke(factory, new[] { viewModel });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
