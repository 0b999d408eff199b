/*
 * Defines a framing cavity: a Cavity whose type is always FramingCavity, with an optional
 * reflective-surfaces value that can be set after construction.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFramingCavity : ICavity, IHasReflectiveSurfaces
    {
    }

    public class FramingCavity : Cavity, IFramingCavity
    {
        public FramingCavity(double? size)
            : base(CavityType.FramingCavity, size)
        {
        }

        public ReflectiveSurfacesType? ReflectiveSurfaces { get; set; }
    }
}
