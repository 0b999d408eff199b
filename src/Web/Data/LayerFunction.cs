/*
 * Maps layer roles to fixed integers, with Membrane and StructuralDeck set apart.
 */
namespace Fentedor.Revit.Web.Data;

public enum LayerFunction
{
    None = 0,
    Structure = 1,
    Substrate = 2,
    Insulation = 3,
    Finish1 = 4,
    Finish2 = 5,
    Membrane = 100,
    StructuralDeck = 200
}
