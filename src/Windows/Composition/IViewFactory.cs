/*
 * Builds a FrameworkElement view for an object; T is contravariant.
 */
using System.Windows;

namespace Fentedor.Revit.Windows.Composition {
    public interface IViewFactory<in T> {
        FrameworkElement CreateView(T obj);
    }
}
