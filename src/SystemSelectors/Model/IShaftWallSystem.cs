/*
 * Describes a shaft wall with fire, sound and thermal ratings, linings on the shaft and room
 * sides, cavity values and a framing code. A type-info interface gives a field descriptor for
 * each.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IShaftWallSystem : IFentedorSystem, IHasFramingCode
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
        /// Linings are grouped into shaft side and room side, each a list, while the type info
        /// gives each side two layer descriptors.
        /// </summary>
        IReadOnlyList<IFentedorSystemLayer> ShaftSideLinings { get; }

        IReadOnlyList<IFentedorSystemLayer> RoomSideLinings { get; }
        
        int? CavitySize { get; }

        int? CavityStudSize { get; }

        IFentedorSystemLayer CavityInsulationType { get; }
    }

    public interface IShaftWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo NonLoadBearingFrlField { get; }

        IFentedorSystemFieldInfo LoadBearingFrlField { get; }

        IFentedorSystemFieldInfo ImpactSoundResistantField { get; }

        IFentedorSystemFieldInfo TotalRValueField { get; }

        IFentedorSystemFieldInfo ShaftSideLayer1Field { get; }

        IFentedorSystemFieldInfo ShaftSideLayer2Field { get; }

        IFentedorSystemFieldInfo RoomSideLayer1Field { get; }

        IFentedorSystemFieldInfo RoomSideLayer2Field { get; }

        IFentedorSystemFieldInfo CavitySizeField { get; }

        IFentedorSystemFieldInfo CavityFramingSizeField { get; }

        IFentedorSystemFieldInfo CavityInsulationTypeField { get; }
    }
}
