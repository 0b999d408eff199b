/*
 * Holds one IFentedorSystemFieldInfo entry for each ceiling-under-roof property. Roof lining and
 * sarking have separate entries, and there is none for the combined lining-plus-sarking text,
 * which the system derives. Lining 1 and lining 2 also have separate entries. Public setters let
 * code holding the concrete class fill it, the interface gives read-only access, and unset entries
 * stay null.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderRoofSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }
        IFentedorSystemFieldInfo FireProtectionField { get; }
        IFentedorSystemFieldInfo FrlField { get; }
        IFentedorSystemFieldInfo RISFField { get; }
        IFentedorSystemFieldInfo RoofLiningField { get; }
        IFentedorSystemFieldInfo RoofSarkingField { get; }
        IFentedorSystemFieldInfo CeilingLining1Field { get; }
        IFentedorSystemFieldInfo CeilingLining2Field { get; }
        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
    }

    /// <summary>
    /// Adds only these entries to the members inherited from FentedorSystemTypeInfo.
    /// </summary>
    public class CeilingUnderRoofSystemTypeInfo : FentedorSystemTypeInfo, ICeilingUnderRoofSystemTypeInfo
    {
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }

        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        public IFentedorSystemFieldInfo FrlField { get; set; }

        public IFentedorSystemFieldInfo RISFField { get; set; }

        public IFentedorSystemFieldInfo RoofLiningField { get; set; }

        public IFentedorSystemFieldInfo RoofSarkingField { get; set; }

        public IFentedorSystemFieldInfo CeilingLining1Field { get; set; }

        public IFentedorSystemFieldInfo CeilingLining2Field { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; set; }
    }
}
