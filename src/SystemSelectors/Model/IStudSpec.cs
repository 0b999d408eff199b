/*
 * A stud's width, BMT and type, used by framing values such as StudType.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IStudSpec
    {
        double Width { get; }

        double BMT { get; }

        string Type { get; }
    }
}
