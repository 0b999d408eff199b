/*
 * Internal string keys for selector styles and comparison images. Each value equals its constant's
 * name, except the two tab button keys, whose values drop the Key suffix.
 */
namespace Fentedor.Revit.SystemSelectors
{
    internal static class SelectorResourceKeys
    {
        public const string NumericValueFilterTextBoxStyle = "NumericValueFilterTextBoxStyle";
        public const string DiscreteFilterComboBoxStyle = "DiscreteFilterComboBoxStyle";
        public const string LessThanOrEqualImage = "LessThanOrEqualImage";
        public const string GreaterThanOrEqualImage = "GreaterThanOrEqualImage";
        public const string TabButtonStyleKey = "TabButtonStyle";
        public const string TabButtonLightStyleKey = "TabButtonLightStyle";
    }
}
