/*
 * Model contract for a ceiling attenuation class system. It exposes an acoustic barrier, a list of
 * ceiling lining layers, an optional minimum cavity depth, and the cavity insulation layer and
 * coverage.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingAttenuationClassSystem : IFentedorSystem
    {
        string AcousticBarrier { get; }
        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }
        int? CeilingCavityMinDepth { get; }
        IFentedorSystemLayer CeilingCavityInsulationType { get; }
        string CeilingCavityInsulationCoverage { get; }
    }
}
