/*
 * One lining or insulation layer: a required quantity, material and insulation text, with
 * thickness and air gap optional.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFentedorSystemLayer
    {
        int Quantity { get; }

        double? Thickness { get; }

        string Material { get; }

        bool IsDouble { get; }

        int? AirGap { get; }

        string Insulation { get; }
    }
}
