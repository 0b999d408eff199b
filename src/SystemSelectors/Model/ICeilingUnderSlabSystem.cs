/*
 * Describes a ceiling fixed under a slab as read-only values, together with a type-info interface
 * holding one field descriptor per value. It extends the shared system contract and the
 * framing-code contract. An implementation therefore also carries type, code, thickness, weight,
 * cost and sound ratings.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderSlabSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        FireResistanceLevel Frl { get; }

        int? RISF { get; }

        int? Lnw { get; }

        string FloorCovering { get; }

        string Flooring { get; }
        
        /// <summary>
        /// The linings are one list, but the type info splits them into two descriptors,
        /// CeilingLining1Field and CeilingLining2Field.
        /// </summary>
        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }

        int? CeilingCavityMinDepth { get; }

        IFentedorSystemLayer CeilingCavityInsulationType { get; }
    }

    public interface ICeilingUnderSlabSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo FrlField { get; }

        IFentedorSystemFieldInfo RISFField { get; }

        IFentedorSystemFieldInfo ImpactLnwField { get; }

        IFentedorSystemFieldInfo FloorCoveringField { get; }

        IFentedorSystemFieldInfo FlooringField { get; }

        IFentedorSystemFieldInfo CeilingLining1Field { get; }

        IFentedorSystemFieldInfo CeilingLining2Field { get; }

        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
    }
}
