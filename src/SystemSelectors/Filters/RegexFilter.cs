namespace Fentedor.Revit.SystemSelectors.Filters
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A <see cref="IFilter{T}"/> for strings based on a
    /// <see cref="System.Text.RegularExpressions.Regex"/>.
    /// </summary>
    public class RegexFilter
        : Filter<string>
    {
        /// <summary>
        /// The <see cref="Regex"/> to use for filtering.
        /// </summary>
        private readonly Regex regex;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegexFilter"/> class.
        /// </summary>
        /// <param name="pattern">
        /// The pattern to use to construct the <see cref="Regex"/>
        /// used for filtering.
        /// </param>
        public RegexFilter(string pattern)
            : this(pattern, RegexOptions.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegexFilter"/> class.
        /// </summary>
        /// <param name="pattern">
        /// The pattern to use to construct the <see cref="Regex"/>
        /// used for filtering.
        /// </param>
        /// <param name="options">
        /// The <see cref="RegexOptions"/> to use for filtering.
        /// </param>
        public RegexFilter(string pattern, RegexOptions options)
            : this(new Regex(pattern, options))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegexFilter"/> class.
        /// </summary>
        /// <param name="regex">
        /// The <see cref="Regex"/> to use for filtering.
        /// </param>
        public RegexFilter(Regex regex)
        {
            // The pattern constructors throw from the Regex constructor first when the pattern is
            // null or invalid.
            if (regex == null)
            {
                throw new ArgumentNullException(nameof(regex));
            }

            this.regex = regex;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to invert
        /// the <see cref="Regex"/> match.
        /// </summary>
        public bool Invert { get; set; }

        /// <inheritdoc />
        public override bool Passes(string value)
        {
            // Null fails even when Invert is set, since it is checked before the inversion.
            if (value == null)
            {
                return false;
            }

            var matches = this.regex.IsMatch(value);

            // With Invert, a value passes only when the pattern does not match; for example "abc"
            // against "^x" passes.
            return this.Invert ? !matches : matches;
        }
    }
}
