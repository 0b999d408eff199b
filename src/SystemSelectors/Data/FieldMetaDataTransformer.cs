/*
 * Converts one field's metadata into a FentedorSystemFieldInfo. It copies DisplayName, Category
 * and Display, and turns the Filter code into a FilterComparisonType.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class FieldMetaDataTransformer : IFieldMetaDataTransformer
    {
        public FentedorSystemFieldInfo Transform(IFieldMetaData metaData)
        {
            return new FentedorSystemFieldInfo
            {
                Name = metaData.DisplayName,
                Category = metaData.Category,
                Display = metaData.Display,
                FilterComparisonType = ParseFilterComparisonType(metaData.Filter)
            };
        }

        /// <summary>
        /// Matches the code exactly and case-sensitively. "NA" gives null, meaning no filter, and
        /// "EQ", "LE" and "GE" give Equals, LessThanOrEqualTo and GreaterThanOrEqualTo. Any other
        /// text, including null or "le", throws ArgumentOutOfRangeException, which propagates out
        /// of Transform.
        /// </summary>
        private FilterComparisonType? ParseFilterComparisonType(string value)
        {
            switch (value)
            {
                case "NA":
                    return null;
                case "EQ":
                    return FilterComparisonType.Equals;
                case "LE":
                    return FilterComparisonType.LessThanOrEqualTo;
                case "GE":
                    return FilterComparisonType.GreaterThanOrEqualTo;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Unknown filter comparison type.");
            }
        }
    }
}
