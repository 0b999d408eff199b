/*
 * Describes a masonry wall with linings on either side of a masonry core, and a framing code. It
 * holds fire, sound and thermal values and a separate cavity on each side. A type-info interface
 * gives a field descriptor for every value, including one for the core.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IMasonryWallSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        /// <summary>
        /// Fire levels use MasonryFireResistanceLevel rather than the FireResistanceLevel of the
        /// other walls, with overall, masonry-side and sheeted-side values.
        /// </summary>
        MasonryFireResistanceLevel Frl { get; }

        MasonryFireResistanceLevel MasonrySideFrl { get; }

        MasonryFireResistanceLevel SheetedSideFrl { get; }

        string ImpactSoundResistant { get; }

        double TotalRValue { get; }

        /// <summary>
        /// Layers run side 1 linings, the masonry core, then side 2 linings. The type info names
        /// the core CentreLayerField and gives each side two layer descriptors.
        /// </summary>
        IReadOnlyList<IFentedorSystemLayer> Side1Linings { get; }

        IFentedorSystemLayer Masonry { get; }

        IReadOnlyList<IFentedorSystemLayer> Side2Linings { get; }

        /// <summary>
        /// Each side keeps its own cavity size, framing size and insulation, and any of them may be
        /// absent.
        /// </summary>
        int? Side1CavitySize { get; }

        int? Side1CavityFramingSize { get; }

        IFentedorSystemLayer Side1CavityInsulationType { get; }

        int? Side2CavitySize { get; }

        int? Side2CavityFramingSize { get; }

        IFentedorSystemLayer Side2CavityInsulationType { get; }
    }

    public interface IMasonryWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo FrlField { get; }

        IFentedorSystemFieldInfo MasonrySideFrlField { get; }

        IFentedorSystemFieldInfo SheetedSideFrlField { get; }

        IFentedorSystemFieldInfo ImpactSoundResistantField { get; }

        IFentedorSystemFieldInfo TotalRValueField { get; }

        IFentedorSystemFieldInfo Side1Layer1Field { get; }

        IFentedorSystemFieldInfo Side1Layer2Field { get; }

        IFentedorSystemFieldInfo CentreLayerField { get; }

        IFentedorSystemFieldInfo Side2Layer1Field { get; }

        IFentedorSystemFieldInfo Side2Layer2Field { get; }

        IFentedorSystemFieldInfo Side1CavitySizeField { get; }

        IFentedorSystemFieldInfo Side1CavityFramingSizeField { get; }

        IFentedorSystemFieldInfo Side1CavityInsulationTypeField { get; }

        IFentedorSystemFieldInfo Side2CavitySizeField { get; }

        IFentedorSystemFieldInfo Side2CavityFramingSizeField { get; }

        IFentedorSystemFieldInfo Side2CavityInsulationTypeField { get; }
    }
}
