/*
 * Kinds of cavity: an air gap, framing, adhesive, thermal break or acoustic break cavity.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public enum CavityType
    {
        AirGap,
        FramingCavity,
        CavityWithAdhesiveDaubs,
        CavityFilledWithAdhesive,
        ThermalBreakCavity,
        AcousticBreakCavity
    }
}
