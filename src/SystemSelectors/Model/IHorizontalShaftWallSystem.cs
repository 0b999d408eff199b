/*
 * Describes a horizontal shaft wall system with fire ratings, linings, cavity values and a framing
 * code, plus a type-info interface of field descriptors.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHorizontalShaftWallSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        FireResistanceLevel Frl { get; }
        
        int? RISF { get; }

        /// <summary>
        /// The above side holds a list of linings while the below side has a single one. The type
        /// info gives the list two descriptors, AboveSideLining1Field and AboveSideLining2Field.
        /// </summary>
        IReadOnlyList<IFentedorSystemLayer> AboveSideLinings { get; }

        IFentedorSystemLayer BelowSideLining { get; }

        /// <summary>
        /// Cavity size and stud size are optional whole numbers, so either may be missing.
        /// </summary>
        int? CavitySize { get; }

        int? CavityStudSize { get; }

        IFentedorSystemLayer CavityInsulationType { get; }
    }

    public interface IHorizontalShaftWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }
        
        IFentedorSystemFieldInfo FrlField { get; }

        IFentedorSystemFieldInfo RISFField { get; }

        IFentedorSystemFieldInfo AboveSideLining1Field { get; }

        IFentedorSystemFieldInfo AboveSideLining2Field { get; }

        IFentedorSystemFieldInfo BelowSideLiningField { get; }

        IFentedorSystemFieldInfo CavitySizeField { get; }

        IFentedorSystemFieldInfo CavityStudSizeField { get; }

        IFentedorSystemFieldInfo CavityInsulationTypeField { get; }
    }
}
