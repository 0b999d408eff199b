/*
 * Model contract for a ceiling under a roof, with a framing code through IHasFramingCode. It adds
 * fire protection, Frl, RISF, roof lining, sarking and their combined value to the ceiling lining
 * list, minimum cavity depth and cavity insulation layer.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderRoofSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }
        FireResistanceLevel Frl { get; }
        int? RISF { get; }
        string RoofLining { get; }
        string RoofSarking { get; }
        string RoofLiningPlusSarking { get; }

        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }
        int? CeilingCavityMinDepth { get; }
        IFentedorSystemLayer CeilingCavityInsulationType { get; }
    }
}
