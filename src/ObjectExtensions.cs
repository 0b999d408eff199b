using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit
{
    /// <summary>
    /// Helpers that let any value take part in a call chain, most often after a null-conditional
    /// operator.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Whether the value equals one of the given values, compared with the default equality
        /// comparer.
        /// </summary>
        public static bool In<T>(this T value, params T[] values) => values.Contains(value);

        public static TResult Transform<T, TResult>(this T value, Func<T, TResult> transform) => transform(value);

        /// <summary>
        /// Transforms the value only when the predicate holds; otherwise the result type's default
        /// is returned.
        /// </summary>
        public static TResult TransformIf<T, TResult>(this T value, Func<T, bool> predicate, Func<T, TResult> transform) => predicate(value) ? transform(value) : default;

        public static void Invoke<T>(this T value, Action<T> action) => action(value);

        public static void AddTo<T>(this T item, ICollection<T> collection) => collection.Add(item);
    }
}
