/*
 * Holds the values shared by the wall and ceiling system contracts: identity, code, thickness,
 * weight, cost, composition, and optional sound ratings Rw and RwCtr.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFentedorSystem
    {
        string Type { get; }

        string SubType { get; }

        string Code { get; }

        double Thickness { get; }

        double Weight { get; }

        double InstalledCost { get; }

        string UniqueId { get; }

        string CompositionId { get; }

        int? Rw { get; }

        int? RwCtr { get; }
    }
}
