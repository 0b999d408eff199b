/*
 * Describes one ceiling attenuation class system as mutable data: a barrier description, a list of
 * ceiling lining layers, and the cavity's minimum depth, insulation layer and coverage. The class
 * exposes settable concrete members for the code that fills it. The interface offers a read-only,
 * interface-typed view over the same objects.
 */
using System.Collections.Generic;
using System.Diagnostics;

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

    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class CeilingAttenuationClassSystem : FentedorSystem, ICeilingAttenuationClassSystem
    {
        public CeilingAttenuationClassSystem()
        {
            // Created here and getter-only, so CeilingLinings is never null and callers add layers
            // rather than replace the list.
            CeilingLinings = new List<FentedorSystemLayer>();
        }

        /* Acoustic Barrier */
        public string AcousticBarrier { get; set; }

        /* Ceiling Linings */
        public List<FentedorSystemLayer> CeilingLinings { get; }

        /// <summary>
        /// This is a covariant reference conversion, not a copy, so layers added later to
        /// CeilingLinings also appear through this view; it is hidden from the debugger so the list
        /// shows once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> ICeilingAttenuationClassSystem.CeilingLinings =>
            CeilingLinings;

        /* Ceiling Cavity */
        public int? CeilingCavityMinDepth { get; set; }

        public FentedorSystemLayer CeilingCavityInsulationType { get; set; }

        public string CeilingCavityInsulationCoverage { get; set; }
        /// <summary>
        /// The interface exposes the insulation as IFentedorSystemLayer while the class keeps the
        /// concrete type so it can be assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer ICeilingAttenuationClassSystem.CeilingCavityInsulationType =>
            CeilingCavityInsulationType;
    }
}
