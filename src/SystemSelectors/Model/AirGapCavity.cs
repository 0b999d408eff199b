/*
 * Defines an air-gap cavity: a Cavity whose type is always AirGap, plus an optional
 * reflective-surfaces value that can be set.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IAirGapCavity : ICavity, IHasReflectiveSurfaces
    {
    }

    public class AirGapCavity : Cavity, IAirGapCavity
    {
        public AirGapCavity(double? size)
            : base(CavityType.AirGap, size)
        {
        }

        public ReflectiveSurfacesType? ReflectiveSurfaces { get; set; }
    }
}
