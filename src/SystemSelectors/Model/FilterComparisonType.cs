/*
 * How a filter compares values: by equality or by one of four ordering tests.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public enum FilterComparisonType
    {
        Equals,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo
    }
}
