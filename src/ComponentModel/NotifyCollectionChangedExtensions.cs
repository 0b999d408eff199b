using System.Collections.Specialized;

namespace Fentedor.Revit.ComponentModel
{
    /// <summary>
    /// Collection counterpart of <see cref="NotifyPropertyChangedExtensions"/>; it also serves
    /// collection views, which notify collection changes.
    /// </summary>
    public static class NotifyCollectionChangedExtensions
    {
        /// <summary>
        /// A null source is ignored.
        /// </summary>
        public static void AddCollectionChangedHandler(this INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
        {
            if (source != null)
            {
                source.CollectionChanged += handler;
            }
        }

        public static void RemoveCollectionChangedHandler(this INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
        {
            if (source != null)
            {
                source.CollectionChanged -= handler;
            }
        }
    }
}
