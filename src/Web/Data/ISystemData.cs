/*
 * Holds the values shared by each system data interface. Thickness, weight and installed cost are
 * doubles, while codes, identifiers and airborne ratings stay strings.
 */
namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines information about a base system.
/// </summary>
public interface ISystemData
{
    string SystemType { get; }

    string Title { get; }

    string SystemCode { get; }

    double SystemThickness { get; }

    double SystemWeight { get; }

    double SystemInstalledCost { get; }

    string SystemId { get; }

    string CompositionId { get; }

    string AirborneRw { get; }

    string AirborneRwCtr { get; }
}
