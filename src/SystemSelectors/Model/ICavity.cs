/*
 * A cavity with its kind and a nullable size.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICavity
    {
        double? Size { get; }
        CavityType Type { get; }
    }
}
