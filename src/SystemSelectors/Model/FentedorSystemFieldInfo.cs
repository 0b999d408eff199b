using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Fentedor system field.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    public class FentedorSystemFieldInfo : IFentedorSystemFieldInfo
    {
        /// <summary>
        /// Field category.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Field display value.
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// Filter comparison type.
        /// </summary>
        public FilterComparisonType? FilterComparisonType { get; set; }

        /// <summary>
        /// Field name.
        /// </summary>
        public string Name { get; set; }
    }
}
