/*
 * Adds to IViewResolver removals by the view itself, or by object alone, with a key, or with a
 * name.
 */
using System.Windows;

namespace Fentedor.Revit.Windows.Composition {
    public interface ICachingViewResolver : IViewResolver {
        void RemoveView(FrameworkElement view);
        void RemoveViewFor<T>(T obj);
        void RemoveKeyedViewFor<T>(T obj, object key);
        void RemoveNamedViewFor<T>(T obj, string name);
    }
}
