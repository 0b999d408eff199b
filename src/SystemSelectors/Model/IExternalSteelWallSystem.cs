/*
 * Describes an external steel-framed wall as read-only values, paired with a type-info interface
 * whose properties are field descriptors. The type info has one descriptor per wall value, plus
 * FramingCodeField for the framing code it inherits.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IExternalSteelWallSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        FireResistanceLevel Frl { get; }
        
        /// <summary>
        /// Besides the overall Frl, separate levels are kept for the outside and inside faces, and
        /// each has its own descriptor.
        /// </summary>
        FireResistanceLevel OutsideFrl { get; }

        FireResistanceLevel InsideFrl { get; }

        string ImpactSoundResistant { get; }

        /// <summary>
        /// TotalRValue is a non-nullable double, so every wall gives a number here. The int? cavity
        /// sizes below may be absent.
        /// </summary>
        double TotalRValue { get; }

        IFentedorSystemLayer ExternalCladding { get; }

        IFentedorSystemLayer MoistureBarrier { get; }

        IFentedorSystemLayer ExternalLining { get; }

        IFentedorSystemLayer InternalLining { get; }
        
        /// <summary>
        /// The cladding cavity, wall cavity and wall cavity framing sizes are separate optional
        /// whole numbers, each with its own descriptor.
        /// </summary>
        int? CladdingCavitySize { get; }

        int? WallCavitySize { get; }
        
        int? WallCavityFramingSize { get; }

        IFentedorSystemLayer WallCavityInsulationType { get; }
    }

    public interface IExternalSteelWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo FrlField { get; }

        IFentedorSystemFieldInfo OutsideFrlField { get; }

        IFentedorSystemFieldInfo InsideFrlField { get; }

        IFentedorSystemFieldInfo ImpactSoundResistantField { get; }

        IFentedorSystemFieldInfo TotalRValueField { get; }

        IFentedorSystemFieldInfo ExternalCladdingField { get; }

        IFentedorSystemFieldInfo MoistureBarrierField { get; }

        IFentedorSystemFieldInfo ExternalLiningField { get; }

        IFentedorSystemFieldInfo InternalLiningField { get; }

        IFentedorSystemFieldInfo CladdingCavitySizeField { get; }

        IFentedorSystemFieldInfo WallCavitySizeField { get; }

        IFentedorSystemFieldInfo WallCavityFramingSizeField { get; }

        IFentedorSystemFieldInfo WallCavityInsulationTypeField { get; }
    }
}
