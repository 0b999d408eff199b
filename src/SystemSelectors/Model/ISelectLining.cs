/*
 * A selected lining: optional quantity and thickness, plus product name and comments.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectLining
    {
        int? Quantity { get; }

        string ProductName { get; }

        double? Thickness { get; }

        string Comments { get; }
    }
}
