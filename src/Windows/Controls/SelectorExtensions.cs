/*
 * Extension methods that read and write WPF's Selector.IsSelected attached property on any
 * dependency object.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Fentedor.Revit.Windows.Controls
{
    public static class SelectorExtensions
    {
        public static bool IsSelected(this DependencyObject obj)
        {
            return Selector.GetIsSelected(obj);
        }

        public static void SetIsSelected(this DependencyObject obj, bool value)
        {
            Selector.SetIsSelected(obj, value);
        }
    }
}
