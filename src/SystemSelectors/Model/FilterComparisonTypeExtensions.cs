namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Filter comparison type extensions.
    /// </summary>
    public static class FilterComparisonTypeExtensions
    {
        /// <summary>
        /// Gets the filter comparison type value, or the equals comparison when it has no value.
        /// </summary>
        /// <param name="value">Filter comparison type value.</param>
        /// <returns>Filter comparison type.</returns>
        public static FilterComparisonType ValueOrDefault(this FilterComparisonType? value)
        {
            // A field with no comparison type set is treated as an equality comparison.
            return value.ValueOrDefault(Model.FilterComparisonType.Equals);
        }

        /// <summary>
        /// Gets the filter comparison type value, or the default value when it has no value.
        /// </summary>
        /// <param name="value">Filter comparison type value.</param>
        /// <param name="defaultValue">Default filter comparison type value.</param>
        /// <returns>Filter comparison type.</returns>
        public static FilterComparisonType ValueOrDefault(this FilterComparisonType? value, FilterComparisonType defaultValue)
        {
            // Returns the stored value when present, otherwise the given default; a null input
            // never throws.
            return value.GetValueOrDefault(defaultValue);
        }
    }
}
