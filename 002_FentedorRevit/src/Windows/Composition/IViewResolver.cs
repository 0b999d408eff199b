using System.Windows;

namespace Fentedor.Revit.Windows.Composition {
    /// <summary>
    /// Resolves a view for an object, optionally by key or by name.
    /// </summary>
    public interface IViewResolver {
        FrameworkElement ResolveView<T>(T obj);
        FrameworkElement ResolveKeyedView<T>(T obj, object key);
        FrameworkElement ResolveNamedView<T>(T obj, string name);
    }
}
