using System.Windows;

namespace Fentedor.Revit.Windows.Composition {
    /// <summary>
    /// Resolves a view for an object, optionally by key or by name.
    /// </summary>
    public interface IViewResolver {
        FrameworkElement ResolveView<T>(T obj);
        /// <summary>
        /// Callers pass viewModel and viewKey as named arguments.
        /// </summary>
        FrameworkElement ResolveKeyedView<T>(T viewModel, object viewKey);
        FrameworkElement ResolveNamedView<T>(T obj, string name);
    }
}
