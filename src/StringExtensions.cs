using System.Collections.Generic;

namespace Fentedor.Revit
{
    /// <summary>
    /// String helpers written as extension methods, so they read left to right in call chains
    /// and accept a null receiver.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        public static string AsNullIfEmpty(this string value) => value == string.Empty ? null : value;

        public static string AsNullIfEmptyOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value) ? null : value;

        /// <summary>
        /// Appends the text only when the condition holds; the value is returned unchanged otherwise.
        /// </summary>
        public static string AppendWhen(this string value, bool condition, string text) => condition ? value + text : value;

        /// <summary>
        /// Puts the text in front only when the condition holds; the value is returned unchanged otherwise.
        /// </summary>
        public static string PrefixWhen(this string value, bool condition, string text) => condition ? text + value : value;

        public static string Join(this IEnumerable<string> values, string separator) => string.Join(separator, values);
    }
}
