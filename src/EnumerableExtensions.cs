/*
 * Extension helpers over sequences, collections and dictionaries, mostly thin wrappers over LINQ
 * calls. Logical string ordering goes through one shared private comparer, which walks both
 * strings together: runs of digits compare as whole numbers, by length once leading zeros are
 * dropped and then ordinally, and every other character compares one at a time, case-insensitively
 * in the current culture.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Fentedor.Revit
{
    /// <summary>
    /// Sequence and collection helpers that .NET Framework 4.8 does not offer.
    /// </summary>
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // The action runs at once for each item in order; nothing is deferred as in LINQ, and
            // a null source throws.
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Disposes every item; the sequence is copied first so disposal may change the source.
        /// </summary>
        public static void DisposeAll<T>(this IEnumerable<T> source) where T : IDisposable
        {
            foreach (var item in source.ToList())
            {
                // Null items are skipped.
                item?.Dispose();
            }
        }

        /// <summary>
        /// The sequence without the given items.
        /// </summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, params T[] items) => source.Where(x => !items.Contains(x));

        /// <summary>
        /// Items sort by the default comparer of T, so T must be comparable when the result is
        /// enumerated.
        /// </summary>
        public static IOrderedEnumerable<T> Order<T>(this IEnumerable<T> source) => source.OrderBy(x => x);

        /// <summary>
        /// Sorts in logical order, so numbers inside strings compare by value ("Item2" before "Item10").
        /// </summary>
        public static IOrderedEnumerable<string> OrderByLogicalString(this IEnumerable<string> source) => source.OrderBy(x => x, LogicalStringComparer.Instance);

        /// <summary>
        /// The items are copied to a list first, so items drawn from the target collection itself
        /// don't change it while it is being enumerated.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items) => items.ToList().ForEach(collection.Add);

        /// <summary>
        /// Remove's result is ignored, so items the collection lacks are passed over.
        /// </summary>
        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items) => items.ToList().ForEach(x => collection.Remove(x));

        /// <summary>
        /// The wrapper follows later changes to the source collection and passes on its change
        /// events.
        /// </summary>
        public static ReadOnlyObservableCollection<T> AsReadOnly<T>(this ObservableCollection<T> collection) => new ReadOnlyObservableCollection<T>(collection);

        /// <summary>
        /// A missing key gives default(TValue), such as null or 0, which can't be told apart from a
        /// stored default.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) => dictionary.TryGetValue(key, out var value) ? value : default;

        /// <summary>
        /// Runs of digits compare by value, the rest case-insensitively.
        /// </summary>
        private class LogicalStringComparer : IComparer<string>
        {
            /// <summary>
            /// The comparer keeps no state, so one shared instance serves every sort.
            /// </summary>
            public static readonly LogicalStringComparer Instance = new LogicalStringComparer();

            public int Compare(string x, string y)
            {
                // Null reads as empty, so null and "" compare equal and come before any non-empty
                // string.
                x = x ?? string.Empty;
                y = y ?? string.Empty;
                int i = 0, j = 0;
                // The two indexes move separately, since a digit run can be longer in one string
                // than in the other.
                while (i < x.Length && j < y.Length)
                {
                    if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                    {
                        // With leading zeros gone, a longer run is a larger number: "Item2"
                        // against "Item10" gives "2" against "10", length 1 against 2, so Item2
                        // comes first. Runs of the same length compare ordinally, digit by digit.
                        var xDigits = TakeDigits(x, ref i).TrimStart('0');
                        var yDigits = TakeDigits(y, ref j).TrimStart('0');
                        var result = xDigits.Length != yDigits.Length ? xDigits.Length.CompareTo(yDigits.Length) : string.CompareOrdinal(xDigits, yDigits);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        var result = string.Compare(x[i++].ToString(), y[j++].ToString(), StringComparison.CurrentCultureIgnoreCase);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }

                // Once one string runs out, the one with more characters left sorts later. "a01"
                // against "a1" is 0: the runs "01" and "1" both become "1", and then both strings
                // end.
                return (x.Length - i).CompareTo(y.Length - j);
            }

            /// <summary>
            /// Moves the index past the digit run that starts there and returns that run. Callers
            /// only call it on a digit, so the run is never empty.
            /// </summary>
            private static string TakeDigits(string value, ref int index)
            {
                var start = index;
                while (index < value.Length && char.IsDigit(value[index]))
                {
                    index++;
                }

                return value.Substring(start, index - start);
            }
        }
    }
}
