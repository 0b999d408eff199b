/*
 * Describes a horizontal steel stud ceiling as fire, lining and cavity values with a framing code,
 * plus a type-info interface holding one descriptor for each.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHorizontalSteelStudCeilingSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }

        /// <summary>
        /// Fire resistance is split by direction, from above and from below, each with its own
        /// descriptor, instead of a single Frl.
        /// </summary>
        FireResistanceLevel FrlFromAbove { get; }

        FireResistanceLevel FrlFromBelow { get; }

        IFentedorSystemLayer AboveSideLining { get; }

        IFentedorSystemLayer BelowSideLining { get; }

        int? CavitySize { get; }

        IFentedorSystemLayer CavityInsulationType { get; }
    }

    public interface IHorizontalSteelStudCeilingSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }

        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo FrlFromAboveField { get; }

        IFentedorSystemFieldInfo FrlFromBelowField { get; }

        IFentedorSystemFieldInfo AboveSideLiningField { get; }

        IFentedorSystemFieldInfo BelowSideLiningField { get; }

        IFentedorSystemFieldInfo CavitySizeField { get; }

        IFentedorSystemFieldInfo CavityInsulationTypeField { get; }
    }
}
