/*
 * Adds or removes a PropertyChanged handler through extension methods. Both do nothing when the
 * source is null, so callers can wire or unwire an object that may be missing without checking it
 * first.
 */
using System.ComponentModel;

namespace Fentedor.Revit.ComponentModel
{
    public static class NotifyPropertyChangedExtensions
    {
        public static void AddPropertyChangedHandler(this INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            if (source != null)
            {
                source.PropertyChanged += handler;
            }
        }

        public static void RemovePropertyChangedHandler(this INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            if (source != null)
            {
                source.PropertyChanged -= handler;
            }
        }
    }
}
