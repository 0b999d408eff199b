/*
 * Model contract for a ceiling under joists, with a framing code through IHasFramingCode. It adds
 * fire protection, Frl, RISF, Lnw, floor covering and flooring to the ceiling lining list, minimum
 * cavity depth and cavity insulation layer.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderJoistSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }
        FireResistanceLevel Frl { get; }
        int? RISF { get; }
        int? Lnw { get; }
        string FloorCovering { get; }
        string Flooring { get; }

        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }
        int? CeilingCavityMinDepth { get; }
        IFentedorSystemLayer CeilingCavityInsulationType { get; }
    }
}
