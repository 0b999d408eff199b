/*
 * Describes an internal steel stud wall with fire, sound and thermal ratings, linings on two
 * sides, cavity values and a framing code. A type-info interface gives a field descriptor for
 * each.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IInternalSteelStudWallSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        /// <summary>
        /// Two fire ratings are kept, one non-load-bearing and one load-bearing.
        /// </summary>
        FireResistanceLevel NonLoadBearingFrl { get; }

        FireResistanceLevel LoadBearingFrl { get; }

        string ImpactSoundResistant { get; }

        double TotalRValue { get; }

        /// <summary>
        /// Each side's linings are one list, while the type info offers two layer descriptors per
        /// side, for example Side1Layer1Field and Side1Layer2Field.
        /// </summary>
        IReadOnlyList<IFentedorSystemLayer> Side1Linings { get; }

        IReadOnlyList<IFentedorSystemLayer> Side2Linings { get; }

        int? CavitySize { get; }

        int? CavityStudSize { get; }

        IFentedorSystemLayer CavityInsulationType { get; }
    }

    public interface IInternalSteelStudWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo NonLoadBearingFrlField { get; }

        IFentedorSystemFieldInfo LoadBearingFrlField { get; }

        IFentedorSystemFieldInfo ImpactSoundResistantField { get; }

        IFentedorSystemFieldInfo TotalRValueField { get; }

        IFentedorSystemFieldInfo Side1Layer1Field { get; }

        IFentedorSystemFieldInfo Side1Layer2Field { get; }

        IFentedorSystemFieldInfo Side2Layer1Field { get; }

        IFentedorSystemFieldInfo Side2Layer2Field { get; }

        IFentedorSystemFieldInfo CavitySizeField { get; }

        IFentedorSystemFieldInfo CavityFramingSizeField { get; }

        IFentedorSystemFieldInfo CavityInsulationTypeField { get; }
    }
}
