/*
 * Reports reflective surfaces as one side, both sides, or a null value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHasReflectiveSurfaces
    {
        ReflectiveSurfacesType? ReflectiveSurfaces { get; }
    }

    public enum ReflectiveSurfacesType
    {
        OneSide,
        BothSides
    }
}
