namespace Fentedor.Revit.SystemSelectors.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A <see cref="IFilter{T}"/> that only passes on a literal match.
    /// </summary>
    public class LiteralStringFilter
        : Filter<string>
    {
        /// <summary>
        /// Decides equality for Passes; the default is invariant culture, which is case-sensitive.
        /// </summary>
        private readonly StringComparer comparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralStringFilter"/> class.
        /// </summary>
        /// <param name="value">
        /// The string to match.
        /// </param>
        public LiteralStringFilter(string value)
            : this(value, StringComparer.InvariantCulture)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralStringFilter"/> class.
        /// </summary>
        /// <param name="value">
        /// The string to match.
        /// </param>
        /// <param name="comparer">
        /// The <see cref="System.StringComparer"/> to use for string comparisons.
        /// </param>
        public LiteralStringFilter(string value, StringComparer comparer)
            : this(comparer, value)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralStringFilter"/> class.
        /// </summary>
        /// <param name="values">
        /// The strings to match.
        /// </param>
        public LiteralStringFilter(params string[] values)
            : this(StringComparer.InvariantCulture, values)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralStringFilter"/> class.
        /// </summary>
        /// <param name="comparer">
        /// The <see cref="System.StringComparer"/> to use for string comparisons.
        /// </param>
        /// <param name="values">
        /// The strings to match.
        /// </param>
        public LiteralStringFilter(StringComparer comparer, params string[] values)
        {
            // The values are copied, so later changes to the caller's array do not change what
            // matches.
            this.Values = values?.ToList().AsReadOnly() ?? throw new ArgumentNullException(nameof(values));

            // A null comparer is rejected here rather than falling back to a default.
            this.comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
        }

        /// <summary>
        /// Gets the strings to match.
        /// </summary>
        public IReadOnlyList<string> Values { get; }

        /// <inheritdoc />
        public override bool Passes(string value)
        {
            // A null value passes only if a null was among the given values and the comparer
            // treats two nulls as equal.
            return this.Values.Contains(value, this.comparer);
        }
    }
}
